/*
 * A borderless black window, sized to the primary screen, that shows one image at a time and lets
 * the user step through the images in a thumbnail panel. The constructor stores the parent dialog,
 * the panel, and the starting viewer and index. ImageSetUp then puts that viewer's image into the
 * docked picture box, shrunk first if it is larger than the screen. Key and wheel handlers move
 * m_currViewIdx forward or back within the panel's Controls range and call ImageSetUp again.
 * Escape, Enter or a click closes the window, and on close the parent is told the last viewer and
 * index shown.
 */
using beldazo.TumbnailDotnet;
using Exception = System.Exception;

using System;
using System.Windows.Forms;
using System.Drawing;
using Lemonade;
using WiringSystem.Presentor.Gui.Dialog;

namespace ImageFan
{
    /// <summary>
    /// Class which represents Full Screen Image and functionalities required.
    /// </summary>
    internal class FullScreenImage : Form
    {
        private MongoImageDialog m_parentForm;
        private ThumbnailFlowLayoutPanel m_thumbnailPanel;
        private ImageViewer m_currViewer;
        /// <summary>
        /// The original image from the current viewer; the picture box may hold a resized copy of
        /// it instead.
        /// </summary>
        private Image fullScreenImage;
        /// <summary>
        /// Position in m_thumbnailPanel.Controls of the image on screen. Every navigation step
        /// updates it together with m_currViewer.
        /// </summary>
        private int m_currViewIdx;
     
        private PictureBox pbFullScreenImage;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public Constructor
        /// 
        /// calls InitializeComponent() and ImageSetUp() methods.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="thumbnailPanel"></param>
        /// <param name="currViewer"></param>
        /// <param name="currViewIdx"></param>
        public FullScreenImage(MongoImageDialog parentForm, 
            ThumbnailFlowLayoutPanel thumbnailPanel, 
            ImageViewer currViewer,
            int     currViewIdx)
        {
            // Must run before ImageSetUp, because that method writes to pbFullScreenImage, which
            // is created here.
            InitializeComponent();
            m_parentForm = parentForm;
            m_thumbnailPanel = thumbnailPanel;
            m_currViewer = currViewer;
            m_currViewIdx = currViewIdx;

            ImageSetUp(currViewer);
           
        }

        /// <summary>
        /// If image is bigger than full size screen resize it
        /// </summary>
        /// <param name="currViewer"></param>
        private void ImageSetUp(ImageViewer currViewer)
        {
            // The size test uses the primary screen's full bounds. On a 1920x1080 screen, a
            // 1600x900 image is shown unchanged, but a 2400x900 image fails the width check and is
            // replaced by a resized copy.
            fullScreenImage = currViewer.Image;

            // The form takes the whole primary screen, including the taskbar area, because Bounds
            // is used rather than the working area.
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;
            //If image size < screen size then we return image as it is else resize
            if (Screen.PrimaryScreen.Bounds.Width >= fullScreenImage.Width &&
                Screen.PrimaryScreen.Bounds.Height >= fullScreenImage.Height)
                pbFullScreenImage.Image = fullScreenImage;
            else
                pbFullScreenImage.Image = ImageUtil.CreateResizedFullScreenImageFromImage(fullScreenImage);
        }
        
