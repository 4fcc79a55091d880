// Stand-in for DevExpress.XtraEditors.Repository (not the real library): the repository items that hold an editor's settings and events, written from the calls this project makes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView { Default, Classic, Vista, TouchUI, ClassicNew }

    public enum EditValueChangedFiringMode { Default, Buffered }

    /// <summary>Settings and events of an editor; an editor (BaseEdit) raises its events through its repository item, so a grid column's item hears its in-place editors.</summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            LookAndFeel = new UserLookAndFeel(this);
            AutoHeight = true;
            Enabled = true;
            AllowFocused = true;
            BorderStyle = BorderStyles.Default;
            NullText = "";
        }

        public event EventHandler PropertiesChanged;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event EventHandler Modified;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event MouseEventHandler MouseWheel;
        public event CancelEventHandler Validating;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;

        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool AutoHeight { get; set; }
        /// <summary>Width a column holding this editor takes when best-fitted (0: from the content).</summary>
        public int BestFitWidth { get; set; }
        /// <summary>Milliseconds EditValueChanged waits in Buffered firing mode.</summary>
        public int EditValueChangedDelay { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Setting Enabled, AllowFocused, BorderStyle, NullText, AutoHeight and the other
        /// auto-properties raises no PropertiesChanged in this stub. Only ReadOnly and the few
        /// setters that call OnPropertiesChanged notify listeners. In DevExpress, changing an
        /// item's settings raises PropertiesChanged.
        /// </summary>
        public bool Enabled { get; set; }
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public string NullText { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        public BaseEdit OwnerEdit { get; internal set; }
        public bool IsLoading { get; private set; }
        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>Makes a new editor that uses a copy of these settings and raises its events through this item.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit editor = CreateEditorCore();
            editor.SetProperties(this);
            return editor;
        }

        protected virtual BaseEdit CreateEditorCore() { return new TextEdit(); }

        public virtual BaseEditViewInfo CreateViewInfo() { return new BaseEditViewInfo(this); }

        public virtual BaseEditPainter CreatePainter() { return new BaseEditPainter(); }

        /// <summary>The text this item shows for a value: CustomDisplayText, else DisplayFormat.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return RaiseCustomDisplayText(editValue, GetDisplayTextCore(editValue));
        }

        public string GetDisplayText(FormatInfo format, object editValue)
        {
            return RaiseCustomDisplayText(editValue, (format ?? DisplayFormat).GetDisplayText(editValue));
        }

        protected virtual string GetDisplayTextCore(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? "";
            return DisplayFormat.GetDisplayText(editValue);
        }

        /// <summary>
        /// This copies only the settings listed below. BestFitWidth, EditValueChangedDelay,
        /// AccessibleRole, AllowMouseWheel and PropertiesChanged subscribers keep the target's own
        /// values, so a Clone starts with defaults for them. In DevExpress, Assign copies all of
        /// the source item's settings.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            Name = item.Name; Tag = item.Tag; AutoHeight = item.AutoHeight; readOnly = item.readOnly; Enabled = item.Enabled;
            AllowFocused = item.AllowFocused; BorderStyle = item.BorderStyle; NullText = item.NullText;
            AccessibleName = item.AccessibleName; AccessibleDescription = item.AccessibleDescription; AllowHtmlDraw = item.AllowHtmlDraw;
            Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
            AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
            DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
            LookAndFeel.Assign(item.LookAndFeel);
            EditValueChanged = item.EditValueChanged; EditValueChanging = item.EditValueChanging;
            Click = item.Click; DoubleClick = item.DoubleClick; KeyDown = item.KeyDown; KeyUp = item.KeyUp; KeyPress = item.KeyPress;
            Enter = item.Enter; Leave = item.Leave; Modified = item.Modified; MouseDown = item.MouseDown; MouseUp = item.MouseUp;
            MouseMove = item.MouseMove; MouseEnter = item.MouseEnter; MouseLeave = item.MouseLeave; MouseWheel = item.MouseWheel;
            Validating = item.Validating; CustomDisplayText = item.CustomDisplayText;
            FormatEditValue = item.FormatEditValue; ParseEditValue = item.ParseEditValue;
        }

        public RepositoryItem Clone()
        {
            var copy = (RepositoryItem)Activator.CreateInstance(GetType());
            copy.Assign(this);
            return copy;
        }

        public void BeginInit() { IsLoading = true; OnBeginInit(); }
        protected virtual void OnBeginInit() { }
        public void EndInit() { IsLoading = false; OnPropertiesChanged(); }
        /// <summary>
        /// This is a single flag, not a counter. With nested BeginUpdate/EndUpdate pairs, or
        /// BeginInit inside BeginUpdate, the first EndUpdate or EndInit ends the lock and raises
        /// PropertiesChanged at once, and CancelUpdate clears the flag outright. DevExpress counts
        /// nested calls and notifies only when the outermost one ends.
        /// </summary>
        public void BeginUpdate() { IsLoading = true; }
        public void EndUpdate() { IsLoading = false; OnPropertiesChanged(); }
        public void CancelUpdate() { IsLoading = false; }

        protected internal virtual void OnPropertiesChanged()
        {
            if (!IsLoading) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal object Sender { get { return (object)OwnerEdit ?? this; } }

        protected internal void RaiseEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(Sender, e); }
        protected internal void RaiseEditValueChanging(ChangingEventArgs e) { EditValueChanging?.Invoke(Sender, e); }
        protected internal void RaiseClick(EventArgs e) { Click?.Invoke(Sender, e); }
        protected internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(Sender, e); }
        protected internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(Sender, e); }
        protected internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(Sender, e); }
        protected internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(Sender, e); }
        protected internal void RaiseEnter(EventArgs e) { Enter?.Invoke(Sender, e); }
        protected internal void RaiseLeave(EventArgs e) { Leave?.Invoke(Sender, e); }
        protected internal void RaiseModified(EventArgs e) { Modified?.Invoke(Sender, e); }
        protected internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(Sender, e); }
        protected internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(Sender, e); }
        protected internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(Sender, e); }
        protected internal void RaiseMouseEnter(EventArgs e) { MouseEnter?.Invoke(Sender, e); }
        protected internal void RaiseMouseLeave(EventArgs e) { MouseLeave?.Invoke(Sender, e); }
        protected internal void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(Sender, e); }
        protected internal void RaiseValidating(CancelEventArgs e) { Validating?.Invoke(Sender, e); }

        protected internal string RaiseCustomDisplayText(object value, string displayText)
        {
            if (CustomDisplayText == null) return displayText;
            var e = new CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText(Sender, e);
            return e.DisplayText;
        }

        protected internal object RaiseFormatEditValue(object value)
        {
            if (FormatEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            FormatEditValue(Sender, e);
            return e.Value;
        }

        protected internal object RaiseParseEditValue(object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue(Sender, e);
            return e.Handled ? e.Value : value;
        }
    }

    public partial class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem item in List)
                    if (item.Name == name) return item;
                return null;
            }
        }

        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }

        public RepositoryItem Add(string editorTypeName)
        {
            // The class is found by putting RepositoryItem in front of the name. Add("TextEdit")
            // gives a RepositoryItemTextEdit, but "ComboBoxEdit" or "ProgressBarControl" (the
            // EditorTypeName of RepositoryItemComboBox and RepositoryItemProgressBar) finds no
            // class and gives null. DevExpress looks the editor name up in its editor registry and
            // creates the matching item.
            Type type = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorTypeName);
            if (type == null) return null;
            var item = (RepositoryItem)Activator.CreateInstance(type);
            List.Add(item);
            return item;
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) Add(item);
        }

        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
    }

    /// <summary>Repository items shared by several controls.</summary>
    public partial class PersistentRepository : Component
    {
        public PersistentRepository() { Items = new RepositoryItemCollection(); }
        public PersistentRepository(IContainer container) : this() { container?.Add(this); }
        public RepositoryItemCollection Items { get; private set; }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private CharacterCasing characterCasing;
        private char passwordChar;
        private bool useSystemPasswordChar;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            ValidateOnEnterKey = false;
            NullValuePrompt = "";
            AllowNullInput = DefaultBoolean.Default;
        }

        public MaskProperties Mask { get; private set; }
        public MaskProperties MaskSettings { get { return Mask; } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return characterCasing; } set { characterCasing = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return useSystemPasswordChar; } set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; } = true;
        public Image ContextImage { get; set; }
        public ImageOptions ContextImageOptions { get; } = new ImageOptions();
        public HorzAlignment ContextImageAlignment { get; set; }
        public override string EditorTypeName { get { return "TextEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }

        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? "";
            if (DisplayFormat.IsEmpty && Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && Mask.EditMask.Length > 0)
            {
                var f = new FormatInfo { FormatType = FormatType.Numeric, FormatString = Mask.EditMask };
                return f.GetDisplayText(editValue);
            }
            return DisplayFormat.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTextEdit;
            if (source == null) return;
            // HideSelection, ShowNullValuePromptWhenFocused, ContextImage, ContextImageOptions and
            // ContextImageAlignment are not copied here. DevExpress copies them in Assign.
            Mask.Assign(source.Mask); maxLength = source.maxLength; characterCasing = source.characterCasing;
            passwordChar = source.passwordChar; useSystemPasswordChar = source.useSystemPasswordChar;
            NullValuePrompt = source.NullValuePrompt; NullValuePromptShowForEmptyValue = source.NullValuePromptShowForEmptyValue;
            AllowNullInput = source.AllowNullInput; ValidateOnEnterKey = source.ValidateOnEnterKey;
        }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit() { WordWrap = true; AcceptsReturn = true; ScrollBars = ScrollBars.Vertical; }

        public bool WordWrap { get; set; }
        public int LinesCount { get; set; }
        public ScrollBars ScrollBars { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
        public override string EditorTypeName { get { return "MemoEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMemoEdit;
            if (source == null) return;
            WordWrap = source.WordWrap; LinesCount = source.LinesCount; ScrollBars = source.ScrollBars;
            AcceptsReturn = source.AcceptsReturn; AcceptsTab = source.AcceptsTab;
        }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        private EditorButton defaultButton;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            // A plain button editor's item starts with one (ellipsis) button, as the callers'
            // Buttons[0] implies; the Designer's BeginInit drops it before adding its own buttons.
            Type t = GetType();
            while (t.Assembly != typeof(RepositoryItemButtonEdit).Assembly) t = t.BaseType;
            if (t == typeof(RepositoryItemButtonEdit)) Buttons.Add(defaultButton = new EditorButton());
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
            ButtonsStyle = BorderStyles.Default;
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }
        public override string EditorTypeName { get { return "ButtonEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }

        public override BaseEditViewInfo CreateViewInfo() { return new ButtonEditViewInfo(this); }

        protected internal void RaiseButtonClick(ButtonPressedEventArgs e) { ButtonClick?.Invoke(Sender, e); }
        protected internal void RaiseButtonPressed(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(Sender, e); }

        protected override void OnBeginInit()
        {
            if (defaultButton != null && Buttons.Count == 1 && Buttons[0] == defaultButton) Buttons.Clear();
            defaultButton = null;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            Buttons.Assign(source.Buttons); textEditStyle = source.textEditStyle; ButtonsStyle = source.ButtonsStyle;
            ButtonClick = source.ButtonClick; ButtonPressed = source.ButtonPressed;
        }
    }

    public partial class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// This class does not override Assign, so Clone copies none of LinkColor, SingleClick,
        /// Caption or OpenLink subscribers. In DevExpress, Assign copies them.
        /// </summary>
        public event OpenLinkEventHandler OpenLink;

        public Color LinkColor { get; set; } = Color.Blue;
        public bool SingleClick { get; set; }
        public string Caption { get; set; }
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new HyperLinkEdit(); }

        protected internal void RaiseOpenLink(OpenLinkEventArgs e) { OpenLink?.Invoke(Sender, e); }
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Increment = 1m; IsFloatValue = true; }

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; }
        public bool IsFloatValue { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public override string EditorTypeName { get { return "SpinEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new SpinEdit(); }

        /// <summary>The value held within MinValue..MaxValue (no limit when both are 0).</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = Math.Round(value);
            if (MinValue == 0 && MaxValue == 0) return value;
            if (value < MinValue) return MinValue;
            if (value > MaxValue) return MaxValue;
            return value;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            // EditValueChangedFiringMode is not copied, so a clone always starts in Default mode.
            // DevExpress copies it in Assign.
            MinValue = source.MinValue; MaxValue = source.MaxValue; Increment = source.Increment; IsFloatValue = source.IsFloatValue;
        }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            AppearanceDropDown = new AppearanceObject();
            PopupFormMinSize = Size.Empty;
            PopupFormSize = Size.Empty;
            ShowDropDown = Controls.ShowDropDown.SingleClick;
            CloseUpKey = new KeyShortcut(Keys.None);
        }

        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        public AppearanceObject AppearanceDropDown { get; private set; }
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public bool PopupSizeable { get; set; }
        public bool ShowPopupCloseButton { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;

        protected internal void RaisePopup(EventArgs e) { Popup?.Invoke(Sender, e); }

        protected internal bool RaiseQueryPopUp()
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(Sender, e);
            return !e.Cancel;
        }

        protected internal bool RaiseQueryCloseUp()
        {
            var e = new CancelEventArgs();
            QueryCloseUp?.Invoke(Sender, e);
            return !e.Cancel;
        }

        protected internal void RaiseCloseUp(CloseUpEventArgs e) { CloseUp?.Invoke(Sender, e); }
        protected internal void RaiseClosed(ClosedEventArgs e) { Closed?.Invoke(Sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPopupBase;
            if (source == null) return;
            // ShowDropDown, CloseUpKey, PopupBorderStyle and CloseOnOuterMouseClick are not copied
            // here. DevExpress copies them in Assign.
            AppearanceDropDown.Assign(source.AppearanceDropDown); PopupFormMinSize = source.PopupFormMinSize;
            PopupFormSize = source.PopupFormSize; PopupSizeable = source.PopupSizeable; ShowPopupCloseButton = source.ShowPopupCloseButton;
            Popup = source.Popup; QueryPopUp = source.QueryPopUp; QueryCloseUp = source.QueryCloseUp; CloseUp = source.CloseUp; Closed = source.Closed;
        }
    }

    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = CreateItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
            DropDownRows = 7;
            DropDownItemHeight = 0;
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event ListBoxDrawItemEventHandler DrawItem;

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        public int DropDownItemHeight { get; set; }
        public bool Sorted { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool CycleOnDblClick { get; set; } = true;
        public bool UseCtrlScroll { get; set; }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        protected virtual ComboBoxItemCollection CreateItemCollection() { return new ComboBoxItemCollection(); }

        protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }

        public override BaseEditViewInfo CreateViewInfo() { return new ComboBoxViewInfo(this); }

        internal bool HasDrawItem { get { return DrawItem != null; } }

        protected internal void RaiseSelectedIndexChanged(EventArgs e) { SelectedIndexChanged?.Invoke(Sender, e); }
        protected internal void RaiseSelectedValueChanged(EventArgs e) { SelectedValueChanged?.Invoke(Sender, e); }
        protected internal void RaiseDrawItem(ListBoxDrawItemEventArgs e) { DrawItem?.Invoke(Sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemComboBox;
            if (source == null) return;
            // DropDownItemHeight, ImmediatePopup, CycleOnDblClick, UseCtrlScroll and
            // HighlightedItemStyle are not copied here. DevExpress copies them in Assign.
            Items.Assign(source.Items); DropDownRows = source.DropDownRows; Sorted = source.Sorted;
            AutoComplete = source.AutoComplete; CaseSensitiveSearch = source.CaseSensitiveSearch;
            SelectedIndexChanged = source.SelectedIndexChanged; SelectedValueChanged = source.SelectedValueChanged; DrawItem = source.DrawItem;
        }
    }

    public enum HighlightStyle { Default, Standard, Skinned }

    public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }

        protected override ComboBoxItemCollection CreateItemCollection() { return new ImageComboBoxItemCollection(); }

        protected override BaseEdit CreateEditorCore() { return new ImageComboBoxEdit(); }

        protected override string GetDisplayTextCore(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayTextCore(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemImageComboBox;
            if (source == null) return;
            SmallImages = source.SmallImages; LargeImages = source.LargeImages; GlyphAlignment = source.GlyphAlignment;
        }
    }

    public partial class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            Items.BeginUpdate();
            // The list is filled once with every installed family, whatever ShowOnlyTrueTypeFonts
            // says, and RecentlyUsedItemCount has no effect in this stub. In DevExpress,
            // ShowOnlyTrueTypeFonts limits the list to TrueType fonts.
            foreach (FontFamily family in FontFamily.Families) Items.Add(family.Name);
            Items.EndUpdate();
        }

        public bool ShowOnlyTrueTypeFonts { get; set; }
        public int RecentlyUsedItemCount { get; set; }
        public override string EditorTypeName { get { return "FontEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new FontEdit(); }
    }

    public partial class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public event ProcessNewValueEventHandler ProcessNewValue;

        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public bool CaseSensitiveSearch { get; set; }

        protected internal bool RaiseProcessNewValue(ProcessNewValueEventArgs e)
        {
            ProcessNewValue?.Invoke(Sender, e);
            return e.Handled;
        }

        /// <summary>The rows of DataSource as a list.</summary>
        public IList GetRows()
        {
            object source = DataSource;
            var listSource = source as IListSource;
            if (listSource != null) return listSource.GetList();
            var list = source as IList;
            if (list != null) return list;
            var enumerable = source as IEnumerable;
            if (enumerable != null && !(source is string))
            {
                var result = new ArrayList();
                foreach (object o in enumerable) result.Add(o);
                return result;
            }
            return new ArrayList();
        }

        public static object GetMemberValue(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property != null ? property.GetValue(row) : null;
        }

        public object GetRowByKeyValue(object keyValue)
        {
            foreach (object row in GetRows())
                if (Equals(GetMemberValue(row, ValueMember), keyValue)) return row;
            return null;
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetRowByKeyValue(keyValue);
            return row == null ? null : GetMemberValue(row, DisplayMember);
        }

        public object GetKeyValueByDisplayValue(object displayValue)
        {
            foreach (object row in GetRows())
                if (Equals(Convert.ToString(GetMemberValue(row, DisplayMember)), Convert.ToString(displayValue))) return GetMemberValue(row, ValueMember);
            return null;
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? "";
            object display = GetDisplayValueByKeyValue(editValue);
            return display != null ? DisplayFormat.GetDisplayText(display) : (NullText ?? "");
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemLookUpEditBase;
            if (source == null) return;
            DataSource = source.DataSource; DisplayMember = source.DisplayMember; ValueMember = source.ValueMember;
            CaseSensitiveSearch = source.CaseSensitiveSearch; ProcessNewValue = source.ProcessNewValue;
        }
    }

    public partial class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); ShowHeader = true; ShowFooter = true; DropDownRows = 7; }

        public LookUpColumnInfoCollection Columns { get; private set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; }
        public SearchMode SearchMode { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public override string EditorTypeName { get { return "LookUpEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new LookUpEdit(); }

        public void PopulateColumns()
        {
            Columns.Clear();
            IList rows = GetRows();
            if (rows.Count == 0) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(rows[0])) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemLookUpEdit;
            if (source == null) return;
            ShowHeader = source.ShowHeader; ShowFooter = source.ShowFooter; DropDownRows = source.DropDownRows; SearchMode = source.SearchMode;
            // Columns are added without clearing the target first, so assigning onto an item that
            // already has columns leaves both sets. The same LookUpColumnInfo objects then sit in
            // both collections. ShowLines and BestFitMode are not copied. In DevExpress, Assign
            // replaces the target's columns with the source's and copies those settings.
            foreach (LookUpColumnInfo c in source.Columns) Columns.Add(c);
        }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public CalendarView CalendarView { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowToday { get; set; } = true;
        public bool ShowClear { get; set; } = true;
        public override string EditorTypeName { get { return "DateEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new DateEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemDateEdit;
            if (source == null) return;
            // ShowToday, ShowClear, VistaEditTime and CalendarTimeProperties are not copied here.
            // DevExpress copies them in Assign.
            CalendarView = source.CalendarView; VistaDisplayMode = source.VistaDisplayMode; MinValue = source.MinValue; MaxValue = source.MaxValue;
        }
    }

    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "T";
        }

        public override string EditorTypeName { get { return "TimeEdit"; } }
    }

    public partial class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public RepositoryItemColorEdit() { CustomColors = new Color[0]; AutomaticColor = Color.Black; ShowCustomColors = true; ShowSystemColors = true; ShowWebColors = true; }

        public bool StoreColorAsInteger { get; set; }
        public bool ShowCustomColors { get; set; }
        public bool ShowSystemColors { get; set; }
        public bool ShowWebColors { get; set; }
        public HorzAlignment ColorAlignment { get; set; }
        public Color[] CustomColors { get; set; }
        public Color AutomaticColor { get; set; }
        public override string EditorTypeName { get { return "ColorEdit"; } }

        public event EventHandler ColorChanged;

        internal void RaiseColorChanged(EventArgs e) { ColorChanged?.Invoke(Sender, e); }

        protected override BaseEdit CreateEditorCore() { return new ColorEdit(); }

        protected override string GetDisplayTextCore(object editValue)
        {
            Color c = ColorEdit.ToColor(editValue);
            if (c.IsEmpty) return NullText ?? "";
            return c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemColorEdit;
            if (source == null) return;
            // ShowSystemColors, ShowWebColors, ColorAlignment and AutomaticColor are not copied
            // here. DevExpress copies them in Assign.
            StoreColorAsInteger = source.StoreColorAsInteger; ShowCustomColors = source.ShowCustomColors; CustomColors = source.CustomColors;
            ColorChanged = source.ColorChanged;
        }
    }

    public partial class RepositoryItemColorPickEdit : RepositoryItemColorEdit
    {
        public Color AutomaticBorderColor { get; set; }
        public string AutomaticColorButtonCaption { get; set; } = "Automatic";
        public override string EditorTypeName { get { return "ColorPickEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new ColorPickEdit(); }
    }

    public partial class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;

        public PopupContainerControl PopupControl { get; set; }
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new PopupContainerEdit(); }

        protected internal object RaiseQueryResultValue(object value)
        {
            if (QueryResultValue == null) return value;
            var e = new QueryResultValueEventArgs { Value = value };
            QueryResultValue(Sender, e);
            return e.Value;
        }

        protected internal string RaiseQueryDisplayText(object value, string text)
        {
            if (QueryDisplayText == null) return text;
            var e = new QueryDisplayTextEventArgs(value, text);
            QueryDisplayText(Sender, e);
            return e.DisplayText;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPopupContainerEdit;
            if (source == null) return;
            PopupControl = source.PopupControl; QueryResultValue = source.QueryResultValue; QueryDisplayText = source.QueryDisplayText;
        }
    }

    public partial class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public bool ShowIcon { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public override string EditorTypeName { get { return "MemoExEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new MemoExEdit(); }
    }

    public partial class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Without a CreateEditorCore override, CreateEditor on this item returns the inherited
        /// ButtonEdit. DevExpress creates a BreadCrumbEdit.
        /// </summary>
        public override string EditorTypeName { get { return "BreadCrumbEdit"; } }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        private CheckStyles checkStyle;

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
            ValueGrayed = null;
            ImageIndexChecked = ImageIndexUnchecked = ImageIndexGrayed = -1;
            ImageOptions = new CheckEditImageOptions();
            DisplayValueChecked = DisplayValueUnchecked = DisplayValueGrayed = "";
            NullStyle = StyleIndeterminate.Grayed;
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public VertAlignment GlyphVerticalAlignment { get; set; }
        public int ImageIndexChecked { get; set; }
        public int ImageIndexUnchecked { get; set; }
        public int ImageIndexGrayed { get; set; }
        public object Images { get; set; }
        public Image PictureChecked { get { return ImageOptions.ImageChecked; } set { ImageOptions.ImageChecked = value; } }
        public Image PictureUnchecked { get { return ImageOptions.ImageUnchecked; } set { ImageOptions.ImageUnchecked = value; } }
        public Image PictureGrayed { get { return ImageOptions.ImageGrayed; } set { ImageOptions.ImageGrayed = value; } }
        public CheckEditImageOptions ImageOptions { get; private set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public bool FullFocusRect { get; set; }
        public override string EditorTypeName { get { return "CheckEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }

        public override BaseEditViewInfo CreateViewInfo() { return new CheckEditViewInfo(this); }

        public override BaseEditPainter CreatePainter() { return new CheckEditPainter(); }

        /// <summary>The check state an edit value stands for.</summary>
        public CheckState GetStateByValue(object value)
        {
            if (Equals(value, ValueChecked)) return CheckState.Checked;
            if (Equals(value, ValueUnchecked)) return CheckState.Unchecked;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            if (value == null || value is DBNull)
            {
                switch (NullStyle)
                {
                    case StyleIndeterminate.Checked: case StyleIndeterminate.InactiveChecked: return CheckState.Checked;
                    case StyleIndeterminate.Unchecked: return CheckState.Unchecked;
                    default: return CheckState.Indeterminate;
                }
            }
            return CheckState.Indeterminate;
        }

        public object GetValueByState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked: return ValueChecked;
                case CheckState.Unchecked: return ValueUnchecked;
                default: return ValueGrayed;
            }
        }

        protected override string GetDisplayTextCore(object editValue)
        {
            switch (GetStateByValue(editValue))
            {
                case CheckState.Checked: return !string.IsNullOrEmpty(DisplayValueChecked) ? DisplayValueChecked : "Checked";
                case CheckState.Unchecked: return !string.IsNullOrEmpty(DisplayValueUnchecked) ? DisplayValueUnchecked : "Unchecked";
                default: return !string.IsNullOrEmpty(DisplayValueGrayed) ? DisplayValueGrayed : "Indeterminate";
            }
        }

        protected internal void RaiseCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(Sender, e); }
        protected internal void RaiseCheckStateChanged(EventArgs e) { CheckStateChanged?.Invoke(Sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            // GlyphVerticalAlignment, RadioGroupIndex, FullFocusRect and ImageOptions.ImageGrayed
            // (PictureGrayed) are not copied here. DevExpress copies them in Assign.
            caption = source.caption; checkStyle = source.checkStyle; ValueChecked = source.ValueChecked; ValueUnchecked = source.ValueUnchecked;
            ValueGrayed = source.ValueGrayed; AllowGrayed = source.AllowGrayed; NullStyle = source.NullStyle; GlyphAlignment = source.GlyphAlignment;
            ImageIndexChecked = source.ImageIndexChecked; ImageIndexUnchecked = source.ImageIndexUnchecked; ImageIndexGrayed = source.ImageIndexGrayed;
            Images = source.Images; ImageOptions.ImageChecked = source.ImageOptions.ImageChecked; ImageOptions.ImageUnchecked = source.ImageOptions.ImageUnchecked;
            DisplayValueChecked = source.DisplayValueChecked; DisplayValueUnchecked = source.DisplayValueUnchecked; DisplayValueGrayed = source.DisplayValueGrayed;
            CheckedChanged = source.CheckedChanged; CheckStateChanged = source.CheckStateChanged;
        }
    }

    public partial class CheckEditImageOptions
    {
        public Image ImageChecked { get; set; }
        public Image ImageUnchecked { get; set; }
        public Image ImageGrayed { get; set; }
        public int ImageIndexChecked { get; set; } = -1;
        public int ImageIndexUnchecked { get; set; } = -1;
        public int ImageIndexGrayed { get; set; } = -1;
        public object Images { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImageChecked { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImageUnchecked { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public partial class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public bool ShowText { get; set; } = true;
        public override string EditorTypeName { get { return "ToggleSwitch"; } }

        protected override BaseEdit CreateEditorCore() { return new ToggleSwitch(); }
    }

    public partial class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler SelectedIndexChanged;

        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public bool EnableFocusRect { get; set; }
        public RadioGroupItemsLayout ItemsLayout { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string EditorTypeName { get { return "RadioGroup"; } }

        protected override BaseEdit CreateEditorCore() { return new RadioGroup(); }

        protected override string GetDisplayTextCore(object editValue)
        {
            RadioGroupItem item = Items.GetItemByValue(editValue);
            return item != null ? item.Description : base.GetDisplayTextCore(editValue);
        }

        protected internal void RaiseSelectedIndexChanged(EventArgs e) { SelectedIndexChanged?.Invoke(Sender, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemRadioGroup;
            if (source == null) return;
            // Items are added without clearing the target first, so assigning onto a filled item
            // leaves both sets, sharing the same RadioGroupItem objects. ItemsLayout,
            // EnableFocusRect and GlyphAlignment are not copied. In DevExpress, Assign replaces
            // the items and copies those settings.
            foreach (RadioGroupItem i in source.Items) Items.Add(i);
            Columns = source.Columns; SelectedIndexChanged = source.SelectedIndexChanged;
        }
    }

    public enum RadioGroupItemsLayout { Default, Column, Flow }

    public partial class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public InterpolationMode PictureInterpolationMode { get; set; }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public bool ShowMenu { get; set; } = true;
        public bool ShowZoomSubMenu { get; set; }
        public int ZoomPercent { get; set; } = 100;
        public PictureStoreMode PictureStoreMode { get; set; }
        public override string EditorTypeName { get { return "PictureEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new PictureEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPictureEdit;
            if (source == null) return;
            SizeMode = source.SizeMode; PictureInterpolationMode = source.PictureInterpolationMode; PictureAlignment = source.PictureAlignment;
        }
    }

    public enum PictureStoreMode { Default, Image, ByteArray }

    public partial class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100, step = 10;

        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return step; } set { step = value; } }
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public bool FlowAnimationEnabled { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }

        protected override BaseEdit CreateEditorCore() { return new ProgressBarControl(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemProgressBar;
            if (source == null) return;
            minimum = source.minimum; maximum = source.maximum; step = source.step; ShowTitle = source.ShowTitle; PercentView = source.PercentView;
        }
    }

    public enum ProgressViewStyle { Default, Broken, Solid }

    public enum ProgressKind { Horizontal, Vertical }

    public partial class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public int MarqueeWidth { get; set; } = 50;
        public bool ShowTitle { get; set; }
        public bool Stopped { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }

        protected override BaseEdit CreateEditorCore() { return new MarqueeProgressBarControl(); }
    }

    public partial class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public int TickFrequency { get; set; } = 1;
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public Orientation Orientation { get; set; }
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public bool ShowValueToolTip { get; set; }
        public override string EditorTypeName { get { return "TrackBarControl"; } }

        protected override BaseEdit CreateEditorCore() { return new TrackBarControl(); }
    }

    public partial class RepositoryItemRichTextEdit : RepositoryItem
    {
        public bool ShowCaretInReadOnly { get; set; } = true;
        /// <summary>
        /// Without a CreateEditorCore override, CreateEditor on this item returns the base class's
        /// TextEdit. DevExpress creates a RichTextEdit.
        /// </summary>
        public override string EditorTypeName { get { return "RichTextEdit"; } }
    }

    public partial class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemGridLookUpEdit() { View = new DevExpress.XtraGrid.Views.Grid.GridView(); }

        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
        /// <summary>The view the popup shows (the designer sets it; the same as View).</summary>
        public DevExpress.XtraGrid.Views.Grid.GridView PopupView { get { return View; } set { View = value; } }
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }

        protected override BaseEdit CreateEditorCore() { return new GridLookUpEdit(); }
    }
}
