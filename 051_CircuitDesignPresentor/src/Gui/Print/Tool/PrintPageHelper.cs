using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace CircuitDesignPresentor.Gui.Print.Tool
{
    public static class PrintPageHelper
    {
        public static Graphics GetGraphics(PrintPageEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            return e.Graphics;
        }

        /// <summary>
        /// In preview the page bounds are used as given. For a real printer, the visible clip size
        /// is converted to device pixels and then to hundredths of an inch; for example 850 device
        /// px at 100 dpi gives 850.
        /// </summary>
        public static Rectangle GetRealPageBounds(PrintPageEventArgs e, bool preview)
        {
            if (preview) return e.PageBounds;

            RectangleF g = e.Graphics.VisibleClipBounds;
            PointF[] points = new PointF[1] { new PointF(g.Size.Width, g.Size.Height) };
            e.Graphics.TransformPoints(
                CoordinateSpace.Device,
                CoordinateSpace.Page,
                points);
            float dpix = e.Graphics.DpiX;
            float dpiy = e.Graphics.DpiY;
            return new Rectangle(0, 0, (int)(points[0].X * 100 / dpix),
                (int)(points[0].Y * 100 / dpiy));
        }

        /// <summary>
        /// For a real printer the margin bounds are shifted left and up by the hard margins,
        /// which are already in hundredths of an inch.
        /// </summary>
        public static RectangleF GetHardMarginBounds(PrintPageEventArgs e, bool preview)
        {
            if (preview) return e.MarginBounds;

            float HardMarginX = e.PageSettings.HardMarginX;
            float HardMarginY = e.PageSettings.HardMarginY;
            Rectangle r = e.MarginBounds;
            r.Offset(
                (int)(-HardMarginX),
                (int)(-HardMarginY));
            return r;
        }

        public static RectangleF GetRealMarginBounds(PrintPageEventArgs e, bool preview)
        {
            //I know that e.Graphics is a copy but duplcate here is to be safe (once too often).
            RectangleF g = e.PageSettings.PrintableArea;
            if (e.PageSettings.Landscape)
                g = new RectangleF(g.Y, g.X, g.Height,
                                   g.Width); //as rotated earlier and landscape, swap y/x and height/width around.

            Graphics gg = e.Graphics;
            // This changes e.Graphics itself, so later drawing in this print event is shifted by
            // the printable-area origin.
            gg.TranslateTransform(preview ? 0 : -g.X,
                                  preview
                                      ? 0
                                      : -g.Y); //e.Graphics not VisibleClipBounds and only use e.Graphics in OnPRintPage event.

            RectangleF r = e.MarginBounds;

            r.Intersect(g);
            return r;
        }

        /// <summary>
        /// 출력할 마진의 범위를 받아온다.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="preview"></param>
        /// <returns></returns>
        public static Rectangle GetRealMarginBoundsTest(PrintPageEventArgs e, bool preview)
        {
            if (preview) return e.MarginBounds;

            Graphics gg = e.Graphics;
            RectangleF g = e.PageSettings.PrintableArea;
            // The transform is translated without swapping for landscape; GetBestPrintableArea
            // does its own swap.
            gg.TranslateTransform(-g.X, -g.Y);

            Rectangle r = GetBestPrintableArea(e);

            return r;
        }

        /// <summary>
        /// 출력할 수 있는 영역을 받아온다.
        /// PrintableArea와 Margin, 캔버스의 범위( 출력할 페이지 범위 )가 모두 겹치는 부분을 구한다.
        /// 미리보기에는 사용하지 않아도 되는 부분이다.
        /// 파일, 프린터로 출력시 타이틀바 등을 고려하게 하기 위해서 사용하는 부분이다.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static Rectangle GetBestPrintableArea(PrintPageEventArgs e)
        {
            RectangleF g = e.PageSettings.PrintableArea;
            Rectangle r = e.MarginBounds;
            Rectangle d = e.PageBounds;
            if (e.PageSettings.Landscape)
                g = new RectangleF(g.Y, g.X, g.Height, g.Width); //as rotated earlier and landscape, swap y/x and height/width around.

            //Get intersection of all three.
            Rectangle printableArea = Rectangle.FromLTRB(System.Math.Max(r.Left, (int)g.Left), System.Math.Max(r.Top, (int)g.Top),
                System.Math.Min(r.Right, (int)g.Right), System.Math.Min(r.Bottom, (int)g.Bottom)); //logical regions intersection.

            // Now account for portion of cliprectangle off to right or bottom.
            int offRight = System.Math.Max(printableArea.Left, d.Right - printableArea.Right);
            int offBottom = System.Math.Max(printableArea.Top, d.Bottom - printableArea.Bottom);
            printableArea = Rectangle.FromLTRB(offRight, offBottom, d.Right - offRight, d.Bottom - offBottom);

            return printableArea;
        }

        /// <summary>
        /// 잘못된 출력 범위를 가져오는 부분이다.
        /// 미리보기 화면을 기준으로 한다.
        /// 출력하는 Graphics의 DPI에 따라서 잘못된 출력 범위를 곱하여 구한다.
        /// 프린터는 방식이 달라서 가져올 수 없는 부분이다.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="preview"></param>
        /// <returns></returns>
        public static RectangleF GetRealMarginBoundsToPixel(PrintPageEventArgs e, bool preview)
        {
            //I know that e.Graphics is a copy but duplcate here is to be safe (once too often).
            RectangleF g = e.PageSettings.PrintableArea;
            if (e.PageSettings.Landscape)
                g = new RectangleF(g.Y, g.X, g.Height, g.Width); //as rotated earlier and landscape, swap y/x and height/width around.
            Graphics gg = e.Graphics;

            //PageUnit을 Pixel로 설정해 놓으면 Point로 나오기 때문에 DPI로 나누어서 그 다음 DPI를 곱해서 결과 값을 Pixel로 보정해준다.
            float div = 1f;
            float oriDiv = 1f;
            // When PageUnit is Pixel, bounds given in hundredths of an inch are scaled by dpi/100;
            // for example 600 dpi turns 100 into 600.
            if (gg.PageUnit == GraphicsUnit.Pixel)
            {
                div = gg.DpiX / 100f;
                oriDiv = gg.DpiY / 100f;
            }

            g = new RectangleF(g.X * div, g.Y * oriDiv, g.Width * div, g.Height * oriDiv);

            RectangleF originalRect = GetPageBoundsToPixel(e);
            // The printable width is taken as symmetric: the full page width minus twice the left
            // printable offset.
            float w = originalRect.Width - (g.X * 2);
            float h = originalRect.Height - (g.Y * 2);
            g = new RectangleF(g.X, g.Y, w, h);

            RectangleF r = e.MarginBounds;
            r = new RectangleF(r.X * div, r.Y * oriDiv, r.Width * div, r.Height * oriDiv);

            r.Intersect(g);
            //이게 있어야 출력이 중앙으로 몰리지 않는다.
            r.Offset(preview ? 0 : -g.X, preview ? 0 : -g.Y); //e.Graphics not VisibleClipBounds and only use e.Graphics in OnPRintPage event.
            return r;
        }

        /// <summary>
        /// 원본 PageBounds를 Pixel로 보정한다.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static RectangleF GetPageBoundsToPixel(PrintPageEventArgs e)
        {
            RectangleF originalRect = e.PageBounds;
            Graphics gg = e.Graphics;
            if (gg.PageUnit == GraphicsUnit.Pixel)
            {
                float div = gg.DpiX / 100f;
                float oriDiv = gg.DpiY / 100f;
                originalRect = new RectangleF(originalRect.X * div, originalRect.Y * oriDiv, originalRect.Width * div, originalRect.Height * oriDiv);
            }
            return originalRect;
        }
    }
}
