using System.Drawing;

namespace ZenbeNex
{
    public static class GraphicsPropertyUtil
    {
        /// <summary>
        /// One shared slot for all callers: each SaveOldPenStyle overwrites the last one, so
        /// save/restore pairs must not nest or interleave across pens.
        /// </summary>
        private static readonly PenStyle m_oldPenStyle = new PenStyle();

        /// <summary>
        /// 펜의 스타일을 자신이 가지고 있는 스타일 값을 설정합니다.
        /// </summary>
        /// <param name="pen">설정할 펜</param>
        /// <param name="penStyle"> 펜의 스타일 객체</param>
        public static void SetPenStyle(Pen pen, PenStyle penStyle)
        {
            pen.Width = penStyle.Width;
            pen.DashStyle = penStyle.DashStyle;
            pen.Color = penStyle.Color;
            pen.StartCap = penStyle.StartLineCap;
            pen.EndCap = penStyle.EndLineCap;
            // Custom caps are assigned only when set; a null keeps whatever custom cap the pen
            // already has.
            if (penStyle.StartCustomLineCap != null) {
                pen.CustomStartCap = penStyle.StartCustomLineCap;
            }

            if (penStyle.EndCustomLineCap != null) {
                pen.CustomEndCap = penStyle.EndCustomLineCap;
            }
        }
        /// <summary>
        /// 펜이 가지고 있는 스타일을 저장합니다.
        /// 주) 여기서 저장한 값은 다시 적용하여 쓸 수 있습니다.
        /// </summary>
        /// <param name="pen">펜</param>
        public static void SaveOldPenStyle(Pen pen)
        {
            if (pen == null) return;
            // Only color, dash style and width are saved, so caps set through SetPenStyle are not
            // restored.
            m_oldPenStyle.Color = pen.Color;
            m_oldPenStyle.DashStyle = pen.DashStyle;
            m_oldPenStyle.Width = pen.Width;
        }
        /// <summary>
        /// 펜에 저장한 스타일을 다시 적용합니다.
        /// </summary>
        /// <param name="pen">설정할 펜</param>
        public static void RestorePenStyle(Pen pen)
        {
            if (pen == null) return;
            pen.Color = m_oldPenStyle.Color;
            pen.DashStyle = m_oldPenStyle.DashStyle;
            pen.Width = m_oldPenStyle.Width;
        }
    }
}
