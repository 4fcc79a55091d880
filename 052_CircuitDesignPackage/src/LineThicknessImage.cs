/*
 * Pairs a line thickness with its cached preview image so that the thickness cache can match
 * requests by thickness.
 */
using System.Drawing;

namespace CircuitDesignPackage
{
    internal class LineThicknessImage
    {
        public LineThicknessImage(float thickness, Image img)
        {
            this.Thickness = thickness;
            this.Image = img;
        }

        public float Thickness { get; set; }
        public Image Image { get; set; }
    }
}