        /// <summary>
        /// This method will close X modal window when escape key will pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FullScreenImage_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape and Enter close the window. Space, Down, Right, PageDown, S and D go to the
            // next image. Back, Up, Left, PageUp (Prior), W and A go to the previous image. Any
            // other key is ignored.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                Close();
                //Image Slide - Next
            else if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || 
                e.KeyCode == Keys.PageDown || e.KeyCode == Keys.S|| 
                e.KeyCode == Keys.D)
            {
                // Stops at the last control: with 5 thumbnails and the index at 4, the increment
                // gives 5, which is greater than 4, so nothing changes.
                var m_lastViewIdx = m_thumbnailPanel.Controls.Count - 1;
                var m_incrViewIdx = m_currViewIdx + 1;

                if (m_incrViewIdx > m_lastViewIdx)
                    return;
                else
                {
                    // The index and viewer change together before the redraw, so the values
                    // reported on close match the image on screen.
                    m_currViewIdx = m_incrViewIdx;
                    m_currViewer = m_thumbnailPanel.Controls[m_currViewIdx] as ImageViewer;

                    ImageSetUp(m_currViewer);
                }
                 
            }
            //Image Slide - Previous
            else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || 
                    e.KeyCode == Keys.Prior ||  e.KeyCode == Keys.W 
                    || e.KeyCode == Keys.A)
            {
                var m_decrViewIdx = m_currViewIdx - 1;
                // At index 0 the decrement gives -1, which fails the lower bound and leaves the
                // view unchanged. The upper bound keeps the index inside the panel's current
                // control count.
                if ((m_decrViewIdx >= 0) && (m_decrViewIdx < m_thumbnailPanel.Controls.Count))
                {
                    m_currViewIdx = m_decrViewIdx;
                    m_currViewer = m_thumbnailPanel.Controls[m_currViewIdx] as ImageViewer;

                    ImageSetUp(m_currViewer);
                }
            }
               


        }

        /// <summary>
        /// Closes this modal window when mouse click happened anywhere in the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FullScreenImage_Click(object sender, EventArgs e)
        {
            // Both the form and the picture box are wired to this handler, so a click anywhere in
            // the window closes it.
            Close();
        }

        /// <summary>
        /// A wheel turned down (negative Delta) moves to the next image, and a wheel turned up
        /// moves to the previous one, with the same bounds as the keyboard paths. A Delta of zero
        /// does nothing.
        /// </summary>
        private void FullScreenImage_MouseWheel(object sender, MouseEventArgs e)
        {
            //Image Slide - Next
            if (e.Delta < 0)
            {
                var m_lastViewIdx = m_thumbnailPanel.Controls.Count - 1;
                var m_incrViewIdx = m_currViewIdx + 1;

                if (m_incrViewIdx > m_lastViewIdx)
                    return;
                else
                {
                    m_currViewIdx = m_incrViewIdx;
                    m_currViewer = m_thumbnailPanel.Controls[m_currViewIdx] as ImageViewer;

                    ImageSetUp(m_currViewer);
                }

            }
            //Image Slide - Previous
            else if (e.Delta > 0)
            {
                var m_decrViewIdx = m_currViewIdx - 1;
                if ((m_decrViewIdx >= 0) && (m_decrViewIdx < m_thumbnailPanel.Controls.Count))
                {
                    m_currViewIdx = m_decrViewIdx;
                    m_currViewer = m_thumbnailPanel.Controls[m_currViewIdx] as ImageViewer;

                    ImageSetUp(m_currViewer);
                }
            }
        }

        private void FullScreenImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After disposal, the parent dialog receives the last viewer and index, so its panel
            // can select the image the user stopped on here.
            this.Dispose();

            //Method to show on Imager Viewer Panel the last Image user scrolled to on Full Window Image Viewer
            m_parentForm.SelectImage(m_currViewer, m_currViewIdx);
        }

        /// <summary>
        /// Dispose resources in case program closed by reference in mouse click
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, managed resources are released: the picture box and the
            // component container, before the base form cleans up.
            if (disposing)
            {
                pbFullScreenImage.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the docked picture box, which centers the image without scaling. Wires
        /// FormClosed, a click on the form or the picture box, KeyDown and MouseWheel to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FullScreenImage));
            this.pbFullScreenImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.pbFullScreenImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbFullScreenImage
            // 
            this.pbFullScreenImage.Dock = DockStyle.Fill;
            this.pbFullScreenImage.Location = new System.Drawing.Point(0, 0);
            this.pbFullScreenImage.Margin = new Padding(0);
            this.pbFullScreenImage.Name = "pbFullScreenImage";
            this.pbFullScreenImage.Size = new System.Drawing.Size(292, 266);
            this.pbFullScreenImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbFullScreenImage.TabIndex = 0;
            this.pbFullScreenImage.TabStop = false;
            // 
            // FullScreenImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.pbFullScreenImage);
            this.Cursor = Cursors.Hand;
            this.DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            this.Name = "FullScreenImage";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            this.Text = "FullScreenImageForm";
            FormClosed += new FormClosedEventHandler(FullScreenImage_FormClosed);
            Click += new EventHandler(FullScreenImage_Click);
            this.pbFullScreenImage.Click += new EventHandler(FullScreenImage_Click);
            KeyDown += new KeyEventHandler(FullScreenImage_KeyDown);
            MouseWheel += new MouseEventHandler(FullScreenImage_MouseWheel);

            ((System.ComponentModel.ISupportInitialize) (this.pbFullScreenImage)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
