// Stand-in for DevExpress.XtraEditors (not the real library): labels, buttons, panels, group and split containers on their WinForms counterparts, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public partial class SimpleButtonImageOptions : ImageCollectionImageOptions
    {
        public ImageLocation Location { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; } = -1;
    }

    /// <summary>A label; its Appearance (font, colours, alignment, wrapping) is applied to the WinForms Label.</summary>
    public partial class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            Appearance = new LabelControlAppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            ImageOptions = new ImageCollectionImageOptions();
            ImageOptions.Changed += (s, e) => { Image = ImageOptions.GetImage(); };
            LookAndFeel = new UserLookAndFeel(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            AutoSize = true;
            BackColor = Color.Transparent;
        }

        public LabelControlAppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public ImageCollectionImageOptions ImageOptions { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        private BorderStyles borderStyle = BorderStyles.Default;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        // The hover and pressed images of the appearance replace the label's image while the mouse is over it or pressed on it.
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (Appearance.HoverImage != null) Image = Appearance.HoverImage; }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); RestoreImage(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (Appearance.PressedImage != null) Image = Appearance.PressedImage; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); if (Appearance.HoverImage != null) Image = Appearance.HoverImage; else RestoreImage(); }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); RestoreImage(); }

        private void RestoreImage()
        {
            if (!Enabled && Appearance.DisabledImage != null) Image = Appearance.DisabledImage;
            else if (Appearance.Image != null) Image = Appearance.Image;
            else if (Appearance.HoverImage != null || Appearance.PressedImage != null || Appearance.DisabledImage != null) Image = ImageOptions.GetImage();
        }
        public IStyleController StyleController { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        /// <summary>
        /// AllowHtmlString is only stored in this stub, so tags in Text show as plain characters,
        /// unlike DevExpress, which formats HTML-like tags when it is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        /// <summary>
        /// LineVisible, LineOrientation, LineLocation and ShowLineShadow are only stored here and
        /// no line is drawn, unlike DevExpress, which draws a line beside the label's text when
        /// LineVisible is true.
        /// </summary>
        public bool LineVisible { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        public bool ShowLineShadow { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// ToolTip, SuperTip and ToolTipController are only stored in this stub and no tooltip ever
        /// appears, unlike DevExpress, which shows the tooltip when the mouse hovers over the
        /// control.
        /// </summary>
        public string ToolTip { get; set; }
        public new object ImageList { get; set; }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }

        private void FitHeight()
        {
            if (Width <= 0) return;
            int h = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
            if (h != Height) Height = h;
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextOptions t = Appearance.TextOptions;
            int h = t.HAlignment == HorzAlignment.Center ? 1 : t.HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = t.VAlignment == VertAlignment.Center ? 1 : t.VAlignment == VertAlignment.Bottom ? 2 : 0;
            TextAlign = (ContentAlignment)(1 << (h + 4 * v));
            if (Appearance.Image != null) Image = Appearance.Image;
            if (autoSizeMode == LabelAutoSizeMode.Vertical) FitHeight();
        }
    }

    /// <summary>A label's appearance, with images for the hovered, pressed and disabled states.</summary>
    public partial class LabelControlAppearanceObject : AppearanceObject
    {
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public Image DisabledImage { get; set; }
    }

    public partial class HyperlinkClickEventArgs : EventArgs
    {
        public string Text { get; set; }
        public string Link { get; set; }
        public MouseEventArgs MouseArgs { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>A label shown as a link; a click raises HyperlinkClick.</summary>
    public partial class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public AppearanceObject LinkAppearance { get; } = new AppearanceObject();

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Every click on the label raises HyperlinkClick here, and Link is set to the whole
            // Text, unlike DevExpress, which raises it only for a click on a link inside the
            // formatted text and passes that link's target.
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Text = Text, Link = Text, MouseArgs = e });
        }
    }

    /// <summary>A button; its Appearance and ImageOptions are applied to the WinForms Button.</summary>
    public partial class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions = new SimpleButtonImageOptions();
            ImageOptions.Changed += (s, e) => ApplyImage();
            LookAndFeel = new UserLookAndFeel(this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public IStyleController StyleController { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public DevExpress.XtraEditors.Controls.PaintStyles PaintStyle { get; set; }
        public bool AllowFocus { get { return TabStop; } set { TabStop = value; SetStyle(ControlStyles.Selectable, value); } }
        public bool ShowFocusRectangle { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }

        public new Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public new int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }
        public new object ImageList { get { return ImageOptions.ImageList; } set { ImageOptions.ImageList = value; } }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; ApplyImage(); } }

        private void ApplyImage()
        {
            base.Image = ImageOptions.GetImage();
            switch (ImageOptions.Location)
            {
                case DevExpress.XtraEditors.ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                case DevExpress.XtraEditors.ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                case DevExpress.XtraEditors.ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                case DevExpress.XtraEditors.ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                case DevExpress.XtraEditors.ImageLocation.TopLeft: ImageAlign = ContentAlignment.TopLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = base.Image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay; break;
            }
        }
    }

    /// <summary>A button that stays pressed: Checked toggles on click; buttons sharing a GroupIndex act as a group.</summary>
    public partial class CheckButton : SimpleButton
    {
        private bool isChecked;

        public CheckButton() { }
        public CheckButton(bool check) { isChecked = check; }

        public event EventHandler CheckedChanged;

        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                    {
                        var other = c as CheckButton;
                        if (other != null && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                    }
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (!(isChecked && GroupIndex >= 0 && !AllowAllUnchecked)) Checked = !Checked;
            base.OnClick(e);
        }
    }

    /// <summary>A button with a drop-down (a DXPopupMenu or any IDXDropDownControl) shown under it.</summary>
    public partial class DropDownButton : SimpleButton
    {
        public event EventHandler ArrowButtonClick;
        public event EventHandler ShowDropDownControl;

        public DevExpress.Utils.Menu.IDXDropDownControl DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            var point = new Point(0, Height);
            if (DropDownControl != null) DropDownControl.Show(MenuManager, this, point);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // There is no separate arrow area in this stub, so with the SplitButton style and
            // ActAsDropDown false a click never opens the drop-down or raises ArrowButtonClick,
            // unlike DevExpress, where clicking the arrow part of a split button does both.
            if (ActAsDropDown || DropDownArrowStyle != DropDownArrowStyle.SplitButton) { ArrowButtonClick?.Invoke(this, EventArgs.Empty); ShowDropDown(); }
        }
    }

    /// <summary>A panel; BorderStyle is the suite's BorderStyles, drawn around the client area.</summary>
    public partial class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool ContentImageAlignment { get; set; }
        public Image ContentImage { get; set; }
        public bool AllowTouchScroll { get; set; }
        public bool FireScrollEventOnMouseWheel { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ContentImage != null) e.Graphics.DrawImage(ContentImage, 0, 0);
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.Options.UseBorderColor ? Appearance.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>A panel with a caption bar on top.</summary>
    public partial class GroupControl : PanelControl
    {
        private bool showCaption = true;
        private HorzAlignment captionAlignment;

        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => { PerformLayout(); Invalidate(); };
        }

        public AppearanceObject AppearanceCaption { get; private set; }
        public GroupElementLocation CaptionImageLocation { get; set; }
        /// <summary>
        /// CaptionLocation is ignored in this stub and the caption bar is always drawn along the
        /// top, unlike DevExpress, which can place the caption on the left, right or bottom edge.
        /// </summary>
        public Locations CaptionLocation { get; set; }
        public Padding CaptionImagePadding { get; set; }
        public ImageCollectionImageOptions CaptionImageOptions { get; } = new ImageCollectionImageOptions();
        public bool AllowBorderColorBlending { get; set; }
        public DefaultBoolean ShowCaption2 { get; set; }

        /// <summary>Where the caption text stands in the caption bar.</summary>
        public HorzAlignment CaptionAlignment
        {
            get { return captionAlignment; }
            set { captionAlignment = value; Invalidate(); }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; PerformLayout(); Invalidate(); }
        }

        internal int CaptionHeight
        {
            get { return showCaption ? (AppearanceCaption.GetFont() ?? Font).Height + 8 : 0; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int h = CaptionHeight;
                return new Rectangle(r.X + 2, r.Y + h + 1, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - h - 3));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var bar = new Rectangle(0, 0, Width, CaptionHeight);
            using (var brush = new SolidBrush(AppearanceCaption.Options.UseBackColor ? AppearanceCaption.BackColor : SystemColors.ControlLight))
                e.Graphics.FillRectangle(brush, bar);
            Rectangle textBounds = Rectangle.Inflate(bar, -4, 0);
            Image image = CaptionImageOptions.GetImage();
            if (image != null)
            {
                e.Graphics.DrawImage(image, textBounds.X, (bar.Height - image.Height) / 2);
                textBounds.X += image.Width + 4;
                textBounds.Width -= image.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, Text ?? "", AppearanceCaption.GetFont() ?? Font, textBounds,
                AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | CaptionTextAlignment() | TextFormatFlags.EndEllipsis);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, bar.Bottom, Width, bar.Bottom);
        }

        private TextFormatFlags CaptionTextAlignment()
        {
            switch (captionAlignment)
            {
                case HorzAlignment.Center: return TextFormatFlags.HorizontalCenter;
                case HorzAlignment.Far: return TextFormatFlags.Right;
                default: return TextFormatFlags.Left;
            }
        }
    }

    /// <summary>A scrollable panel.</summary>
    public partial class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel(this);
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public bool FireScrollEventOnMouseWheel { get; set; }
        public bool AllowTouchScroll { get; set; }
    }

    /// <summary>A separator line.</summary>
    public partial class SeparatorControl : Control
    {
        public SeparatorControl()
        {
            LineColor = SystemColors.ControlDark;
            LineThickness = 1;
            Padding = new Padding(9);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color LineColor { get; set; }
        public int LineThickness { get; set; }
        public Orientation LineOrientation { get; set; }
        public DevExpress.Utils.Drawing.ObjectState LineStyle { get; set; }
        public bool AutoSizeMode { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(LineColor, LineThickness))
            {
                if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(pen, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
                else e.Graphics.DrawLine(pen, Width / 2, Padding.Top, Width / 2, Height - Padding.Bottom);
            }
        }
    }

    public partial class SplitterControl : Splitter
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public bool ShowSplitGlyph { get; set; }
    }

    /// <summary>A panel of a SplitContainerControl.</summary>
    public partial class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; }

        /// <summary>The smallest width (side by side) or height (stacked) the splitter leaves this panel.</summary>
        public int MinSize
        {
            get { return minSize; }
            set { minSize = Math.Max(0, value); Parent?.PerformLayout(); }
        }

        private int minSize;
    }

    /// <summary>Two panels side by side (Horizontal) or stacked, with a splitter the user can drag.</summary>
    public partial class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel { Name = "Panel1" };
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel { Name = "Panel2" };
        private int splitterPosition = 100;
        private bool horizontal = true;
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        private SplitPanelVisibility panelVisibility = SplitPanelVisibility.Both;
        private int dragStart = -1, dragOrigin;
        private const int SplitterSize = 5;

        public SplitContainerControl()
        {
            Controls.Add(panel1);
            Controls.Add(panel2);
            Size = new Size(300, 200);
            Appearance = new AppearanceObject();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;
        public event EventHandler SplitGroupPanelCollapsed;

        public SplitGroupPanel Panel1 { get { return panel1; } }
        public SplitGroupPanel Panel2 { get { return panel2; } }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool IsSplitterFixed { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool ShowCaption { get; set; }
        public SplitFixedPanel CollapsePanel { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; }

        public bool Collapsed
        {
            get { return panelVisibility != SplitPanelVisibility.Both; }
            set
            {
                if (!value) PanelVisibility = SplitPanelVisibility.Both;
                else PanelVisibility = CollapsePanel == SplitFixedPanel.Panel1 ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Panel1;
                SplitGroupPanelCollapsed?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Horizontal { get { return horizontal; } set { horizontal = value; Cursor = value ? Cursors.VSplit : Cursors.HSplit; PerformLayout(); } }
        public SplitFixedPanel FixedPanel { get { return fixedPanel; } set { fixedPanel = value; PerformLayout(); } }
        public SplitPanelVisibility PanelVisibility { get { return panelVisibility; } set { panelVisibility = value; PerformLayout(); } }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set
            {
                if (splitterPosition == value) return;
                splitterPosition = Math.Max(0, value);
                PerformLayout();
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Rectangle SplitterBounds
        {
            get
            {
                int pos = Panel1Extent;
                return horizontal ? new Rectangle(pos, 0, SplitterSize, Height) : new Rectangle(0, pos, Width, SplitterSize);
            }
        }

        private int Extent { get { return horizontal ? Width : Height; } }

        private int Panel1Extent
        {
            get
            {
                int pos = fixedPanel == SplitFixedPanel.Panel2 ? Extent - splitterPosition - SplitterSize : splitterPosition;
                int max = Math.Max(0, Extent - SplitterSize);
                pos = Math.Max(Math.Min(pos, max - panel2.MinSize), panel1.MinSize);
                return Math.Max(0, Math.Min(pos, max));
            }
        }

        public Size Panel1MinSize { get; set; }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            panel1.Visible = panelVisibility != SplitPanelVisibility.Panel2;
            panel2.Visible = panelVisibility != SplitPanelVisibility.Panel1;
            if (panelVisibility == SplitPanelVisibility.Panel1) { panel1.Bounds = ClientRectangle; return; }
            if (panelVisibility == SplitPanelVisibility.Panel2) { panel2.Bounds = ClientRectangle; return; }
            int p = Panel1Extent;
            if (horizontal)
            {
                panel1.SetBounds(0, 0, p, Height);
                panel2.SetBounds(p + SplitterSize, 0, Math.Max(0, Width - p - SplitterSize), Height);
            }
            else
            {
                panel1.SetBounds(0, 0, Width, p);
                panel2.SetBounds(0, p + SplitterSize, Width, Math.Max(0, Height - p - SplitterSize));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (IsSplitterFixed || e.Button != MouseButtons.Left || !SplitterBounds.Contains(e.Location)) return;
            dragStart = horizontal ? e.X : e.Y;
            dragOrigin = splitterPosition;
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart < 0) return;
            int delta = (horizontal ? e.X : e.Y) - dragStart;
            SplitterPosition = fixedPanel == SplitFixedPanel.Panel2 ? dragOrigin - delta : dragOrigin + delta;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragStart < 0) return;
            dragStart = -1;
            Capture = false;
            SplitterMoved?.Invoke(this, EventArgs.Empty);
        }
    }

}

namespace DevExpress.XtraEditors.Controls
{
    public enum PaintStyles { Default, Light }
}
