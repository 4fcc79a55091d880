/*
 * Plain settings object for a GDI+ pen: caps, custom caps, dash style, stroke color, fill color
 * and width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace ZenbeNex
{
	public class PenStyle
	{
		/// <summary>
		/// Defaults are flat caps, width 1.2 and a solid dash. Color and FillColor keep
		/// default(Color), which is Color.Empty, and the custom caps stay null.
		/// </summary>
		public PenStyle()
		{
			StartLineCap = LineCap.Flat;
			EndLineCap = LineCap.Flat;
			Width = 1.2f;
			DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		}

		public LineCap StartLineCap { get; set; }

		public LineCap EndLineCap { get; set; }

		public CustomLineCap StartCustomLineCap { get; set; }

		public CustomLineCap EndCustomLineCap { get; set; }

		public DashStyle DashStyle { get; set; }

		public Color Color { get; set; }

		public Color FillColor { get; set; }

		public float Width { get; set; }
	}
}
