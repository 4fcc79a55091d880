using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex
{
    public class HilightPenStyleCreator : IPenStyleCreator
    {
        /// <summary>
        /// 하이라이트 펜을 생성합니다.
        /// 주) 하이라이트 펜은 한번 마우스가 지나가면 점선으로 보여줍니다.
        /// </summary>
        /// <returns>하이라이트 펜</returns>
        public PenStyle Make()
        {
            // Each call returns a new PenStyle, so a caller can change the result without
            // affecting other highlight pens.
            return new PenStyle()
            {
                Color = GraphicsStyle.HighlightPenColor,
                Width = 1.2f,
                DashStyle = System.Drawing.Drawing2D.DashStyle.Dash,
                StartLineCap = System.Drawing.Drawing2D.LineCap.Round,
                EndLineCap = System.Drawing.Drawing2D.LineCap.Round
            };
        }
    }
}
