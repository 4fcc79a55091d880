/*
 * Color helpers for printing, plus short instruction notes drawn on a Graphics.
 * ApplyComplementaryWhite turns white into black for white paper, and ApplyMonoBrightness maps a
 * color to gray. ClassifyHSL buckets a color into black, white, gray or a hue class, which lets
 * ApplyComplementaryColor replace a color that falls in the same class as the background.
 * PrintArea builds the note lines for the mouse-area or full-screen mode, and DrawNoteGraphics
 * draws them enlarged, one below another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public static class PrintNoteGraphics {
        public static Pen GetPen(Color color, float width) {
            Pen pen = new Pen(color);
            pen.Width = width;
            // Alpha is forced to 255, so the pen is fully opaque whatever alpha the input color
            // had.
            pen.Color = Color.FromArgb(255, color);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            return pen;
        }
        /// <summary>
        /// 지정된 백그라운드 컬러의 보색을 적용한 SolidBrush개체를 생성하여 반환한다.
        /// </summary>
        public static SolidBrush ApplyComplementarySolidBrush(Color backColor, Color color) {
            Color newColor = ApplyComplementaryColor(backColor, color);
            return new SolidBrush(newColor);
        }

        /// <summary>
        /// 지정된 백그라운드 컬러의 보색을 적용한 컬러를 반환한다.
        /// </summary>
        public static Color ApplyComplementaryColor(Color backColor, Color color) {
            Color backGroundColor = ClassifyHSL(backColor);

            Color newClass = ClassifyHSL(color);
            // Only a matching class triggers the swap, and the result is the complement of the
            // background class, not of the input color. For example, dark navy on black classifies
            // as Black on both sides.
            if (backGroundColor.Equals(newClass)) return GraphicsHelper.GetComplementaryColor(backGroundColor);
            return color;
        }

        public static Color ApplyComplementaryWhite(Color color) {
            if (FindHelper.isWhiteColor(color)) return Color.Black;
            return color;
        }

        public static Color ApplyMonoBrightness(Color color) {
            float bright = color.GetBrightness();
            // For example, brightness 0.5 gives 127.5; Convert.ToInt32 rounds half to even, so the
            // result is 128.
            int s = System.Convert.ToInt32(255 * bright);

            Color c = Color.FromArgb(255, s, s, s);
            return c;
        }

        public static Color ClassifyHSL(Color color) {
            float h = color.GetHue();
            float S = color.GetSaturation() ;
            float L = color.GetBrightness() ;

            // Lightness is checked before saturation, and saturation before hue, so a very dark
            // red classifies as Black. Hues of 330 and above return the input color itself rather
            // than a class.
            if (L < 0.2) {
                return Color.Black;
            }
            if (L > 0.8) {
                return Color.White;
            }

            if (S < 0.25) {
                return Color.Gray;
            }

            if (h < 30f) {
                return Color.Red;
            }

            if (h < 90f) {
                return Color.Yellow;
            }
            if (h < 210f) {
                return Color.Cyan;
            }
            if (h < 270f) {
                return Color.Blue;
            }

            if (h < 330f) {
                return Color.Magenta;
            }

            return color;
        }

        public static List<NoteGraphics> PrintArea(bool fullScreen = false) {
            List<NoteGraphics> ngs = new List<NoteGraphics>();
            string fontFamily = "Arial";
            string info = "";
            // Only mouse-area mode adds the yellow instruction line.
            if (!fullScreen) info = "[Mouse area]";
            else info = "[Full screen]";
            Add(ngs, info, fontFamily, Brushes.White);
            if (!fullScreen)
                Add(ngs, "Click the segment end point with your mouse", fontFamily, Brushes.Yellow);
            Add(ngs, "Cancel : ESC", fontFamily, Brushes.White);

            return ngs;
        }

        public static void Add(List<NoteGraphics> ngs, string content, string font, Brush b) {
            ngs.Add(new NoteGraphics(content, font, b));
        }

        public static void DrawNoteGraphics(Graphics g, IEnumerable<NoteGraphics> notes) {
            if (notes == null) return;
            // At scale 15, the 1.2 line step becomes 18 units. ResetTransform restores the
            // identity transform and discards any transform the caller had set.
            g.ScaleTransform(15f, 15f);
            float lineNo = 0;
            foreach (NoteGraphics note in notes) {
                g.DrawString(note.Content, GraphicsFactory.GetFont(note.FontName), note.Brush, 0f, 1.2f * lineNo);
                lineNo += 1f;
            }
            g.ResetTransform();
        }
    }

    public class NoteGraphics {
        public NoteGraphics(string content, string fontName, Brush brush) {
            Content = content;
            FontName = fontName;
            Brush = brush;
        }

        public string Content { get; set; }
        public string FontName { get; set; }
        public Brush Brush { get; set; }
    }
}
