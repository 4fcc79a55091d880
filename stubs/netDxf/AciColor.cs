// Stand-in for netDxf 0.x (not the real library): AciColor, the AutoCAD Color Index, written from the calls this project makes.
using System;
using System.Drawing;

namespace netDxf
{
    /// <summary>
    /// A colour as an AutoCAD Color Index: 1-255 are colours, 0 means "by block" and 256
    /// "by layer". Colours given as RGB are stored as the nearest index.
    /// </summary>
    public class AciColor
    {
        private static readonly Color[] s_palette = BuildPalette();

        /// <summary>Colour taken from the layer (index 256).</summary>
        internal const short ByLayerIndex = 256;

        public AciColor(short index)
        {
            Index = index;
        }

        /// <summary>The index whose colour is nearest to the given one.</summary>
        public AciColor(Color color)
        {
            short best = 1;
            int bestDistance = int.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                Color c = s_palette[i];
                int dr = c.R - color.R;
                int dg = c.G - color.G;
                int db = c.B - color.B;
                int distance = dr * dr + dg * dg + db * db;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i;
                }
            }
            Index = best;
        }

        /// <summary>The colour index, 0 to 256.</summary>
        public short Index { get; set; }

        /// <summary>
        /// The RGB colour of the index. Index 7 is white (AutoCAD shows it black on a light
        /// background); "by block" and "by layer" have no colour of their own and give black.
        /// </summary>
        public Color ToColor()
        {
            if (Index < 1 || Index > 255)
                return Color.Black;
            return s_palette[Index];
        }

        /// <summary>
        /// The standard index colours: 1-9 fixed, 10-249 by hue in steps of 15 degrees with
        /// five shades each at full and half saturation, 250-255 greys.
        /// </summary>
        private static Color[] BuildPalette()
        {
            Color[] palette = new Color[256];
            palette[0] = Color.Black;
            palette[1] = Color.FromArgb(255, 0, 0);
            palette[2] = Color.FromArgb(255, 255, 0);
            palette[3] = Color.FromArgb(0, 255, 0);
            palette[4] = Color.FromArgb(0, 255, 255);
            palette[5] = Color.FromArgb(0, 0, 255);
            palette[6] = Color.FromArgb(255, 0, 255);
            palette[7] = Color.FromArgb(255, 255, 255);
            palette[8] = Color.FromArgb(128, 128, 128);
            palette[9] = Color.FromArgb(192, 192, 192);

            double[] shades = { 1.0, 0.8, 0.6, 0.5, 0.3 };
            for (int i = 10; i <= 249; i++)
            {
                double hue = (i / 10 - 1) * 15.0;
                double value = shades[(i % 10) / 2];
                bool halfSaturated = i % 2 == 1;
                palette[i] = FromHsv(hue, halfSaturated ? 0.5 : 1.0, value);
            }

            int[] greys = { 51, 80, 105, 130, 190, 255 };
            for (int i = 0; i < greys.Length; i++)
                palette[250 + i] = Color.FromArgb(greys[i], greys[i], greys[i]);
            return palette;
        }

        private static Color FromHsv(double hue, double saturation, double value)
        {
            double c = value * saturation;
            double h = hue / 60.0;
            double x = c * (1 - Math.Abs(h % 2 - 1));
            double r = 0, g = 0, b = 0;
            if (h < 1) { r = c; g = x; }
            else if (h < 2) { r = x; g = c; }
            else if (h < 3) { g = c; b = x; }
            else if (h < 4) { g = x; b = c; }
            else if (h < 5) { r = x; b = c; }
            else { r = c; b = x; }
            double m = value - c;
            return Color.FromArgb(ToByte(r + m), ToByte(g + m), ToByte(b + m));
        }

        private static int ToByte(double component)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(1, component)) * 255);
        }
    }
}
