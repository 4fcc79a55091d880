/*
 * A DevExpress user control that stacks images vertically, highlights the image under the mouse
 * and treats a clicked image as the selection. Setting ImageList rebuilds the bounds used for hit
 * testing, so images and rectangles line up by index. Painting draws the highlight first and the
 * images on top of it. A click stores the index in SelectedIndex, raises SelectedIndexChanged and
 * hides an attached PopupControlContainer, which lets the control serve as a popup picker.
 */
namespace CircuitDesignPresentor.Gui.Property
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class ImageListBox : XtraUserControl
    {
        private IContainer components = null;
        /// <summary>
        /// One rectangle per image, all at x 0 and stacked by height; only the ImageList setter
        /// rebuilds it.
        /// </summary>
        private List<Rectangle> _bnds = new List<Rectangle>();
        private List<Image> _imgs = new List<Image>();
        /// <summary>
        /// The hovered image; -1 means nothing is hovered.
        /// </summary>
        private int _currBndIdx = -1;
        /// <summary>
        /// Index of the last click, or -1 when the last click hit no image.
        /// </summary>
        private int _selIdx = -1;
        private PopupControlContainer _popupContainer;

        public event SelectedIndexChangedHander SelectedIndexChanged;

        public ImageListBox()
        {
            this.InitializeComponent();
            this.ImageList = new List<Image>();
            base.Paint += new PaintEventHandler(this.ImageListBox_Paint);
            base.MouseMove += new MouseEventHandler(this.ImageListBox_MouseMove);
            base.MouseClick += new MouseEventHandler(this.ImageListBox_MouseClick);
        }

        /// <summary>
        /// Returns the index of the first rectangle that contains the point, or -1. Example: images
        /// 16 and 24 pixels tall give bounds at y 0 and y 16, so a point at y 20 returns 1.
        /// </summary>
        private int CollisionIdx(Point location)
        {
            int count = this._bnds.Count;
            int num2 = -1;
            for (int i = 0; i < count; i++)
            {
                if (this._bnds[i].Contains(location))
                {
                    num2 = i;
                    break;
                }
            }
            return num2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the rectangle with the back color of the current skin's selection element, so the
        /// highlight follows the active skin.
        /// </summary>
        private void DrawSelectedRegion(Graphics g, Rectangle r)
        {
            string skinName = "";
            Skin commonSkin = null;
            SkinElement element = null;
            commonSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            skinName = CommonSkins.SkinSelection;
            element = commonSkin[skinName];
            SolidBrush brush = new SolidBrush(element.Color.BackColor);
            g.FillRectangle(brush, r);
            brush.Dispose();
        }

        private void ImageListBox_MouseClick(object sender, MouseEventArgs e)
        {
            // A click outside every image sets both indexes to -1, clearing the selection without
            // raising the event or closing the popup.
            this._currBndIdx = this.CollisionIdx(e.Location);
            this._selIdx = this._currBndIdx;
            if (this._currBndIdx >= 0)
            {
                if (this.SelectedIndexChanged != null)
                {
                    this.SelectedIndexChanged(this, new EventArgs());
                }
                if (this.PopupContainer != null)
                {
                    this.PopupContainer.HidePopup();
                }
            }
        }

        private void ImageListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering changes only the highlight, so the value read after a popup closes is
            // the last image clicked.
            this._currBndIdx = this.CollisionIdx(e.Location);
            // A position off every image sets -1 without a repaint, so the earlier highlight stays
            // on screen until something else repaints the control.
            if (this._currBndIdx >= 0)
            {
                this.Invalidate();
            }
        }

        private void ImageListBox_Paint(object sender, PaintEventArgs e)
        {
            // The highlight is drawn before the images so each image sits on top of it.
            if (this._currBndIdx >= 0)
            {
                Rectangle r = this._bnds[this._currBndIdx];
                this.DrawSelectedRegion(e.Graphics, r);
            }
            int x = 0;
            int y = 0;
            // Images are drawn at the same offsets the setter computed, which keeps drawing and
            // hit testing in step.
            foreach (Image image in this.ImageList)
            {
                e.Graphics.DrawImage(image, new Point(x, y));
                y += image.Height;
            }
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(7f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            base.Name = "ImageListBox";
            base.ResumeLayout(false);
        }

        public List<Image> ImageList
        {
            get
            {
                return this._imgs;
            }
            set
            {
                // The list is held by reference; images added to it later get no bounds, so assign
                // a new list to change the content.
                this._imgs = value;
                this._bnds.Clear();
                int x = 0;
                int y = 0;
                foreach (Image image in this._imgs)
                {
                    int width = image.Width;
                    int height = image.Height;
                    this._bnds.Add(new Rectangle(x, y, width, height));
                    y += height;
                }
            }
        }

        /// <summary>
        /// Width of the widest image, or 0 when the list is empty; together with TotalHeight it
        /// gives the size needed to show every image.
        /// </summary>
        public int MaxWidth
        {
            get
            {
                if (this._imgs.Count == 0)
                {
                    return 0;
                }
                int width = this._imgs[0].Width;
                for (int i = 1; i < this._imgs.Count; i++)
                {
                    if (width < this._imgs[i].Width)
                    {
                        width = this._imgs[i].Width;
                    }
                }
                return width;
            }
        }

        public PopupControlContainer PopupContainer
        {
            get
            {
                return this._popupContainer;
            }
            set
            {
                this._popupContainer = value;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this._selIdx;
            }
        }

        /// <summary>
        /// Sum of all image heights: images 16 and 24 pixels tall give 40, which is the bottom of
        /// the last rectangle.
        /// </summary>
        public int TotalHeight
        {
            get
            {
                int num = 0;
                foreach (Image image in this._imgs)
                {
                    num += image.Height;
                }
                return num;
            }
        }

        public delegate void SelectedIndexChangedHander(object sender, EventArgs e);
    }
}
