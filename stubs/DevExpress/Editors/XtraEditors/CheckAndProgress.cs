// Stand-in for DevExpress.XtraEditors (not the real library): CheckEdit, ToggleSwitch, RadioGroup, PictureEdit, TrackBarControl and the progress bars, editors drawn or built from WinForms parts, written from the calls this project makes.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box (or radio button with CheckStyle Radio); EditValue is ValueChecked / ValueUnchecked / ValueGrayed.</summary>
    public partial class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            EditValue = false;
            Size = new Size(75, 19);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged { add { Properties.CheckedChanged += value; } remove { Properties.CheckedChanged -= value; } }
        public event EventHandler CheckStateChanged { add { Properties.CheckStateChanged += value; } remove { Properties.CheckStateChanged -= value; } }

        public CheckState CheckState
        {
            get { return Properties.GetStateByValue(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(EventArgs.Empty);
            Properties.RaiseCheckStateChanged(EventArgs.Empty);
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls)
                {
                    var other = c as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
                }
        }

        public void Toggle()
        {
            if (Properties.ReadOnly) return;
            CheckState next;
            if (Properties.CheckStyle == CheckStyles.Radio || Properties.RadioGroupIndex >= 0) next = CheckState.Checked;
            else if (CheckState == CheckState.Checked) next = Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            else if (CheckState == CheckState.Indeterminate) next = CheckState.Unchecked;
            else next = CheckState.Checked;
            SetEditValue(Properties.GetValueByState(next), true);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left) { Focus(); Toggle(); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Space) { Toggle(); e.Handled = true; }
        }

        protected override void DrawBorder(Graphics g) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var vi = (DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo)Properties.CreateViewInfo();
            vi.EditValue = EditValue;
            vi.Bounds = ClientRectangle;
            vi.CalcViewInfo(e.Graphics);
            if (!Enabled) vi.PaintAppearance.ForeColor = SystemColors.GrayText;
            else if (vi.PaintAppearance.ForeColor.IsEmpty) vi.PaintAppearance.ForeColor = ForeColor;
            if (!vi.PaintAppearance.Options.UseFont) vi.PaintAppearance.Font = Font;
            vi.PaintAppearance.TextOptions.VAlignment = VertAlignment.Center;
            var info = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(vi, new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), ClientRectangle);
            Properties.CreatePainter().Draw(info);
            if (Focused) ControlPaint.DrawFocusRectangle(e.Graphics, vi.GetTextBounds());
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>An on/off switch; IsOn mirrors the check state.</summary>
    public partial class ToggleSwitch : CheckEdit
    {
        public event EventHandler Toggled;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemToggleSwitch(); }

        public new RepositoryItemToggleSwitch Properties { get { return (RepositoryItemToggleSwitch)base.Properties; } }

        public bool IsOn { get { return Checked; } set { Checked = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Toggled?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // This stub paints the switch itself as a fixed 34 by 16 flat track with a 12 pixel
            // square knob in system colors and never calls the base paint, unlike DevExpress
            // ToggleSwitch, which draws through its skin painter.
            var track = new Rectangle(2, (Height - 16) / 2, 34, 16);
            using (var brush = new SolidBrush(IsOn ? SystemColors.Highlight : SystemColors.ControlDark)) e.Graphics.FillRectangle(brush, track);
            var knob = new Rectangle(IsOn ? track.Right - 14 : track.X + 2, track.Y + 2, 12, 12);
            e.Graphics.FillRectangle(Brushes.White, knob);
            if (Properties.ShowText)
                TextRenderer.DrawText(e.Graphics, IsOn ? Properties.OnText : Properties.OffText, Font, new Rectangle(track.Right + 4, 0, Math.Max(0, Width - track.Right - 4), Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    /// <summary>A group of radio buttons built from Properties.Items; EditValue is the value of the checked item.</summary>
    public partial class RadioGroup : BaseEdit
    {
        private readonly System.Collections.Generic.List<RadioButton> buttons = new System.Collections.Generic.List<RadioButton>();
        private bool building;

        public RadioGroup() { Size = new Size(100, 96); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Rebuild();
        }

        private void Rebuild()
        {
            building = true;
            try
            {
                foreach (RadioButton b in buttons) { Controls.Remove(b); b.Dispose(); }
                buttons.Clear();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    RadioGroupItem item = Properties.Items[i];
                    int index = i;
                    // Each item becomes a real WinForms RadioButton child control here, unlike
                    // DevExpress RadioGroup, which draws its items itself rather than hosting
                    // child controls.
                    var b = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = false, Font = Font, BackColor = Color.Transparent };
                    b.CheckedChanged += (s, e) => { if (!building && b.Checked && !Properties.ReadOnly) SetEditValue(Properties.Items[index].Value, true); };
                    ForwardEvents(b);
                    buttons.Add(b);
                    Controls.Add(b);
                }
                LayoutButtons();
                UpdateDisplay();
            }
            finally { building = false; }
        }

        protected override void UpdateDisplay()
        {
            bool old = building;
            building = true;
            int selected = SelectedIndex;
            for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == selected;
            building = old;
            base.UpdateDisplay();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            if (buttons.Count == 0) return;
            int columns = Properties.Columns > 0 ? Properties.Columns : 1;
            int rows = (buttons.Count + columns - 1) / columns;
            int w = Math.Max(1, (Width - 4) / columns), h = Math.Max(1, (Height - 4) / Math.Max(1, rows));
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].SetBounds(2 + (i % columns) * w, 2 + (i / columns) * h, w, h);
        }
    }

    /// <summary>Shows an image (EditValue is an Image or its bytes) sized by Properties.SizeMode.</summary>
    public partial class PictureEdit : BaseEdit
    {
        public PictureEdit() { Size = new Size(100, 96); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get
            {
                var image = EditValue as Image;
                if (image != null) return image;
                var bytes = EditValue as byte[];
                if (bytes != null && bytes.Length > 0)
                {
                    try { return Image.FromStream(new MemoryStream(bytes)); }
                    catch (ArgumentException) { return null; }
                }
                return null;
            }
            set { EditValue = value; }
        }

        public void LoadImage() { using (var d = new OpenFileDialog { Filter = "Images|*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.ico|All files|*.*" }) if (d.ShowDialog(FindForm()) == DialogResult.OK) SetEditValue(Image.FromStream(new MemoryStream(File.ReadAllBytes(d.FileName))), true); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = Image;
            if (image == null) return;
            e.Graphics.InterpolationMode = Properties.PictureInterpolationMode == System.Drawing.Drawing2D.InterpolationMode.Invalid ? System.Drawing.Drawing2D.InterpolationMode.Default : Properties.PictureInterpolationMode;
            Rectangle area = Rectangle.Inflate(ClientRectangle, -1, -1);
            Rectangle target;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: target = area; break;
                case PictureSizeMode.StretchHorizontal: target = new Rectangle(area.X, area.Y + (area.Height - image.Height) / 2, area.Width, image.Height); break;
                case PictureSizeMode.StretchVertical: target = new Rectangle(area.X + (area.Width - image.Width) / 2, area.Y, image.Width, area.Height); break;
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze:
                    double scale = Math.Min((double)area.Width / image.Width, (double)area.Height / image.Height);
                    if (Properties.SizeMode == PictureSizeMode.Squeeze) scale = Math.Min(1.0, scale);
                    int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                    target = new Rectangle(area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
                    break;
                default:
                    target = new Rectangle(area.X + (area.Width - image.Width) / 2, area.Y + (area.Height - image.Height) / 2, image.Width, image.Height);
                    break;
            }
            e.Graphics.DrawImage(image, target);
        }
    }

    /// <summary>A progress bar drawn by the control; EditValue is the position, ShowTitle draws the percentage or position on it.</summary>
    public partial class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl()
        {
            EditValue = 0;
            Size = new Size(100, 18);
            BackColor = SystemColors.Control;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }

        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        public int Position
        {
            get { return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt32(EditValue); }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value == null || value is DBNull) { base.EditValue = value; return; }
                int v = Convert.ToInt32(value);
                base.EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, v));
            }
        }

        public void PerformStep() { Position = Position + Properties.Step; }
        public void Increment(int value) { Position = Position + value; }
        public void Decrement(int value) { Position = Position - value; }
        public void ResetProgress() { Position = Properties.Minimum; }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (IsHandleCreated) Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RepositoryItemProgressBar p = Properties;
            int range = Math.Max(1, p.Maximum - p.Minimum);
            double fraction = Math.Max(0, Math.Min(1, (double)(Position - p.Minimum) / range));
            Rectangle area = Rectangle.Inflate(ClientRectangle, -2, -2);
            Rectangle bar = p.ProgressKind == ProgressKind.Vertical
                ? new Rectangle(area.X, area.Bottom - (int)(area.Height * fraction), area.Width, (int)(area.Height * fraction))
                : new Rectangle(area.X, area.Y, (int)(area.Width * fraction), area.Height);
            Color start = p.StartColor.IsEmpty ? SystemColors.Highlight : p.StartColor;
            // The bar is filled as one flat rectangle in the start color (or the Highlight system
            // color when none is set), unlike DevExpress ProgressBarControl, which paints the bar
            // through its look-and-feel or skin.
            using (var brush = new SolidBrush(start)) e.Graphics.FillRectangle(brush, bar);
            if (!p.ShowTitle) return;
            string title = p.PercentView ? string.Format("{0}%", (int)Math.Round(fraction * 100)) : p.DisplayFormat.GetDisplayText(Position);
            Font font = p.Appearance.GetFont() ?? Font;
            Color color = p.Appearance.Options.UseForeColor ? p.Appearance.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, title, font, area, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A progress bar with a block that keeps moving, for work of unknown length.</summary>
    public partial class MarqueeProgressBarControl : BaseEdit
    {
        private readonly Timer timer = new Timer();
        private int offset;

        public MarqueeProgressBarControl()
        {
            Size = new Size(100, 18);
            BackColor = SystemColors.Control;
            timer.Tick += (s, e) => { offset = (offset + 4) % Math.Max(1, Width + Properties.MarqueeWidth); Invalidate(); };
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMarqueeProgressBar(); }

        public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateTimer();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            UpdateTimer();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            timer.Interval = Math.Max(10, Properties.MarqueeAnimationSpeed);
            timer.Enabled = IsHandleCreated && Visible && !Properties.Stopped;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = Rectangle.Inflate(ClientRectangle, -2, -2);
            var block = new Rectangle(area.X + offset - Properties.MarqueeWidth, area.Y, Properties.MarqueeWidth, area.Height);
            block.Intersect(area);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, block);
            if (Properties.ShowTitle) TextRenderer.DrawText(e.Graphics, Text ?? "", Font, area, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public override string Text { get { return base.EditValue as string ?? ""; } set { EditValue = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A track bar; EditValue is its integer value.</summary>
    public partial class TrackBarControl : BaseEdit
    {
        /// <summary>
        /// This stub wraps a WinForms TrackBar docked to fill the control, unlike DevExpress
        /// TrackBarControl, which paints its own track and thumb.
        /// </summary>
        private readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill };
        private bool updating;

        public TrackBarControl()
        {
            Controls.Add(bar);
            ForwardEvents(bar);
            bar.ValueChanged += (s, e) => { if (!updating) SetEditValue(bar.Value, true); };
            EditValue = 0;
            Size = new Size(104, 45);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTrackBar(); }

        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

        public event EventHandler ValueChanged { add { Properties.EditValueChanged += value; } remove { Properties.EditValueChanged -= value; } }

        public int Value
        {
            get { return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt32(EditValue); }
            set { EditValue = value; }
        }

        protected override void OnPropertiesChanged()
        {
            updating = true;
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.TickFrequency = Properties.TickFrequency;
            bar.SmallChange = Properties.SmallChange;
            bar.LargeChange = Properties.LargeChange;
            bar.Orientation = Properties.Orientation;
            bar.TickStyle = Properties.TickStyle;
            updating = false;
            base.OnPropertiesChanged();
        }

        protected override void UpdateDisplay()
        {
            updating = true;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
            updating = false;
            base.UpdateDisplay();
        }

        protected override void DrawBorder(Graphics g) { }
    }
}
