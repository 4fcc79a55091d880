// Stand-in for DevExpress.XtraEditors.Controls (not the real library): editor buttons, item classes, enumerations and event arguments of the editors, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public enum FormShowMode { Default, AfterInitialization }

    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public enum DropDownArrowStyle { Default, Show, Hide, SplitButton }

    public enum FindMode { Default, Always, FindClick }

    public enum FilterPanelMode { Default, Contains, WholeWord }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    public enum LineLocation { Default, Top, Center, Bottom, Left, Right }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public enum BestFitMode { Default, Full, Fast }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum SearchMode { Default, OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Plus, Minus, Undo, Redo, Delete, OK, Search, Clear, Separator, DropDown }

    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16 }

    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }

    public enum StyleIndeterminate { Grayed, Checked, Unchecked, Inactive, InactiveChecked }

    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }

    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public enum BlobCloseButtonStyle { Default, Caption, Glyph, None }

    public enum ResizeMode { Default, FrameResize, LiveResize }

    /// <summary>A button of a ButtonEdit: its kind, caption, image and state.</summary>
    public partial class EditorButton
    {
        private string caption = "";
        private bool enabled = true, visible = true;

        public event EventHandler Changed;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Width = -1;
            ImageOptions = new EditorButtonImageOptions();
            Appearance = new AppearanceObject();
            AppearanceHovered = new AppearanceObject();
            AppearancePressed = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            Shortcut = new KeyShortcut(Keys.None);
        }

        public EditorButton(ButtonPredefines kind, string caption) : this(kind)
        {
            this.caption = caption ?? "";
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind, caption)
        {
            Width = width; this.enabled = enabled; this.visible = visible; IsLeft = isLeft;
            ImageOptions.Location = imageLocation; ImageOptions.Image = image;
            Shortcut = shortcut ?? new KeyShortcut(Keys.None);
            if (appearance != null) Appearance.Assign(appearance);
            ToolTip = toolTip; Tag = tag; SuperTip = superTip;
            EnableImageTransparency = enableImageTransparency;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered,
            AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip,
            ToolTipAnchor toolTipAnchor) : this(kind, caption)
        {
            Width = width; this.enabled = enabled; this.visible = visible; IsLeft = isLeft;
            if (imageOptions != null) ImageOptions = imageOptions;
            Shortcut = shortcut ?? new KeyShortcut(Keys.None);
            if (appearance != null) Appearance.Assign(appearance);
            if (appearanceHovered != null) AppearanceHovered.Assign(appearanceHovered);
            if (appearancePressed != null) AppearancePressed.Assign(appearancePressed);
            if (appearanceDisabled != null) AppearanceDisabled.Assign(appearanceDisabled);
            ToolTip = toolTip; Tag = tag; SuperTip = superTip; ToolTipAnchor = toolTipAnchor;
        }

        /// <summary>
        /// Setting Kind, Width, IsLeft or ImageLocation raises no Changed event in this stub,
        /// whereas in DevExpress changing a button's properties notifies its editor so the button
        /// is redrawn.
        /// </summary>
        public ButtonPredefines Kind { get; set; }
        public virtual string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
        public int Width { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipAnchor ToolTipAnchor { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public bool EnableImageTransparency { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; }
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; OnChanged(); } }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceHovered { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public EditorButtonCollection Collection { get; internal set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }

        /// <summary>The text a plain button shows for this kind.</summary>
        public string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(caption) || Image != null) return caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BE";
                case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B4";
                case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "\u25C2";
                case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return "\u25B8";
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "\u00D7";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Search: return "\u2315";
                case ButtonPredefines.Undo: return "\u21B6";
                case ButtonPredefines.Redo: return "\u21B7";
                default: return "";
            }
        }

        /// <summary>
        /// This stub does not copy the hovered, pressed and disabled appearances, ToolTipAnchor,
        /// EnableImageTransparency or IsDefaultButton, while the DevExpress Assign copies the whole
        /// button.
        /// </summary>
        public void Assign(EditorButton source)
        {
            if (source == null) return;
            Kind = source.Kind; caption = source.caption; Width = source.Width; enabled = source.enabled; visible = source.visible;
            IsLeft = source.IsLeft; Tag = source.Tag; ToolTip = source.ToolTip; SuperTip = source.SuperTip; Shortcut = source.Shortcut;
            ImageOptions.Assign(source.ImageOptions);
            Appearance.Assign(source.Appearance);
            OnChanged();
        }

        public override string ToString() { return caption.Length > 0 ? caption : Kind.ToString(); }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public partial class EditorButtonImageOptions : ImageCollectionImageOptions
    {
        public ImageLocation Location { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
    }

    public partial class EditorButtonCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

        public int Add(EditorButton button) { return List.Add(button); }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons) List.Add(button);
        }

        public void Insert(int index, EditorButton button) { List.Insert(index, button); }
        public void Remove(EditorButton button) { List.Remove(button); }
        public bool Contains(EditorButton button) { return List.Contains(button); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }

        public int VisibleCount
        {
            get { int n = 0; foreach (EditorButton b in List) if (b.Visible) n++; return n; }
        }

        public void Assign(EditorButtonCollection source)
        {
            Clear();
            if (source == null) return;
            foreach (EditorButton b in source)
            {
                var copy = new EditorButton(b.Kind);
                copy.Assign(b);
                Add(copy);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Collection = this;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((EditorButton)value).Collection = null;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        }

        protected override void OnClearComplete()
        {
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }

    public partial class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public partial class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : this(oldValue, newValue) { Cancel = cancel; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public partial class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public partial class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode) { Value = value; AcceptValue = acceptValue; CloseMode = closeMode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public partial class QueryResultValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    public partial class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    public partial class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public partial class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public partial class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public partial class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public partial class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public partial class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; private set; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; private set; }
    }

    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

    public partial class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, ExceptionEventArgs e);

    /// <summary>An item of an ImageComboBoxEdit: the text shown, the value it stands for and an image index.</summary>
    public partial class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this("", null, -1) { }
        public ImageComboBoxItem(object value) : this(value == null ? "" : value.ToString(), value, -1) { }
        public ImageComboBoxItem(object value, int imageIndex) : this(value == null ? "" : value.ToString(), value, imageIndex) { }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, description, imageIndex) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }

        public override string ToString() { return Description ?? (Value == null ? "" : Value.ToString()); }
    }

    /// <summary>The items of a combo box; a list that tells its owner when it changes.</summary>
    public partial class ComboBoxItemCollection : CollectionBase
    {
        private int updateCount;

        public event CollectionChangeEventHandler CollectionChanged;

        public object this[int index] { get { return List[index]; } set { List[index] = value; } }

        public virtual int Add(object item) { return List.Add(item); }

        public virtual void AddRange(object[] items)
        {
            BeginUpdate();
            try { foreach (object item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            try { foreach (object item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0) RaiseChanged(CollectionChangeAction.Refresh, null);
        }

        public void Assign(ComboBoxItemCollection source)
        {
            BeginUpdate();
            try { Clear(); if (source != null) foreach (object item in source) List.Add(item); }
            finally { EndUpdate(); }
        }

        protected override void OnInsertComplete(int index, object value) { RaiseChanged(CollectionChangeAction.Add, value); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(CollectionChangeAction.Remove, value); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { RaiseChanged(CollectionChangeAction.Refresh, newValue); }
        protected override void OnClearComplete() { RaiseChanged(CollectionChangeAction.Refresh, null); }

        protected void RaiseChanged(CollectionChangeAction action, object element)
        {
            if (updateCount > 0) return;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, element));
        }
    }

    public partial class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } set { List[index] = value; } }

        public int Add(ImageComboBoxItem item) { return List.Add(item); }

        public void AddRange(ImageComboBoxItem[] items)
        {
            BeginUpdate();
            try { foreach (ImageComboBoxItem item in items) List.Add(item); }
            finally { EndUpdate(); }
        }

        public void AddEnum(Type enumType)
        {
            BeginUpdate();
            try { foreach (object value in Enum.GetValues(enumType)) List.Add(new ImageComboBoxItem(value.ToString(), value, -1)); }
            finally { EndUpdate(); }
        }

        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in List)
                if (Equals(item.Value, value)) return item;
            return null;
        }

        protected override void OnValidate(object value)
        {
            if (!(value is ImageComboBoxItem)) throw new ArgumentException("An ImageComboBoxItem is expected.");
        }
    }

    /// <summary>An item of a RadioGroup.</summary>
    public partial class RadioGroupItem
    {
        public RadioGroupItem() : this(null, "") { }
        public RadioGroupItem(object value, string description) : this(value, description, true, null) { }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description, enabled, null) { }

        public RadioGroupItem(object value, string description, bool enabled, object tag)
        {
            Value = value;
            Description = description;
            Enabled = enabled;
            Tag = tag;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public override string ToString() { return Description ?? ""; }
    }

    public partial class RadioGroupItemCollection : CollectionBase
    {
        public event CollectionChangeEventHandler CollectionChanged;

        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }

        public int Add(RadioGroupItem item) { return List.Add(item); }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items) List.Add(item);
        }

        public void Insert(int index, RadioGroupItem item) { List.Insert(index, item); }
        public void Remove(RadioGroupItem item) { List.Remove(item); }
        public bool Contains(RadioGroupItem item) { return List.Contains(item); }
        public int IndexOf(RadioGroupItem item) { return List.IndexOf(item); }

        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < List.Count; i++)
                if (Equals(((RadioGroupItem)List[i]).Value, value)) return i;
            return -1;
        }

        public RadioGroupItem GetItemByValue(object value)
        {
            int i = GetItemIndexByValue(value);
            return i >= 0 ? this[i] : null;
        }

        protected override void OnInsertComplete(int index, object value) { Raise(CollectionChangeAction.Add, value); }
        protected override void OnRemoveComplete(int index, object value) { Raise(CollectionChangeAction.Remove, value); }
        protected override void OnClearComplete() { Raise(CollectionChangeAction.Refresh, null); }

        private void Raise(CollectionChangeAction action, object element)
        {
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(action, element));
        }
    }

    /// <summary>An item of a CheckedListBoxControl.</summary>
    public partial class CheckedListBoxItem
    {
        public CheckedListBoxItem() : this(null, null, CheckState.Unchecked, true) { }
        public CheckedListBoxItem(object value) : this(value, null, CheckState.Unchecked, true) { }
        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked, true) { }
        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked, true) { }
        public CheckedListBoxItem(object value, CheckState checkState) : this(value, null, checkState, true) { }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description, checkState, true) { }

        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = enabled;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Description)) return Description;
            return Value == null ? "" : Value.ToString();
        }
    }

    /// <summary>A column of the drop-down list of a LookUpEdit.</summary>
    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this("", "") { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, caption, 0) { }

        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = true;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public HorzAlignment Alignment { get; set; }
    }

    public partial class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo c in List)
                    if (c.FieldName == fieldName) return c;
                return null;
            }
        }

        public int Add(LookUpColumnInfo column) { return List.Add(column); }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo c in columns) List.Add(c);
        }

        public int VisibleCount
        {
            get { int n = 0; foreach (LookUpColumnInfo c in List) if (c.Visible) n++; return n; }
        }
    }
}
