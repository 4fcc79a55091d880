/*
 * Bundles the Graphics, pen and control size that are handed to figure and layer drawing.
 */
namespace ZenbeNex.View
{
	public class ViewInfo
	{
		public System.Drawing.Graphics RenderGraphics { get ; set ; }

		public System.Drawing.Pen Stroke{ get; set; }

		public int ControlWidth { get; set; }

		public int ControlHeight { get; set; }
	}
}
