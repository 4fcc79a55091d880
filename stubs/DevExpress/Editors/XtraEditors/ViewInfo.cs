// Stand-in for DevExpress.XtraEditors.ViewInfo and .Drawing (not the real library): view infos that lay out an editor and painters that draw it, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>A button of an editor as laid out for drawing.</summary>
    public partial class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, AppearanceObject backAppearance)
        {
            Button = button;
            BackAppearance = backAppearance;
        }

        public EditorButtonObjectInfoArgs(GraphicsCache cache, EditorButton button, AppearanceObject backAppearance) : this(button, backAppearance)
        {
            Cache = cache;
        }

        public EditorButton Button { get; private set; }
        public AppearanceObject BackAppearance { get; private set; }
        public GraphicsCache Cache { get; set; }
        public Rectangle Bounds { get; set; }
        public DevExpress.Utils.Drawing.ObjectState State { get; set; }
    }

    public partial class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo;
            Cache = cache;
            Bounds = bounds;
        }

        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
    }

    /// <summary>Draws an editor's value as text inside its bounds.</summary>
    public partial class BaseEditPainter
    {
        /// <summary>
        /// Draws only the display text, with no background, border or buttons, and TextEditPainter
        /// and ButtonEditPainter add nothing to it, so button editors show no buttons in this stub;
        /// DevExpress painters also draw the editor's background, border and buttons.
        /// </summary>
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            var vi = info.ViewInfo;
            vi.PaintAppearance.DrawString(info.Graphics, vi.DisplayText ?? "", vi.GetTextBounds());
        }
    }

    public partial class TextEditPainter : BaseEditPainter { }

    public partial class ButtonEditPainter : TextEditPainter { }

    /// <summary>Draws a check box (or radio button) with the state of the view info's edit value, and its caption.</summary>
    public partial class CheckEditPainter : BaseEditPainter
    {
        public override void Draw(ControlGraphicsInfoArgs info)
        {
            var vi = info.ViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
            if (vi == null) { base.Draw(info); return; }
            Rectangle glyph = vi.CheckBounds;
            var item = (RepositoryItemCheckEdit)vi.Item;
            CheckState state = vi.CheckState;
            Image image = state == CheckState.Checked ? item.ImageOptions.ImageChecked : state == CheckState.Unchecked ? item.ImageOptions.ImageUnchecked : item.ImageOptions.ImageGrayed;
            if (image == null && item.Images != null)
            {
                int index = state == CheckState.Checked ? item.ImageIndexChecked : state == CheckState.Unchecked ? item.ImageIndexUnchecked : item.ImageIndexGrayed;
                image = ImageCollection.GetImageListImage(item.Images, index);
            }
            // Images that are not set fall back to the plain system check box and radio drawings
            // of ControlPaint, while DevExpress draws the check glyphs from the current skin.
            if (image != null) info.Graphics.DrawImage(image, glyph);
            else if (item.CheckStyle == CheckStyles.Radio)
                ControlPaint.DrawRadioButton(info.Graphics, glyph, state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
            else
                ControlPaint.DrawCheckBox(info.Graphics, glyph, state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal);
            if (!string.IsNullOrEmpty(item.Caption)) vi.PaintAppearance.DrawString(info.Graphics, item.Caption, vi.GetTextBounds());
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Where the parts of an editor go within its bounds, and the appearance it is painted with.</summary>
    public partial class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
            PaintAppearance = new AppearanceObject(item.Appearance);
        }

        public RepositoryItem Item { get; private set; }
        public BaseEdit OwnerEdit { get { return Item.OwnerEdit; } }
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public Rectangle ClientRect { get; protected set; }

        /// <summary>The area where the value is drawn (the client area less the editor's buttons).</summary>
        public virtual Rectangle ContentRect { get { if (!IsReady) CalcViewInfo(null); return ClientRect; } }

        public AppearanceObject PaintAppearance { get; protected set; }
        public string DisplayText { get; set; }
        public bool IsReady { get; protected set; }

        public virtual void CalcViewInfo(Graphics g)
        {
            // The client area is always the bounds less a fixed 2 pixels on each side, and the
            // Graphics argument is ignored; DevExpress sizes the border from the editor's border
            // style and painter instead.
            ClientRect = Rectangle.Inflate(Bounds, -2, -2);
            DisplayText = Item.GetDisplayText(EditValue);
            IsReady = true;
        }

        public virtual Rectangle GetTextBounds()
        {
            if (!IsReady) CalcViewInfo(null);
            return ClientRect;
        }
    }

    public partial class ButtonEditViewInfo : BaseEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item)
        {
            RightButtons = new List<EditorButtonObjectInfoArgs>();
            LeftButtons = new List<EditorButtonObjectInfoArgs>();
        }

        public List<EditorButtonObjectInfoArgs> RightButtons { get; private set; }
        public List<EditorButtonObjectInfoArgs> LeftButtons { get; private set; }

        public new RepositoryItemButtonEdit Item { get { return (RepositoryItemButtonEdit)base.Item; } }

        protected virtual EditorButtonObjectInfoArgs CreateButtonInfo(EditorButton button, int index)
        {
            return new EditorButtonObjectInfoArgs(button, PaintAppearance);
        }

        public override void CalcViewInfo(Graphics g)
        {
            RightButtons.Clear();
            LeftButtons.Clear();
            var item = base.Item as RepositoryItemButtonEdit;
            if (item != null)
            {
                for (int i = 0; i < item.Buttons.Count; i++)
                {
                    EditorButton button = item.Buttons[i];
                    if (!button.Visible) continue;
                    EditorButtonObjectInfoArgs info = CreateButtonInfo(button, i);
                    (button.IsLeft ? LeftButtons : RightButtons).Add(info);
                }
            }
            base.CalcViewInfo(g);
            int height = Math.Max(0, Bounds.Height - 4);
            Rectangle client = ClientRect;
            int right = client.Right;
            foreach (EditorButtonObjectInfoArgs b in RightButtons)
            {
                int w = b.Button.Width > 0 ? b.Button.Width : Math.Max(height, 16);
                right -= w;
                b.Bounds = new Rectangle(right, client.Y, w, client.Height);
            }
            int left = client.X;
            foreach (EditorButtonObjectInfoArgs b in LeftButtons)
            {
                int w = b.Button.Width > 0 ? b.Button.Width : Math.Max(height, 16);
                b.Bounds = new Rectangle(left, client.Y, w, client.Height);
                left += w;
            }
            ClientRect = new Rectangle(left, client.Y, Math.Max(0, right - left), client.Height);
        }
    }

    public partial class ComboBoxViewInfo : ButtonEditViewInfo
    {
        public ComboBoxViewInfo(RepositoryItem item) : base(item) { }
    }

    public partial class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item) : base(item) { }

        public Rectangle CheckBounds { get; private set; }
        public CheckState CheckState { get { return ((RepositoryItemCheckEdit)Item).GetStateByValue(EditValue); } }

        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            var item = (RepositoryItemCheckEdit)Item;
            int size = Math.Min(14, Math.Max(0, Bounds.Height - 2));
            int y = Bounds.Y + (Bounds.Height - size) / 2;
            int x;
            bool hasCaption = !string.IsNullOrEmpty(item.Caption);
            switch (item.GlyphAlignment)
            {
                case HorzAlignment.Center: x = hasCaption ? Bounds.X + 2 : Bounds.X + (Bounds.Width - size) / 2; break;
                case HorzAlignment.Far: x = Bounds.Right - size - 2; break;
                default: x = Bounds.X + 2; break;
            }
            CheckBounds = new Rectangle(x, y, size, size);
            ClientRect = item.GlyphAlignment == HorzAlignment.Far
                ? new Rectangle(Bounds.X + 2, Bounds.Y, Math.Max(0, x - Bounds.X - 4), Bounds.Height)
                : new Rectangle(x + size + 4, Bounds.Y, Math.Max(0, Bounds.Right - x - size - 4), Bounds.Height);
        }
    }
}
