/*
 * Hands out shared PenStyle objects, creating each one at most once and keeping it in a static
 * dictionary for the life of the process. GetPenStyle first looks up the id built by
 * GraphicsHelper.GetResourceId from the control handle id and the style id. It then tries the bare
 * style id, which is where Register stores user styles. On a miss it picks a creator by matching
 * the combined id against the built-in style ids, makes the style, and stores it under the
 * combined id so later calls return the same object.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
// using ZenbeNex.PropertyHolder; (no file declares this namespace)
using System.Windows.Forms;
using ZenbeNex.View;

namespace CircuitDesignPresentor.GraphicsConfig
{
    /// <summary>畫筆樣式物件資源池
    /// </summary>
    public static class HarnessPenStylePool
    {
        /// <summary>根據畫筆樣式的ID取得目前存在的物件
        /// </summary>
        /// <param name="penStyleId">畫筆樣式的ID</param>
        public static PenStyle GetPenStyle(string controlHandleId, string penStyleId)
        {
            string resId = GraphicsHelper.GetResourceId(controlHandleId, penStyleId);
            // Hit for a style already made for this control handle and style id.
            if (m_objPool.ContainsKey(resId))
                return m_objPool[resId];
            // The null check comes first because Dictionary.ContainsKey throws on a null key. A
            // registered style is used only when the combined id was not already cached.
            if (penStyleId != null && m_objPool.ContainsKey(penStyleId))
                return m_objPool[penStyleId];

            IPenStyleCreator psc;

            // Error and collision ids share the collision creator; unknown ids fall back to the
            // default creator.
            if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDefalutPenID")))
                psc = new DefaultPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDrawPenID")))
                psc = new DrawPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitSelectPenID")))
                psc = new SelectPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitGhostPenID")))
                psc = new GhostPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitTextSelectPenID")))
                psc = new TextSelectPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitTextGuidePenID")))
                psc = new TextGuidePenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitErrorPenID")))
                psc = new CollisionPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitCollisionPenID")))
                psc = new CollisionPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitBlockPenID")))
                psc = new BlockPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitArrowPenID")))
                psc = new ArrowPenStyleCreator();
            else if (resId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDashPenID")))
                psc = new DashPenStyleCreator();
            else psc = new DefaultPenStyleCreator();

            // The new style is cached under the combined id, not the bare one, so a second call
            // with the same pair returns it from the first lookup. Add would throw if that key
            // were already present, which the first lookup rules out.
            PenStyle p = psc.Make();
            m_objPool.Add(resId, p);
            return p;
        }

        /// <summary>使用者自行註冊畫筆樣式, Style ID 必須為應用程式中唯一的標示
        /// </summary>
        /// <param name="penStyleId">畫筆樣式的ID</param>
        /// <param name="psc">畫筆樣式的Creator</param>
        public static bool Register(string penStyleId, IPenStyleCreator psc)
        {
            // Registered styles are stored under the raw id, which GetPenStyle checks when the
            // handle-combined id is not found.
            if (penStyleId == null)
                throw new ArgumentException("objectStyleId is don't be null.");

            // Runs after the null check, since ContainsKey would throw ArgumentNullException on
            // null. Any id already in the pool is rejected, including a combined id cached by
            // GetPenStyle.
            if (m_objPool.ContainsKey(penStyleId))
                throw new ArgumentException("Duplication of the objectStyleId.");

            if (penStyleId.Equals(""))
                throw new ArgumentException("objectStyleId is don't be empty.");

            if (psc == null)
                throw new ArgumentException("psc is don't be null.");

            // The creator is called once here; later GetPenStyle calls with this bare id return
            // this object.
            PenStyle p = psc.Make();
            m_objPool.Add(penStyleId, p);

            return true;
        }
        /// <summary>資源池成員
        /// </summary>
        static readonly IDictionary<string, PenStyle> m_objPool = new Dictionary<string, PenStyle>();
    }
}
