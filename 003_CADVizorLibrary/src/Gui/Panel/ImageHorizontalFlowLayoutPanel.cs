/*
 * Lays out child controls in one horizontal row that never wraps, scrolls, and grows or shrinks
 * with its contents, and outlines a clicked child. The click handler stores the bounds of the
 * child under the pointer, and the paint handler draws that rectangle whenever it is not empty; a
 * click that hits no child clears it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CADVizorLibrary.Gui.Panel
{
    [Localizable(true)]
    public class ImageHorizontalFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Bounds of the outlined child in this panel's client coordinates; Rectangle.Empty means
        /// no outline is drawn.
        /// </summary>
        private Rectangle m_collRect;
        public ImageHorizontalFlowLayoutPanel()
        {
            //set the flow toward right
            this.FlowDirection = FlowDirection.LeftToRight;
            this.AutoSize = true;
            //grow when added and shrink when removed
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            //set the border
            this.BorderStyle = BorderStyle.FixedSingle;
            //allow of scroll
            this.AutoScroll = true;
            //controls can not be wrap
            this.WrapContents = false;
            this.MouseClick += new MouseEventHandler(ImageHorizontalFlowLayoutPanel_MouseClick);
            this.Paint += new PaintEventHandler(ImageHorizontalFlowLayoutPanel_Paint);
        }

        private void ImageHorizontalFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!m_collRect.IsEmpty)
            {
                e.Graphics.DrawRectangle(Pens.AliceBlue,m_collRect);
            }
        }

        void ImageHorizontalFlowLayoutPanel_MouseClick(object sender, MouseEventArgs e)
        {
            //refresh
            m_collRect = Rectangle.Empty;
            Control c;
            Rectangle rect;
            foreach (var control in this.Controls)
            {
                c = control as Control;
                if (c != null)
                {
                    // Bounds and e.Location are both in this panel's client coordinates, so they
                    // compare directly; the first child in Controls order that contains the point
                    // wins.
                    rect = c.Bounds;
                    if (rect.Contains(e.Location))
                    {
                        m_collRect = rect;
                        break;
                    }
                }
            }
        }
    }
}
