/*
 * Copies a PenStyle's width, dash style, color and caps onto a Pen, and saves and restores a Pen's
 * color, dash style and width through one shared static PenStyle. Because there is only one saved
 * snapshot, SaveOldPenStyle and RestorePenStyle must be used in pairs: a second save before a
 * restore overwrites the first, and a restore never brings back caps.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZenbeNex
{
    public static class GraphicsPropertyUtil
    {
        /// <summary>
        /// The single snapshot shared by every caller of SaveOldPenStyle and RestorePenStyle.
        /// </summary>
        private static readonly PenStyle m_oldPenStyle = new PenStyle();

        public static void SetPenStyle(Pen pen, PenStyle penStyle)
        {
            pen.Width = penStyle.Width;
            pen.DashStyle = penStyle.DashStyle;
            pen.Color = penStyle.Color;
            pen.StartCap = penStyle.StartLineCap;
            pen.EndCap = penStyle.EndLineCap;
            // Custom caps are applied only when present, so a null custom cap leaves whatever
            // custom cap the pen already had.
            if (penStyle.StartCustomLineCap != null)
            {
                pen.CustomStartCap = penStyle.StartCustomLineCap;

            }
            if (penStyle.EndCustomLineCap != null)
            {
                pen.CustomEndCap = penStyle.EndCustomLineCap;
            }
        }

        public static void SaveOldPenStyle(Pen pen)
        {
            if (pen == null) { return; }
            m_oldPenStyle.Color = pen.Color;
            m_oldPenStyle.DashStyle = pen.DashStyle;
            m_oldPenStyle.Width = pen.Width;
        }

        public static void RestorePenStyle(Pen pen)
        {
            if (pen == null) { return; }
            pen.Color = m_oldPenStyle.Color;
            pen.DashStyle = m_oldPenStyle.DashStyle;
            pen.Width = m_oldPenStyle.Width;
        }
    }
}
