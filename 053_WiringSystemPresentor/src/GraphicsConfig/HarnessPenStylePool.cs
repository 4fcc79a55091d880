/*
 * Caches pen styles and applies them to pens. HarnessPenStylePool keys styles by a resource id
 * combined from a control handle and a style id, picks a creator for four known ids and falls back
 * to the default creator. It also holds styles registered under raw ids. GraphicsConfigHelper
 * fetches a pen for the combined id and applies the pooled style to it. Each creator class returns
 * a new PenStyle with fixed color, width, cap and dash settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex;
using ZenbeNex.View;

namespace WiringSystem.Presentor.GraphicsConfig
{
    public static class HarnessPenStylePool
    {
        private static readonly IDictionary<string, PenStyle> m_objPool = new Dictionary<string, PenStyle>();

        public static PenStyle GetPenStyle(string controlHandleId, string penStyleId)
        {
            string rsId = GraphicsHelper.GetResourceId(controlHandleId, penStyleId);

            // The combined id is checked first, then the raw id. A style added by Register
            // therefore serves every control handle that has no style of its own under that id.
            if (m_objPool.ContainsKey(rsId)) return m_objPool[rsId];
            if (penStyleId != null && m_objPool.ContainsKey(penStyleId)) return m_objPool[penStyleId];

            IPenStyleCreator psc;

            // Each known name is combined with the same handle before comparing, so matching
            // depends on the combined form, not on penStyleId alone.
            if (rsId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "HarnessTextSelectionPenID")))
            {
                psc = new TextSelectionPenStyleCreator();
            }
            else if (rsId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "HarnessGuidePenID")))
            {
                psc = new TextGuidePenStyleCreator();
            }
            else if (rsId == GraphicsHelper.GetResourceId(controlHandleId, "HarnessGuideBlackPenID"))
            {
                psc = new TextGuideBlackPenStyleCreator();
            }
            else if (rsId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "HarnessBlockPenID")))
            {
                psc = new BlockPenStyleCreator();
            }
            else
            {
                // Any other id gets the default ghost-figure style.
                psc = new DefaultPenStyleCreator();
            }

            PenStyle penStyle = psc.Make();
            // The created style is cached under the combined id, so each creator runs once per
            // handle and id pair.
            m_objPool.Add(rsId, penStyle);
            return penStyle;
        }

        /// <summary>
        /// Stores under the raw id, not a resource id combined with a control handle; GetPenStyle
        /// checks the raw id when the combined id is not found.
        /// </summary>
        public static bool Register(string penStyleId, IPenStyleCreator psc)
        {
            // The null check comes before ContainsKey, which throws on a null key. An empty id
            // passes the duplicate check before it is rejected. The style is made at once rather
            // than on first lookup.
            if (penStyleId == null) throw new System.ArgumentException("objectStyleId is don't be null.");
            if (m_objPool.ContainsKey(penStyleId)) throw new System.ArgumentException("Duplication of the objectStyleId.");
            if (penStyleId.Equals("")) throw new System.ArgumentException("objectStyleId is don't be empty.");
            if (psc == null) throw new System.ArgumentException("psc is don't be null.");

            PenStyle penStyle = psc.Make();
            m_objPool.Add(penStyleId, penStyle);

            return true;
        }
    }

    public static class GraphicsConfigHelper
    {
        public static Pen GetPenAndConfig(string controlHandleId, string penResourceId)
        {
            string resourceId = GraphicsHelper.GetResourceId(controlHandleId, penResourceId);
            Pen pen = GraphicsFactory.GetPen(resourceId);
            PenStyle psc = HarnessPenStylePool.GetPenStyle(controlHandleId, penResourceId);

            // The pen is looked up by the combined id, while the style comes from the pool by
            // handle and raw id, which may resolve to a style registered under the raw id.
            GraphicsPropertyUtil.SetPenStyle(pen, psc);
            return pen;
        }
    }

    public class TextSelectionPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle
                   {
                       Color = GraphicsStyle.TextSelectionColor,
                       Width = 1.2F
                   };
        }
    }

    public class TextGuidePenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            // Dashed guide line with a round anchor at the start and an arrow anchor at the end.
            // The black variant below differs only in color.
            return new PenStyle
                   {
                       Color = GraphicsStyle.TextGuideLineColor,
                       Width = 1.0F,
                       StartLineCap = LineCap.RoundAnchor,
                       EndLineCap = LineCap.ArrowAnchor,
                       DashStyle = DashStyle.Dash
                   };
        }
    }

    public class TextGuideBlackPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle
                   {
                       Color = Color.Black,
                       Width = 1.0F,
                       StartLineCap = LineCap.RoundAnchor,
                       EndLineCap = LineCap.ArrowAnchor,
                       DashStyle = DashStyle.Dash
                   };
        }
    }

    public class DefaultPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle
                   {
                       Color = GraphicsStyle.GhostFigurePenColor,
                       Width = 1.2F,
                   };
        }
    }

    /// <summary>
    /// 하네스 블럭라인 펜 스타일 생성
    /// </summary>
    public class BlockPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            // Alpha 80 of 255 makes the blue partly transparent, and round caps finish both ends
            // of the 5-wide line.
            return new PenStyle
            {
                Color = Color.FromArgb(80, Color.Blue),
                Width = 5.0F,
                StartLineCap = LineCap.Round,
                EndLineCap = LineCap.Round
            };
        }
    }

    /// <summary>
    /// GetPenStyle never selects this creator by id; it enters the pool only through Register.
    /// </summary>
    public class ProtectPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle
                   {
                       Color = Color.FromArgb(243,97,166),
                       Width = 2.0F,
                       DashStyle=DashStyle.Solid
                   };
        }
    }

    /// <summary>
    /// Like the protect creator, this one reaches the pool only through Register.
    /// </summary>
    public class GrommetPenStyleCreator : IPenStyleCreator
    {
        public PenStyle Make()
        {
            return new PenStyle
                   {
                       Color = Color.FromArgb(255, 18, 18),
                       Width = 2.0F,
                       DashStyle = DashStyle.Solid
                   };
        }
    }
}
