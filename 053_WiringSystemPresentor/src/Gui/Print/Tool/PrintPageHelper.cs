using System;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public static class PrintPageHelper {
        public static System.Drawing.Graphics GetGraphics(System.Drawing.Printing.PrintPageEventArgs e) {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            return e.Graphics;
        }

        /// <summary>
        /// 프린트페이지의 실제 크기를 반환한다.(A3~A0 제외용지의 크기)
        /// </summary>
        public static Rectangle GetRealPageBounds(PrintPageEventArgs e, bool preview) {
            if (preview) return e.PageBounds;

            RectangleF visibleClipBounds = e.Graphics.VisibleClipBounds;
            PointF[] bottomRight = { new PointF(visibleClipBounds.Size.Width, visibleClipBounds.Size.Height) };

            e.Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, bottomRight);

            float dpiX = e.Graphics.DpiX;
            float dpiY = e.Graphics.DpiY;
            // Round(X) 함수를 사용하지 않고 int형변환 시키면 0.999의 오차가 발생할 수 있다.
            return new Rectangle(0, 0, (int)(bottomRight[0].X * 100 / dpiX), (int)(bottomRight[0].Y * 100 / dpiY));
        }

        /// <summary>
        /// 	프린터에 설정할 수 있는 최소한의 마진
        /// </summary>
        public static RectangleF GetHardMarginBounds(PrintPageEventArgs e, bool preview) {
            if (preview) return e.MarginBounds;

            float HardMarginX = e.PageSettings.HardMarginX;
            float HardMarginY = e.PageSettings.HardMarginY;

            Rectangle margnbounds = e.MarginBounds;

            // Round(X) 함수를 사용하지 않고 int형변환 시키면 0.999의 오차가 발생할 수 있다.
            margnbounds.Offset((int)(-HardMarginX), (int)(-HardMarginY));
            return margnbounds;
        }

        public static RectangleF GetRealMarginBounds(PrintPageEventArgs e, bool preview) {
            // 차후 최종적으료 프린트되는 마진값
            // 프린터에 프린트 영간의 절대 좌표를 가지고 와서 
            RectangleF printArea = e.PageSettings.PrintableArea;
            if (e.PageSettings.Landscape) printArea = new RectangleF(printArea.Y, printArea.X, printArea.Height, printArea.Width);
            Graphics g = e.Graphics;
            // Side effect: shifts the caller's Graphics so the printable corner becomes 0,0;
            // preview is not shifted.
            g.TranslateTransform(preview ? 0 : -printArea.X, preview ? 0 : -printArea.Y);
            RectangleF margnbounds = e.MarginBounds; //.. 이곳이 마진 영역
            margnbounds.Intersect(printArea);
            return margnbounds;
        }

        /// <summary>
        /// 차후 최종적으료 프린트되는 마진값
        /// </summary>
        public static Rectangle GetRealMarginBoundsTest(PrintPageEventArgs e, bool preview) {
            if (preview) return e.MarginBounds;
            // 프린터에 프린트 영간의 절대 좌표를 가지고 와서 
            Graphics g = e.Graphics;

            RectangleF printableArea = e.PageSettings.PrintableArea;
            // Side effect: the caller's Graphics origin moves to the printable corner.
            g.TranslateTransform(-printableArea.X, -printableArea.Y);  //! 프린터의 프린터블 영역을 기준으로 0,0 으로 한다.

            Rectangle printeableMarginArea = GetBestPrintableArea(e);
            return printeableMarginArea;
        }

        /// <summary>
        /// html css 의 margin: 30px auto 마진과 같은 동일한 방식이며 폭 기준으로 만들었으며 가운데 정렬을 수행한다
        /// </summary>
        public static Rectangle GetBestPrintableArea(PrintPageEventArgs e) {
            RectangleF printableArea = e.PageSettings.PrintableArea; //프린트가가능한 크기
            Rectangle margin = e.MarginBounds;   //이건 프린터 SetMarginBounds값
            Rectangle paper = e.PageBounds;    //수동으로 강제로 구한 페이지의 크기

            if (e.PageSettings.Landscape) printableArea = new RectangleF(printableArea.Y, printableArea.X, printableArea.Height, printableArea.Width);

            // 마진을 구한다.
            Rectangle printMarginArea = Rectangle.FromLTRB((int)Math.Max(margin.Left, printableArea.Left), (int)Math.Max(margin.Top, printableArea.Top), (int)Math.Min(margin.Right, printableArea.Right), (int)Math.Min(margin.Bottom, printableArea.Bottom));
            // 용지크기의 남길부분을 구한다
            int left = Math.Max(printMarginArea.Left, paper.Right - printMarginArea.Right);
            int top = Math.Max(printMarginArea.Top, paper.Bottom - printMarginArea.Bottom);
            // 프린트마진 공간을 구하고 , 페이퍼사이즈 공간에서 프린트 마진을 뺸다.
            printMarginArea = Rectangle.FromLTRB(left, top, paper.Right - left, paper.Bottom - top);

            return printMarginArea;
        }
        /// <summary>
        /// Same as GetRealMarginBounds but scaled to pixels when PageUnit is Pixel; the printable
        /// area is assumed to be centred, so its far edge is mirrored from the near offset.
        /// </summary>
        public static RectangleF GetRealMarginBoundsToPixel(PrintPageEventArgs e, bool preview) {
            // 차후 최종적으료 프린트되는 마진값
            // 프린터에 프린트 영간의 절대 좌표를 가지고 와서 
            RectangleF printArea = e.PageSettings.PrintableArea;
            if (e.PageSettings.Landscape) printArea = new RectangleF(printArea.Y, printArea.X, printArea.Height, printArea.Width);
            Graphics g = e.Graphics;
            float pX = 1, pY = 1;
            if (g.PageUnit == GraphicsUnit.Pixel) {
                // Factor for hundredths of an inch to pixels: 600 dpi gives 6.
                pX = g.DpiX / 100;
                pY = g.DpiY / 100;

                // 퍼센트 픽셀로 변환하여 적용하
                printArea = new RectangleF(printArea.X * pX, printArea.Y * pY, printArea.Width * pX, printArea.Height * pY);
            }

            RectangleF paperBounds = GetPageBoundsToPixel(e);
            printArea = new RectangleF(printArea.X, printArea.Y, paperBounds.Width - printArea.X*2, paperBounds.Height - printArea.Y * 2);

            //MarginBounds 는 페이지 중앙에 위치 되어있는 값이기 때문에 절대 좌표값이 아닌 상대위치로 보정해서 계산을 수행해야 함
            RectangleF margin = (RectangleF)e.MarginBounds; //.. 이곳이 마진 영역

            margin = new RectangleF(margin.X * pX, margin.Y * pY, margin.Width * pX, margin.Height * pY);
            margin.Intersect(printArea);
            // The result is moved into the coordinates of the printable corner, except in preview.
            margin.Offset(preview ? 0 : -printArea.X, preview ? 0 : -printArea.Y);
            return margin;
        }

        /// <summary>
        /// Page bounds in hundredths of an inch, scaled to pixels only when PageUnit is Pixel.
        /// </summary>
        public static RectangleF GetPageBoundsToPixel(PrintPageEventArgs e) {
            RectangleF paperBounds = (RectangleF)e.PageBounds;

            Graphics g = e.Graphics; 
            if (g.PageUnit == GraphicsUnit.Pixel) {

                float pX = 1, pY = 1;
                pX = g.DpiX / 100;
                pY = g.DpiY / 100;

                // 퍼센트 픽셀로 변환하여 적용하
                paperBounds = new RectangleF(paperBounds.X * pX, paperBounds.Y * pY, paperBounds.Width * pX, paperBounds.Height * pY);

            }
            return paperBounds;
        }

    }
}
