// Stand-in for DevExpress.XtraEditors (not the real library): BaseEdit, TextEdit, ButtonEdit, MemoEdit and SpinEdit, WinForms controls holding an EditValue, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>Base of the editors: a control with an EditValue and a repository item (Properties) that carries its settings and events.</summary>
    [DefaultEvent("EditValueChanged")]
    public partial class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private object editValue;
        private object oldEditValue;
        private bool isModified;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            properties.Appearance.Changed += (s, e) => ApplyAppearance();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }

        public virtual string EditorTypeName { get { return properties.EditorTypeName; } }

        public event EventHandler EditValueChanged { add { properties.EditValueChanged += value; } remove { properties.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { properties.EditValueChanging += value; } remove { properties.EditValueChanging -= value; } }
        public event EventHandler Modified { add { properties.Modified += value; } remove { properties.Modified -= value; } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { properties.CustomDisplayText += value; } remove { properties.CustomDisplayText -= value; } }
        public event ConvertEditValueEventHandler FormatEditValue { add { properties.FormatEditValue += value; } remove { properties.FormatEditValue -= value; } }
        public event ConvertEditValueEventHandler ParseEditValue { add { properties.ParseEditValue += value; } remove { properties.ParseEditValue -= value; } }
        public event InvalidValueExceptionEventHandler InvalidValue;

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false); }
        }

        public object OldEditValue { get { return oldEditValue; } }
        public bool IsModified { get { return isModified; } set { isModified = value; } }
        public bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; } }
        /// <summary>
        /// Apart from EnterMoveNextControl, the properties from here through AllowHtmlTextInToolTip
        /// are only stored and never read. A tooltip, style controller or menu manager set on the
        /// editor therefore has no effect, unlike DevExpress.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool EnterMoveNextControl { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public bool InplaceType { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        /// <summary>
        /// ErrorIconAlignment and ErrorIcon are never read. OnPaint marks a non-empty ErrorText
        /// with a red 8-pixel dot at the right edge and shows no hover text, unlike DevExpress,
        /// which shows the error icon with ErrorText as its tooltip.
        /// </summary>
        public ErrorIconAlignment ErrorIconAlignment { get; set; }
        public Image ErrorIcon { get; set; }

        private string errorText = "";
        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value ?? ""; Invalidate(); }
        }

        public virtual bool IsEditorActive { get { return ContainsFocus; } }

        public override string Text
        {
            get { return GetDisplayText(); }
            set { SetEditValueFromText(value); }
        }

        /// <summary>The text shown for the current value.</summary>
        protected virtual string GetDisplayText()
        {
            return properties.GetDisplayText(properties.RaiseFormatEditValue(editValue));
        }

        protected virtual void SetEditValueFromText(string text)
        {
            EditValue = text;
        }

        /// <summary>Sets the value, asking EditValueChanging first (which may cancel) and raising EditValueChanged after.</summary>
        protected internal bool SetEditValue(object value, bool byUser)
        {
            if (Equals(value, editValue)) return true;
            var changing = new ChangingEventArgs(editValue, value);
            properties.RaiseEditValueChanging(changing);
            if (changing.Cancel) { OnEditValueChangingCanceled(); return false; }
            oldEditValue = editValue;
            editValue = changing.NewValue;
            if (byUser)
            {
                isModified = true;
                properties.RaiseModified(EventArgs.Empty);
            }
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChangingCanceled() { UpdateDisplay(); }

        protected virtual void OnEditValueChanged()
        {
            UpdateDisplay();
            properties.RaiseEditValueChanged(EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows the current value in the editor's parts.</summary>
        protected virtual void UpdateDisplay() { Invalidate(); }

        protected virtual void OnPropertiesChanged()
        {
            ApplyAppearance();
            UpdateDisplay();
        }

        internal void SetProperties(RepositoryItem source)
        {
            properties.Assign(source);
            OnPropertiesChanged();
        }

        protected virtual void ApplyAppearance()
        {
            properties.Appearance.ApplyTo(this);
        }

        public BaseEditViewInfo GetViewInfo()
        {
            BaseEditViewInfo vi = properties.CreateViewInfo();
            vi.EditValue = editValue;
            vi.Bounds = ClientRectangle;
            using (Graphics g = CreateGraphics()) vi.CalcViewInfo(g);
            return vi;
        }

        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            properties.RaiseValidating(e);
            return !e.Cancel;
        }

        public virtual void Reset() { EditValue = null; }

        public virtual void SelectAll() { }

        /// <summary>
        /// The message argument is ignored and only OnKeyDown runs, so no KeyPress or KeyUp
        /// follows, unlike DevExpress, which processes the message.
        /// </summary>
        public virtual void SendKey(object message, KeyEventArgs e) { OnKeyDown(e); }

        protected void RaiseInvalidValue(ExceptionEventArgs e) { InvalidValue?.Invoke(this, e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBorder(e.Graphics);
            if (errorText.Length > 0)
            {
                Rectangle r = new Rectangle(Width - 12, (Height - 8) / 2, 8, 8);
                e.Graphics.FillEllipse(Brushes.Red, r);
            }
        }

        protected virtual void DrawBorder(Graphics g)
        {
            // There is no skin painting, and every border style other than NoBorder draws the same
            // one-pixel solid line, unlike DevExpress, where each style has its own look.
            if (properties.BorderStyle == BorderStyles.NoBorder) return;
            ControlPaint.DrawBorder(g, ClientRectangle, properties.Appearance.Options.UseBorderColor ? properties.Appearance.BorderColor : SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>Hooks a part of the editor so its input reaches the editor's (and the repository item's) events.</summary>
        protected void ForwardEvents(Control part)
        {
            part.KeyDown += (s, e) => { OnKeyDown(e); };
            part.KeyUp += (s, e) => { OnKeyUp(e); };
            part.KeyPress += (s, e) => { OnKeyPress(e); };
            part.Click += (s, e) => { OnClick(e); };
            part.DoubleClick += (s, e) => { OnDoubleClick(e); };
            part.MouseDown += (s, e) => { OnMouseDown(Translate(part, e)); };
            part.MouseUp += (s, e) => { OnMouseUp(Translate(part, e)); };
            part.MouseMove += (s, e) => { OnMouseMove(Translate(part, e)); };
            part.MouseWheel += (s, e) => { OnMouseWheel(Translate(part, e)); };
            part.MouseEnter += (s, e) => { OnMouseEnter(e); };
            part.MouseLeave += (s, e) => { OnMouseLeave(e); };
        }

        private MouseEventArgs Translate(Control part, MouseEventArgs e)
        {
            Point p = PointToClient(part.PointToScreen(e.Location));
            return new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            properties.RaiseKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
            {
                Parent.SelectNextControl(this, !e.Shift, true, true, true);
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); properties.RaiseKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); properties.RaiseKeyPress(e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); properties.RaiseClick(e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties.RaiseDoubleClick(e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); properties.RaiseMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); properties.RaiseMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); properties.RaiseMouseMove(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); properties.RaiseMouseWheel(e); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); properties.RaiseMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); properties.RaiseMouseLeave(e); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); properties.RaiseEnter(e); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); properties.RaiseLeave(e); }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel) properties.RaiseValidating(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateDisplay();
        }
    }

    /// <summary>The text box inside a TextEdit.</summary>
    public partial class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox(TextEdit owner) { OwnerEdit = owner; BorderStyle = System.Windows.Forms.BorderStyle.None; }
        public TextEdit OwnerEdit { get; private set; }
        public object EditValue { get { return OwnerEdit.EditValue; } }
    }

    /// <summary>A one-line text editor: a TextBox inside the editor; the text typed becomes the EditValue.</summary>
    public partial class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox box;
        private bool updating;
        private string lastAcceptedText = "";

        public TextEdit()
        {
            box = new TextBoxMaskBox(this);
            box.TextChanged += OnBoxTextChanged;
            box.KeyPress += OnBoxKeyPress;
            box.Leave += (s, e) => CommitMask();
            ForwardEvents(box);
            Controls.Add(box);
            Size = new Size(100, 20);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public TextBoxMaskBox MaskBox { get { return box; } }

        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }
        public string SelectedText { get { return box.SelectedText; } set { box.SelectedText = value; } }
        public bool CanUndo { get { return box.CanUndo; } }
        public void Undo() { box.Undo(); }
        public void Copy() { box.Copy(); }
        public void Cut() { box.Cut(); }
        public void Paste() { box.Paste(); }
        public void DeselectAll() { box.DeselectAll(); }
        public void ScrollToCaret() { box.ScrollToCaret(); }
        public void Select(int start, int length) { box.Select(start, length); }
        public override void SelectAll() { box.SelectAll(); }

        public override bool IsEditorActive { get { return box.Focused; } }

        protected TextBox InnerTextBox { get { return box; } }

        /// <summary>Whether the user may type in the text box.</summary>
        protected virtual bool AllowTextInput { get { return true; } }

        protected override void UpdateDisplay()
        {
            updating = true;
            try
            {
                // Nothing refreshes the text when the box gains focus, so the EditFormat text
                // shows only after the value changes while focused; DevExpress switches to
                // EditFormat on entering.
                string text = box.Focused && AllowTextInput ? GetEditText() : GetDisplayText();
                if (box.Text != text) box.Text = text;
                lastAcceptedText = box.Text;
            }
            finally { updating = false; }
            base.UpdateDisplay();
        }

        /// <summary>The text shown while editing (EditFormat rather than DisplayFormat).</summary>
        protected virtual string GetEditText()
        {
            object value = EditValue;
            if (value == null || value is DBNull) return "";
            if (!Properties.EditFormat.IsEmpty) return Properties.EditFormat.GetDisplayText(value);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected override void OnPropertiesChanged()
        {
            RepositoryItemTextEdit p = Properties;
            box.ReadOnly = p.ReadOnly || !AllowTextInput;
            // A MaxLength of 0 or less gives the TextBox limit of 32767, so longer text is cut
            // off, unlike DevExpress, where 0 means no limit.
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.CharacterCasing = p.CharacterCasing;
            box.PasswordChar = p.PasswordChar;
            box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            HorzAlignment align = p.Appearance.TextOptions.HAlignment;
            box.TextAlign = align == HorzAlignment.Center ? HorizontalAlignment.Center : align == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            base.OnPropertiesChanged();
            LayoutParts();
        }

        protected override void ApplyAppearance()
        {
            base.ApplyAppearance();
            Properties.Appearance.ApplyTo(box);
        }

        private void OnBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return;
            string next = box.Text.Substring(0, box.SelectionStart) + e.KeyChar + box.Text.Substring(box.SelectionStart + box.SelectionLength);
            if (!Properties.Mask.IsAcceptable(next))
            {
                e.Handled = true;
                if (Properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
            }
        }

        private void OnBoxTextChanged(object sender, EventArgs e)
        {
            if (updating || !AllowTextInput) return;
            if (!Properties.Mask.IsAcceptable(box.Text))
            {
                updating = true;
                box.Text = lastAcceptedText;
                updating = false;
                return;
            }
            lastAcceptedText = box.Text;
            updating = true;
            try { ApplyTypedText(box.Text); }
            finally { updating = false; }
        }

        /// <summary>Turns what the user typed into the EditValue.</summary>
        protected virtual void ApplyTypedText(string text)
        {
            object value = Properties.RaiseParseEditValue(text);
            if (Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric && value is string)
            {
                decimal d;
                if (decimal.TryParse((string)value, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) value = d;
                else if (((string)value).Length == 0) value = null;
            }
            SetEditValue(value, true);
        }

        private void CommitMask()
        {
            if (!Properties.Mask.IsMatch(box.Text))
            {
                RaiseInvalidValue(new ExceptionEventArgs("Invalid value", null));
                return;
            }
            UpdateDisplay();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutParts();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            box.Font = Font;
            LayoutParts();
        }

        /// <summary>Places the text box (and, in subclasses, the buttons).</summary>
        protected virtual void LayoutParts()
        {
            Rectangle r = GetTextArea();
            int h = box.Multiline ? r.Height : Math.Min(r.Height, box.PreferredHeight);
            box.SetBounds(r.X, box.Multiline ? r.Y : r.Y + Math.Max(0, (r.Height - h) / 2), r.Width, h);
        }

        protected virtual Rectangle GetTextArea()
        {
            return Rectangle.Inflate(ClientRectangle, -3, -2);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
        }
    }

    /// <summary>A text editor with buttons (EditorButton) on its side; pressing one raises ButtonClick / ButtonPressed.</summary>
    public partial class ButtonEdit : TextEdit
    {
        private readonly System.Collections.Generic.List<Button> buttonControls = new System.Collections.Generic.List<Button>();
        private bool defaultButtonChecked;

        public ButtonEdit() { }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }

        /// <summary>
        /// Any style but Standard only makes the text box read-only, and HideTextEditor still shows
        /// the text, unlike DevExpress, which hides it.
        /// </summary>
        protected override bool AllowTextInput { get { return Properties.TextEditStyle == TextEditStyles.Standard; } }

        /// <summary>The kind of button an editor of this type has when none was given.</summary>
        protected virtual ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Ellipsis; } }

        /// <summary>Whether an editor of this type gets a button when none was given.</summary>
        protected virtual bool HasDefaultButton { get { return true; } }

        public void PerformClick(EditorButton button)
        {
            OnButtonPressed(button);
            OnButtonClick(button);
        }

        protected virtual void OnButtonPressed(EditorButton button)
        {
            Properties.RaiseButtonPressed(new ButtonPressedEventArgs(button));
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(new ButtonPressedEventArgs(button));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The default button is added only when the handle is created, so Properties.Buttons
            // stays empty until then, unlike DevExpress, where a new ButtonEdit already holds one
            // button.
            EnsureDefaultButton();
            base.OnHandleCreated(e);
            BuildButtons();
        }

        private void EnsureDefaultButton()
        {
            if (defaultButtonChecked) return;
            defaultButtonChecked = true;
            if (Properties.Buttons.Count == 0 && HasDefaultButton) Properties.Buttons.Add(new EditorButton(DefaultButtonKind));
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (IsHandleCreated) BuildButtons();
        }

        private void BuildButtons()
        {
            foreach (Button b in buttonControls) { Controls.Remove(b); b.Dispose(); }
            buttonControls.Clear();
            var vi = (ButtonEditViewInfo)Properties.CreateViewInfo();
            vi.Bounds = ClientRectangle;
            vi.CalcViewInfo(null);
            foreach (var info in vi.LeftButtons) AddButton(info, true);
            foreach (var info in vi.RightButtons) AddButton(info, false);
            LayoutParts();
        }

        private void AddButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs info, bool left)
        {
            EditorButton editorButton = info.Button;
            var b = new Button
            {
                Text = editorButton.GetDisplayText(),
                Image = editorButton.ImageOptions.GetImage(),
                Enabled = editorButton.Enabled && Enabled,
                Tag = editorButton,
                FlatStyle = FlatStyle.Flat,
                TabStop = false,
                Margin = Padding.Empty,
                Padding = Padding.Empty,
                Font = Font
            };
            b.FlatAppearance.BorderSize = 0;
            b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) OnButtonPressed(editorButton); };
            b.Click += (s, e) => OnButtonClick(editorButton);
            if (!string.IsNullOrEmpty(editorButton.ToolTip)) new ToolTip().SetToolTip(b, editorButton.ToolTip);
            buttonControls.Add(b);
            Controls.Add(b);
        }

        protected override void LayoutParts()
        {
            if (buttonControls == null) { base.LayoutParts(); return; }
            Rectangle r = Rectangle.Inflate(ClientRectangle, -1, -1);
            int right = r.Right, left = r.Left;
            foreach (Button b in buttonControls)
            {
                var eb = (EditorButton)b.Tag;
                int w = eb.Width > 0 ? eb.Width : Math.Max(r.Height, string.IsNullOrEmpty(eb.Caption) ? 16 : TextRenderer.MeasureText(eb.Caption, Font).Width + 8);
                if (eb.IsLeft) { b.SetBounds(left, r.Y, w, r.Height); left += w; }
                else { right -= w; b.SetBounds(right, r.Y, w, r.Height); }
            }
            buttonArea = new Rectangle(left, r.Y, Math.Max(0, right - left), r.Height);
            base.LayoutParts();
        }

        private Rectangle buttonArea = Rectangle.Empty;

        protected override Rectangle GetTextArea()
        {
            if (buttonArea.IsEmpty) return base.GetTextArea();
            return new Rectangle(buttonArea.X + 2, buttonArea.Y + 1, Math.Max(0, buttonArea.Width - 4), Math.Max(0, buttonArea.Height - 2));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            foreach (EditorButton b in Properties.Buttons)
                if (b.Shortcut != null && b.Shortcut.IsExist && b.Shortcut.Key == e.KeyData && b.Enabled) { PerformClick(b); e.Handled = true; return; }
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            InnerTextBox.Multiline = true;
            InnerTextBox.AcceptsReturn = true;
            InnerTextBox.WordWrap = true;
            InnerTextBox.ScrollBars = ScrollBars.Vertical;
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        public string[] Lines { get { return InnerTextBox.Lines; } set { InnerTextBox.Lines = value; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            InnerTextBox.WordWrap = Properties.WordWrap;
            InnerTextBox.ScrollBars = Properties.ScrollBars;
            InnerTextBox.AcceptsReturn = Properties.AcceptsReturn;
            InnerTextBox.AcceptsTab = Properties.AcceptsTab;
        }
    }

    /// <summary>A numeric editor with up/down buttons; the value is a decimal kept within MinValue..MaxValue.</summary>
    public partial class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            EditValue = 0m;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.SpinUp; } }

        public decimal Value
        {
            get { return ToDecimal(EditValue); }
            set { EditValue = Properties.CheckValue(value); }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value == null || value is DBNull ? value : Properties.CheckValue(ToDecimal(value)); }
        }

        internal static decimal ToDecimal(object value)
        {
            if (value == null || value is DBNull) return 0m;
            try { return Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return 0m; }
            catch (InvalidCastException) { return 0m; }
            catch (OverflowException) { return 0m; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (Properties.Buttons.Count == 0)
            {
                Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinUp));
                Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinDown));
            }
            else if (Properties.Buttons.Count == 1 && Properties.Buttons[0].Kind == ButtonPredefines.Combo)
            {
                Properties.Buttons[0].Kind = ButtonPredefines.SpinUp;
                Properties.Buttons.Add(new EditorButton(ButtonPredefines.SpinDown));
            }
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The value spins once per click of a spin button, with no repeat while the button is
        /// held, unlike DevExpress.
        /// </summary>
        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            if (Properties.ReadOnly) return;
            if (button.Kind == ButtonPredefines.SpinUp || button.Kind == ButtonPredefines.Up || button.Kind == ButtonPredefines.Plus) Spin(1);
            else if (button.Kind == ButtonPredefines.SpinDown || button.Kind == ButtonPredefines.Down || button.Kind == ButtonPredefines.Minus) Spin(-1);
        }

        private void Spin(int direction)
        {
            decimal next = Properties.CheckValue(Value + direction * Properties.Increment);
            SetEditValue(next, true);
        }

        /// <summary>
        /// Unlike TextEdit, this path skips ParseEditValue, which DevExpress raises for spin
        /// editors too. Text that is neither a number nor empty leaves EditValue unchanged while
        /// the box keeps showing that text.
        /// </summary>
        protected override void ApplyTypedText(string text)
        {
            decimal d;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) SetEditValue(Properties.CheckValue(d), true);
            else if (text.Length == 0) SetEditValue(0m, true);
        }

        /// <summary>
        /// Only the Up and Down keys spin the value. The mouse wheel is not handled, unlike
        /// DevExpress, where it spins the value.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up) { Spin(1); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Spin(-1); e.Handled = true; }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateDisplay();
        }
    }

    /// <summary>A text editor that shows its text as a link; clicking it raises OpenLink and, unless handled, opens the link.</summary>
    public partial class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            InnerTextBox.ForeColor = Color.Blue;
            InnerTextBox.Font = new Font(Font, FontStyle.Underline);
            InnerTextBox.Cursor = Cursors.Hand;
            InnerTextBox.Click += (s, e) => { if (Properties.SingleClick) ShowBrowser(); };
            InnerTextBox.DoubleClick += (s, e) => { if (!Properties.SingleClick) ShowBrowser(); };
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

        public event OpenLinkEventHandler OpenLink { add { Properties.OpenLink += value; } remove { Properties.OpenLink -= value; } }

        protected override bool HasDefaultButton { get { return false; } }

        public void ShowBrowser()
        {
            var args = new OpenLinkEventArgs(EditValue);
            Properties.RaiseOpenLink(args);
            if (args.Handled || args.EditValue == null) return;
            try { System.Diagnostics.Process.Start(Convert.ToString(args.EditValue)); }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is System.IO.FileNotFoundException) { }
        }
    }
}
