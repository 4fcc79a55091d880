using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex;
using ZenbeNex.View;

namespace CircuitDesignPresentor.GraphicsConfig
{
    public static class CircuitDrawingColors
    {
        public static SolidBrush ApplyComplementarySolidBrush(Color backColor, Color color)
        {
            Color complementaryColor = ApplyComplementaryColor(backColor, color);
            return new SolidBrush(complementaryColor);
        }

        public static Color ApplyComplementaryColor(Color backColor, Color color)
        {
            // Both colors are reduced to coarse classes, so near-identical shades count as a
            // clash.
            Color realBackColor = ClassifyHSL(backColor);
            Color realTargetColor = ClassifyHSL(color);

            // A clash returns the complement of the background class, not of the original color.
            if (realBackColor.Equals(realTargetColor)) return GraphicsHelper.GetComplementaryColor(realBackColor);
            else return color;
        }

        public static Color ApplyComplementaryWhite(Color color)
        {
            if (IsWhiteColor(color)) return Color.Black;
            else return color;
        }

        public static Color ApplyMonoBrightness(Color color)
        {
            float brightness = color.GetBrightness();
            // For example, brightness 0.5 gives the gray 128, 128, 128, while the source alpha is
            // dropped and alpha is set to 255.
            int intVal = System.Convert.ToInt32(255 * brightness);
            Color rgbColor = Color.FromArgb(255, intVal, intVal, intVal);
            return rgbColor;
        }

        /// <summary>
        /// A factor in -1 to 0 darkens toward black; a factor in 0 to 1 moves each channel toward
        /// 255. For example, R=100 with 0.5 gives 177. Values outside this range throw in FromArgb.
        /// </summary>
        public static Color ChangeColorBrightness(Color color, float correctionFactor)
        {
            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            if (correctionFactor < 0)
            { correctionFactor = 1 + correctionFactor; red *= correctionFactor; green *= correctionFactor; blue *= correctionFactor; }
            else
            {
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        public static Color ClassifyHSL(Color color)
        {
            float hue = color.GetHue();
            float sat = color.GetSaturation();
            float bri = color.GetBrightness();

            // The checks run in order: brightness first, then saturation, then hue bands. Hues of
            // 330 or more are returned unchanged rather than wrapped round to red.
            if (bri < 0.2) return Color.Black;
            else if (bri > 0.8) return Color.White;
            else if (sat < 0.25) return Color.Gray;
            else if (hue < 30) return Color.Red;
            else if (hue < 90) return Color.Yellow;
            else if (hue < 210) return Color.Cyan;
            else if (hue < 270) return Color.Blue;
            else if (hue < 330) return Color.Magenta;
            else return color;
        }

        public static bool IsWhiteColor(Color color)
        {
            // The Color == operator also compares the name and known-color state, so an ARGB value
            // equal to White but made from numbers fails here and falls through to the channel
            // test.
            if (color == Color.White) return true;
            else if (color == Color.WhiteSmoke) return true;
            else
            {
                if (color.R == color.G && color.R == color.B)
                {
                    // Any pure gray above 200 on each channel counts as white.
                    if (color.R > 200) return true;
                }
                return false;
            }
        }

        public static bool IsBlackColor(Color color)
        {
            if (color == Color.Black) return true;
            else if (color == Color.BlanchedAlmond) return true;
            else
            {
                if (color.R == color.G && color.R == color.B)
                {
                    // Grays below 30 on each channel count as black.
                    if (color.R < 30) return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Pen styles are cached per resource id for the life of the process; the dictionary has no
    /// locking.
    /// </summary>
#if DUPLICATE_COPY // HarnessPenStylePool builds from 010_CircuitDesignPresentor/src/GraphicsConfig/HarnessPenStylePool.cs
    public static class HarnessPenStylePool
    {
        private static readonly IDictionary<string, PenStyle> m_objPool = new Dictionary<string, PenStyle>();

        public static PenStyle GetPenStyle(string controlHandleId, string penStyleId)
        {
            string externalId = GraphicsHelper.GetResourceId(controlHandleId, penStyleId);
            // The cache key combines the control handle and the style id, so each control gets its
            // own PenStyle instance.
            if (m_objPool.ContainsKey(externalId)) return m_objPool[externalId];

            IPenStyleCreator psc;
            if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDefalutPenID"))) psc = new DefaultPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDrawPenID"))) psc = new DrawPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitSelectPenID"))) psc = new SelectPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitGhostPenID"))) psc = new GhostPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitTextSelectPenID"))) psc = new TextSelectPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitTextGuidePenID"))) psc = new TextGuidePenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitErrorPenID"))) psc = new CollisionPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitCollisionPenID"))) psc = new CollisionPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitBlockPenID"))) psc = new BlockPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitArrowPenID"))) psc = new ArrowPenStyleCreator();
            else if (externalId.Equals(GraphicsHelper.GetResourceId(controlHandleId, "CircuitDashPenID"))) psc = new DashPenStyleCreator();
            else psc = new DefaultPenStyleCreator();
            PenStyle ps = psc.Make();

            m_objPool.Add(externalId, ps);
            return ps;
        }

        public static bool Register(string penStyleId, IPenStyleCreator psc)
        {
            // The null check comes before ContainsKey because a null key would throw
            // ArgumentNullException there.
            if (penStyleId == null) throw new ArgumentException("objectStyleId is don't be null.");
            if (m_objPool.ContainsKey(penStyleId)) throw new ArgumentException("Duplication of the objectStyleId.");
            if (penStyleId.Equals("")) throw new ArgumentException("objectStyleId is don't be empty.");
            if (psc == null) throw new ArgumentException("psc is don't be null.");

            PenStyle ps = psc.Make();

            // This uses the raw id as the key, not the combined resource id that GetPenStyle looks
            // up.
            m_objPool.Add(penStyleId, ps);


            return true;
        }
    }
#endif
}
