/*
 * Provides a vertical, image-based pick list and toolbar dropdown controls for choosing line
 * patterns and line thicknesses. ImageListBox stacks its images top to bottom, records each
 * image's rectangle, highlights the image under the mouse, and on a click stores the index, raises
 * SelectedIndexChanged and closes its popup. LinePatternBarButtonItem and
 * LineThicknessBarButtonItem each build images for a fixed set of choices, size a
 * PopupControlContainer to fit them, and pass a click on as DropDownMenuClick; listeners then read
 * the Selected... properties. LineStyleComboBox and LineStyleRepositoryItemComboBox show dash
 * styles in combo boxes, drawn as a line or as dash-and-dot text.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Graphic
{
    /// <summary>
    /// Owner-drawn list whose hit-testing depends on _bnds matching the layout that _Paint draws:
    /// both stack images at x = 0, each starting where the previous one ended.
    /// </summary>
    public class ImageListBox : XtraUserControl
    {
        /// <summary>
        /// One rectangle per image, in the same order as _imgs; it is rebuilt only by the ImageList
        /// setter.
        /// </summary>
        private List<Rectangle> _bnds = new List<Rectangle>();
        private List<Image> _imgs = new List<Image>();
        /// <summary>
        /// Set by both hover and click for the highlight; SelectedIndex reports _selIdx, the last
        /// item clicked. -1 means none.
        /// </summary>
        private int _currBndIdx = -1;
        /// <summary>
        /// Changed only by a click, so hovering never changes SelectedIndex.
        /// </summary>
        private int _selIdx = -1;
        private System.ComponentModel.IContainer components = null;

        public delegate void SelectedIndexChangedHander(object sender, EventArgs e);
        public event SelectedIndexChangedHander SelectedIndexChanged;

        /// <summary>
        /// Assigning ImageList here also clears _bnds, so the control starts with no items and no
        /// hit areas.
        /// </summary>
        public ImageListBox()
        {
            InitializeComponent();

            this.ImageList = new List<Image>();

            this.Paint += _Paint;
            this.MouseMove += ImageListBox_MouseMove;
            this.MouseClick += ImageListBox_MouseClick;
        }

        private void ImageListBox_MouseClick(object sender, MouseEventArgs e)
        {
            // A click outside every image gives -1: the selection and highlight are cleared and no
            // event is raised.
            _currBndIdx = CollisionIdx(e.Location);
            _selIdx = _currBndIdx;
            if (_currBndIdx >= 0)
            {
                // The event fires on every click on an item, even if it is the item that was
                // already selected.
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, new EventArgs());
                // When this box sits inside a dropdown, choosing an item closes the dropdown.
                if (PopupContainer != null)
                    PopupContainer.HidePopup();
            }
        }

        private void ImageListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The control repaints only when the pointer is over an item, so the highlight follows
            // the mouse from item to item.
            _currBndIdx = CollisionIdx(e.Location);
            if (_currBndIdx >= 0)
                this.Invalidate();
        }

        /// <summary>
        /// Returns the index of the first rectangle that contains the point, or -1. The rectangles
        /// never overlap, so at most one can match. Example: with image heights 10 and 10, the
        /// bounds are (0,0,w,10) and (0,10,w,10); y = 15 gives 1. Rectangle.Contains excludes the
        /// bottom edge, so y = 10 also gives 1.
        /// </summary>
        private int CollisionIdx(Point location)
        {
            int idx = _bnds.Count;
            int selIdx = -1;
            for (int i = 0; i < idx; i++)
            {
                if (_bnds[i].Contains(location))
                {
                    selIdx = i;
                    break;
                }
            }
            return selIdx;
        }

        /// <summary>
        /// The highlight is filled first so the images are drawn on top of it.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            if (_currBndIdx >= 0)
            {
                Rectangle rect = _bnds[_currBndIdx];
                this.DrawSelectedRegion(e.Graphics, rect);
            }

            int x = 0;
            int y = 0;
            // The drawing positions repeat the arithmetic in the ImageList setter; if they drift
            // apart, clicks hit the wrong item.
            foreach (Image img in this.ImageList)
            {
                e.Graphics.DrawImage(img, new Point(x, y));
                y += img.Height;
            }
        }

        /// <summary>
        /// Fills the rectangle with the back color of the current skin's selection element. The
        /// skin is looked up on each paint, so the highlight follows skin changes.
        /// </summary>
        private void DrawSelectedRegion(Graphics g, Rectangle r)
        {
            string skinName = "";
            Skin s = null;
            SkinElement skinElement = null;

            s = CommonSkins.GetSkin(UserLookAndFeel.Default);
            skinName = CommonSkins.SkinSelection;
            skinElement = s[skinName];
            Color c = skinElement.Color.BackColor;
            Brush b = new SolidBrush(c);
            g.FillRectangle(b, r);
            b.Dispose();
        }

        /// <summary>
        /// The setter stores the given list itself and computes one rectangle per image, each the
        /// image's own width and height, with y adding up the heights. Later changes to that list's
        /// contents do not update the rectangles, so the list must be assigned again.
        /// </summary>
        public List<Image> ImageList
        {
            get
            {
                return _imgs;
            }
            set
            {
                _imgs = value;
                _bnds.Clear();

                int x = 0;
                int y = 0;
                foreach (Image img in _imgs)
                {
                    int width = img.Width;
                    int height = img.Height;
                    _bnds.Add(new Rectangle(x, y, width, height));
                    y += height;
                }
            }
        }

        /// <summary>
        /// Width of the widest image, or 0 when there are none. Example: widths 40, 60, 50 give 60.
        /// </summary>
        public int MaxWidth
        {
            get
            {
                if (_imgs.Count == 0)
                    return 0;

                int maxW = _imgs[0].Width;
                for (int i = 1; i < _imgs.Count; i++)
                {
                    if (maxW < _imgs[i].Width)
                        maxW = _imgs[i].Width;
                }
                return maxW;
            }
        }

        /// <summary>
        /// Sum of all image heights, the height of the stacked column; 0 when empty.
        /// </summary>
        public int TotalHeight
        {
            get
            {
                int maxH = 0;
                foreach (Image img in _imgs)
                {
                    maxH += img.Height;
                }
                return maxH;
            }
        }

        /// <summary>
        /// Optional: when set, a click on an item calls HidePopup on it.
        /// </summary>
        public PopupControlContainer PopupContainer { get; set; }

        /// <summary>
        /// -1 until an item is clicked, and again after a click outside all items.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selIdx;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ImageListBox";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Toolbar dropdown button that opens an ImageListBox of five dash-style samples and raises
    /// DropDownMenuClick when one is picked.
    /// </summary>
    public class LinePatternBarButtonItem : BarButtonItem
    {
        private ImageListBox _imageListBox;
        public delegate void DropDownMenuClickHander(object sender, EventArgs e);
        public event DropDownMenuClickHander DropDownMenuClick;
        
        private List<Image> _images = new List<Image>();
        /// <summary>
        /// Maps the list index to its dash style; the next field maps the other way, so an image
        /// can be found from a style.
        /// </summary>
        private Dictionary<int, System.Drawing.Drawing2D.DashStyle> _linePatterns = new Dictionary<int, System.Drawing.Drawing2D.DashStyle>();
        private Dictionary<System.Drawing.Drawing2D.DashStyle, int> _linePatternToSelIndexMap = new Dictionary<System.Drawing.Drawing2D.DashStyle, int>();

        public LinePatternBarButtonItem()
        {
            this.ButtonStyle = BarButtonStyle.DropDown;
            this.ActAsDropDown = true;

            // The popup container holds the image list. It is created here and handed to both
            // ImageListBox.PopupContainer and DropDownControl.
            PopupControlContainer pcc = new PopupControlContainer();

            // The order of this list sets the order of the images and the index in both maps.
            System.Collections.Generic.List<System.Drawing.Drawing2D.DashStyle> lps = new System.Collections.Generic.List<System.Drawing.Drawing2D.DashStyle>() {
                System.Drawing.Drawing2D.DashStyle.Solid,
                System.Drawing.Drawing2D.DashStyle.Dash,
                System.Drawing.Drawing2D.DashStyle.DashDot,
                System.Drawing.Drawing2D.DashStyle.DashDotDot,
                System.Drawing.Drawing2D.DashStyle.Dot,
            };
            _imageListBox = new ImageListBox();
            
            // The images come first because ImageList must be assigned before MaxWidth and
            // TotalHeight can report anything.
            _images = CreateLinePatternImages(lps);
            _imageListBox.ImageList = _images;

            for (int i=0; i<lps.Count; i++ )
            {
                // Dictionary.Add throws on a duplicate key, so each style may appear in the list
                // only once.
                _linePatterns.Add(i, lps[i]);
                _linePatternToSelIndexMap.Add(lps[i], i);
            }

            // One pixel is added to each dimension. Example: five images 60 wide and 10 high give
            // a 61 by 51 popup.
            int maxw = _imageListBox.MaxWidth + 1;
            int maxh = _imageListBox.TotalHeight + 1;

            _imageListBox.PopupContainer = pcc;
            pcc.Controls.Add(_imageListBox);
            pcc.ShowCloseButton = false;
            // Minimum, maximum and actual size are all the same, so the popup keeps exactly the
            // size of the image column.
            pcc.MinimumSize = new System.Drawing.Size(maxw, maxh);
            pcc.MaximumSize = new System.Drawing.Size(maxw, maxh);
            pcc.Size = new System.Drawing.Size(maxw, maxh);
            // The background color is set each time the popup opens, not once here, so it follows
            // the skin in use at that moment.
            pcc.Popup += pcc_Popup;
            DropDownControl = pcc;
            _imageListBox.SelectedIndexChanged += imgListBox_SelectedIndexChanged;
        }

        private void pcc_Popup(object sender, EventArgs e)
        {
            DevExpress.Skins.Skin s = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            // Uses the skin's menu color so the list matches other dropdown menus.
            System.Drawing.Color backColor = s.Colors[DevExpress.Skins.CommonColors.Menu];
            _imageListBox.BackColor = backColor;
        }

        public ImageListBox ImageListBox { get { return _imageListBox; } }

        /// <summary>
        /// Falls back to Solid when nothing has been clicked.
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle SelectedLinePattern
        {
            get
            {
                int selIndex = _imageListBox.SelectedIndex;
                if (selIndex < 0)
                    return System.Drawing.Drawing2D.DashStyle.Solid;
                else
                    return _linePatterns[selIndex];
            }            
        }

        /// <summary>
        /// Returns the image shown for the clicked pattern, or null when nothing has been clicked.
        /// </summary>
        public System.Drawing.Image SelectedLinePatternImage
        {
            get
            {
                int selIndex = _imageListBox.SelectedIndex;
                if (selIndex < 0)
                    return null;
                else
                    return _images[selIndex];
            }
        }

        /// <summary>
        /// Looks up the image for a given style through the reverse map; styles not in the list,
        /// such as Custom, give null.
        /// </summary>
        public System.Drawing.Image GetLinePatternImage(System.Drawing.Drawing2D.DashStyle ds)
        {
            if (!_linePatternToSelIndexMap.ContainsKey(ds)) 
                return null;
            else
            {
                int selIndex = _linePatternToSelIndexMap[ds];
                return _images[selIndex];
            }
        }


        /// <summary>
        /// Builds one black sample image per style, in list order, leaving out any style for which
        /// the helper returns null.
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Image> CreateLinePatternImages(System.Collections.Generic.List<System.Drawing.Drawing2D.DashStyle> lps)
        {
            System.Collections.Generic.List<System.Drawing.Image> imgs = new System.Collections.Generic.List<System.Drawing.Image>();

            foreach (System.Drawing.Drawing2D.DashStyle ps in lps)
            {
                System.Drawing.Image img = CircuitDesignPackage.GraphicsUtil.CreateLinePatternImage(System.Drawing.Color.Black, ps);
                if (img == null)
                {
                    continue;
                }
                imgs.Add(img);
            }
            return imgs;
        }

        /// <summary>
        /// Passes the list's click on as DropDownMenuClick with this button as sender, so handlers
        /// can read SelectedLinePattern or SelectedLinePatternImage.
        /// </summary>
        private void imgListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageListBox imgListBox = sender as ImageListBox;
            if (imgListBox != null)
            {
                if (DropDownMenuClick != null) DropDownMenuClick(this, new EventArgs());
            }
        }
    }
        
    /// <summary>
    /// Combo box that lists dash styles and shows them as drawn lines instead of text, in both the
    /// edit area and the dropdown.
    /// </summary>
    public class LineStyleComboBox : DevExpress.XtraEditors.ComboBoxEdit, System.ComponentModel.ISupportInitialize
    {
        private bool _itemSetup;

        /// <summary>
        /// Calling BeginInit and EndInit here fills the items, so the control is ready without a
        /// designer.
        /// </summary>
        public LineStyleComboBox(Point location)
        {
            _itemSetup = false;
            this.Location = location;
            this.Size = new System.Drawing.Size(100, 20);
            BeginInit();
            EndInit();

            this.Paint += _Paint;
            this.CustomDisplayText += _lineStyleComboBox_CustomDisplayText;
            this.DrawItem += _lineStyleComboBox_DrawItem;
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Clears the items, then fills them. Once _itemSetup is true, SetItem adds nothing.
        /// </summary>
        public void EndInit()
        {
            this.Properties.Items.Clear();
            this.SetItem();
            _itemSetup = true;
        }

        /// <summary>
        /// Adds every DashStyle enum value except Custom, in enum order, as boxed DashStyle items.
        /// </summary>
        private void SetItem()
        {
            if (_itemSetup) return;
            foreach (object obj in System.Enum.GetValues(typeof(System.Drawing.Drawing2D.DashStyle)))
            {
                if ((System.Drawing.Drawing2D.DashStyle)obj == System.Drawing.Drawing2D.DashStyle.Custom)
                    continue;
                this.Properties.Items.Add(obj);
            }
        }

        /// <summary>
        /// Draws a 2-pixel black line across the middle of the bounds, inset 5 pixels at each end.
        /// Example: Left 0, Width 100, Y 0, Height 20 draw from (5,10) to (95,10). The style is
        /// picked by comparing the name of EditValue with each style's name; a name that matches
        /// none leaves the pen solid.
        /// </summary>
        private void DrawLineGraphic(
            System.Drawing.Graphics g,
            DevExpress.Utils.AppearanceObject ao,
            System.Drawing.Rectangle bounds)
        {
            if (g == null) return;
            if (ao == null) return;
            // With no value there is nothing to draw, so the edit area stays blank.
            if (this.EditValue == null) return;

            using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
            {
                int lineX1 = bounds.Left + 5;
                int lineY1 = bounds.Y + bounds.Height / 2;
                int lineX2 = bounds.Right - 5;
                int lineY2 = bounds.Y + bounds.Height / 2;

                // draws a horizontal line.
                if (this.EditValue.ToString() == System.Drawing.Drawing2D.DashStyle.Solid.ToString())
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                // Separate if tests: at most one can match, since each compares against a
                // different style name.
                if (this.EditValue.ToString() == System.Drawing.Drawing2D.DashStyle.Dash.ToString())
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                if (this.EditValue.ToString() == System.Drawing.Drawing2D.DashStyle.Dot.ToString())
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                if (this.EditValue.ToString() == System.Drawing.Drawing2D.DashStyle.DashDot.ToString())
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                if (this.EditValue.ToString() == System.Drawing.Drawing2D.DashStyle.DashDotDot.ToString())
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

                g.DrawLine(p, new System.Drawing.Point(lineX1, lineY1), new System.Drawing.Point(lineX2, lineY2));
            }
        }

        /// <summary>
        /// Hides the text editor so that only the line drawn over the text bounds shows for the
        /// current value.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (comboBoxEdit == null) return;

            DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo vi = comboBoxEdit.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo;
            if (vi == null) return;

            Rectangle textBounds = vi.GetTextBounds();
            comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            DrawLineGraphic(e.Graphics, vi.PaintAppearance, textBounds);
        }

        private void _lineStyleComboBox_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // An empty display text keeps the value's name from showing under the drawn line.
            e.DisplayText = string.Empty;
        }

        private void _lineStyleComboBox_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            // Items with a negative index are left to the default drawing.
            if (e.Index > -1)
            {
                int lineX1 = e.Bounds.Left + 5;
                int lineY1 = e.Bounds.Y + e.Bounds.Height / 2;
                int lineX2 = e.Bounds.Right - 5;
                int lineY2 = e.Bounds.Y + e.Bounds.Height / 2;

                Skin currentSkin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                Color foreColor = currentSkin.Colors["Highlight"];

                // The highlight is filled only when the state equals Selected exactly, not when
                // Selected is combined with other flags.
                if (e.State == System.Windows.Forms.DrawItemState.Selected) e.Cache.FillRectangle(foreColor, e.Bounds);

                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
                {
                    // Items are boxed DashStyle values added by SetItem, so the cast gives the pen
                    // its style.
                    pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)this.Properties.Items[e.Index];
                    e.Graphics.DrawLine(pen, new System.Drawing.Point(lineX1, lineY1), new System.Drawing.Point(lineX2, lineY2));
                }

                e.Cache.DrawString(
                    string.Empty, 
                    e.Appearance.Font,
                    new SolidBrush(Color.White),
                    e.Bounds,
                    e.Appearance.GetStringFormat());
                // Marks the item as drawn so the default item text is not drawn.
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Repository combo item that shows line-style names as strings of dash and dot characters,
    /// both in the edit value and in the dropdown items.
    /// </summary>
    public class LineStyleRepositoryItemComboBox : DevExpress.XtraEditors.Repository.RepositoryItemComboBox
    {
        public LineStyleRepositoryItemComboBox()
        {
            DrawItem += _LineStyleRepositoryItemComboBox_DrawItem;
            FormatEditValue += _LineStyleRepositoryItemComboBox_FormatEditValue;
            CustomDisplayText += _LineStyleRepositoryItemComboBox_CustomDisplayText;
        }

        /// <summary>
        /// Replaces the edit value with its character picture when it has a value. A name
        /// GetDisplayString does not know gives an empty string.
        /// </summary>
        private void _LineStyleRepositoryItemComboBox_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if(e.Value != null)
            {
                e.Value = GetDisplayString(e.Value.ToString());
                e.Handled = true;
            }
        }

        private void _LineStyleRepositoryItemComboBox_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            LineStyleRepositoryItemComboBox com = sender as LineStyleRepositoryItemComboBox;
            // Shows the value's text as it is, so the picture set by FormatEditValue is what
            // appears.
            if (e.Value != null) e.DisplayText = e.Value.ToString();
        }

        /// <summary>
        /// Draws each dropdown item as its picture on the item's background color and marks it
        /// handled, so the item's own name is never drawn.
        /// </summary>
        private void _LineStyleRepositoryItemComboBox_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            e.Cache.FillRectangle(
                new System.Drawing.SolidBrush(e.Appearance.BackColor),
                e.Bounds);

            e.Cache.DrawString(
                GetDisplayString(e.Item.ToString()), 
                e.Appearance.Font,
                new System.Drawing.SolidBrush(e.Appearance.ForeColor),
                e.Bounds,
                e.Appearance.GetStringFormat());

            e.Handled = true;
        }

        /// <summary>
        /// Maps the five known style names to a picture made of dash and dot characters; any other
        /// name, including a DashStyle enum name such as "Solid", gives an empty string.
        /// </summary>
        private string GetDisplayString(string item)
        {
            switch (item)
            {
                case "SolidLine":
                    {
                        return "–––––––––––––––––––";
                    }
                case "DashedLine":
                    {
                        return "– – – – – – – – – – – – –";
                    }
                case "DashDottedLine":
                    {
                        return "– ∙ – ∙ – ∙ – ∙ – ∙ – ∙ – ∙ –  ";
                    }
                case "DashDoubleDottedLine":
                    {
                        return "– ∙∙ – ∙∙ – ∙∙ – ∙∙ – ∙∙ – ∙∙ – ";
                    }
                case "DottedLine":
                    {
                        return "∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙∙";
                    }
                default:
                    {
                        return "";
                    }
            }
        }
    }

    /// <summary>
    /// Toolbar dropdown button like the line-pattern one, offering the thickness values from the
    /// settings map as sample images.
    /// </summary>
    public class LineThicknessBarButtonItem : BarButtonItem
    {
        private ImageListBox _imageListBox;
        public delegate void DropDownMenuClickHander(object sender, EventArgs e);
        public event DropDownMenuClickHander DropDownMenuClick;

        private List<Image> _images = new List<Image>();
        /// <summary>
        /// Maps the list index to the thickness value of the image at that position.
        /// </summary>
        private Dictionary<int, float> _lineThickness = new Dictionary<int, float>();

        public LineThicknessBarButtonItem()
        {
            this.ButtonStyle = BarButtonStyle.DropDown;
            this.ActAsDropDown = true;

            PopupControlContainer pcc = new PopupControlContainer();
            _imageListBox = new ImageListBox();

            _images = new List<Image>();
            
            // The keys are read as 0 to Count - 1; if a key in that range is missing, the
            // dictionary lookup throws KeyNotFoundException.
            Dictionary<short, float> lineThicknessMap = 
                CircuitDesignPackage.Setting.SettingFactory.CreateLineThinknessMap();
            int lineThicknessMapSize = lineThicknessMap.Count;

            for (short idx = 0; idx < lineThicknessMapSize; idx++)
            {
                float lineThickness = lineThicknessMap[idx];

                System.Drawing.Image img = 
                    CircuitDesignPackage.GraphicsUtil.CreateLineThicknessRectImage(lineThickness);
                _images.Add(img);
                _lineThickness.Add(idx, lineThickness);
            }
            
            // Assigned after the loop so the rectangles are computed from the full list.
            _imageListBox.ImageList = _images;

            int maxw = _imageListBox.MaxWidth + 1;
            int maxh = _imageListBox.TotalHeight + 1;

            _imageListBox.PopupContainer = pcc;
            pcc.Controls.Add(_imageListBox);
            pcc.ShowCloseButton = false;
            pcc.MinimumSize = new System.Drawing.Size(maxw, maxh);
            pcc.MaximumSize = new System.Drawing.Size(maxw, maxh);
            pcc.Size = new System.Drawing.Size(maxw, maxh);
            pcc.Popup += pcc_Popup;
            DropDownControl = pcc;
            _imageListBox.SelectedIndexChanged += imgListBox_SelectedIndexChanged;
        }

        private void pcc_Popup(object sender, EventArgs e)
        {
            DevExpress.Skins.Skin s = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            System.Drawing.Color backColor = s.Colors[DevExpress.Skins.CommonColors.Menu];
            _imageListBox.BackColor = backColor;
        }

        public ImageListBox ImageListBox { get { return _imageListBox; } }

        public float SelectedLineThickness
        {
            get
            {
                int selIndex = _imageListBox.SelectedIndex;
                // Falls back to 1.0 when nothing has been clicked.
                if (selIndex < 0)
                    return (float)1.0;
                else
                    return _lineThickness[selIndex];
            }
        }

        public System.Drawing.Image SelectedLineThicknessImage
        {
            get
            {
                int selIndex = _imageListBox.SelectedIndex;
                if (selIndex < 0)
                    return null;
                else
                    return _images[selIndex];
            }
        }

        /// <summary>
        /// True when t lies strictly inside the open range from b - tor to b + tor. Example: b = 2,
        /// tor = 0.5 gives the range (1.5, 2.5): t = 2.4 is true and t = 2.5 is false.
        /// </summary>
        public bool AreEqual(float t, float b, float tor)
        {
            float left = b - tor;
            float right = b + tor;
            if (t > left && t < right)
                return true;

            return false;
        }

        /// <summary>
        /// Passes the list's click on as DropDownMenuClick with this button as sender; handlers
        /// then read SelectedLineThickness or SelectedLineThicknessImage.
        /// </summary>
        private void imgListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageListBox imgListBox = sender as ImageListBox;
            if (imgListBox != null)
            {
                if (DropDownMenuClick != null) DropDownMenuClick(this, new EventArgs());
            }
        }
    }
}
