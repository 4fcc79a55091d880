// Stand-in for DevExpress.XtraEditors (not the real library): the drop-down editors (ComboBoxEdit, ImageComboBoxEdit, FontEdit, LookUpEdit, GridLookUpEdit, DateEdit, ColorEdit, PopupContainerEdit, MemoExEdit) with a ToolStripDropDown as their popup, written from the calls this project makes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Cache = cache; Appearance = appearance; Bounds = bounds; Item = item; Index = index; State = state;
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public AppearanceObject Appearance { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object Item { get; private set; }
        public int Index { get; private set; }
        public DrawItemState State { get; private set; }
        public bool Handled { get; set; }
        /// <summary>
        /// DefaultDraw below does not read this flag and always fills a flat background, where
        /// DevExpress paints the skinned item background when it is set.
        /// </summary>
        public bool AllowDrawSkinBackground { get; set; }

        public void DefaultDraw()
        {
            bool selected = (State & DrawItemState.Selected) != 0;
            Cache.FillRectangle(selected ? SystemColors.Highlight : Appearance.GetBackColor(), Bounds);
            using (var brush = new SolidBrush(selected ? SystemColors.HighlightText : Appearance.GetForeColor()))
            using (var format = Appearance.GetStringFormat())
                Graphics.DrawString(Convert.ToString(Item), Appearance.Font, brush, Bounds, format);
            Handled = true;
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>An editor with a drop-down: ShowPopup puts the control made by CreatePopupControl under the editor.</summary>
    public partial class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;
        private Control popupControl;
        private PopupCloseMode closeMode = PopupCloseMode.Normal;

        public PopupBaseEdit()
        {
            InnerTextBox.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && !AllowTextInput && !Properties.ReadOnly) TogglePopup();
            };
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        protected override ButtonPredefines DefaultButtonKind { get { return ButtonPredefines.Combo; } }

        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event CancelEventHandler QueryCloseUp { add { Properties.QueryCloseUp += value; } remove { Properties.QueryCloseUp -= value; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        public event ClosedEventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }

        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        /// <summary>The control shown in the popup; null means the editor has none.</summary>
        protected virtual Control CreatePopupControl() { return null; }

        /// <summary>The value the popup gives when it closes with acceptance.</summary>
        protected virtual object GetPopupValue() { return EditValue; }

        protected virtual void OnPopupShown() { }

        public virtual void ShowPopup()
        {
            if (IsPopupOpen || !Properties.RaiseQueryPopUp()) return;
            popupControl = CreatePopupControl();
            if (popupControl == null) return;
            Size size = popupControl.Size;
            if (!Properties.PopupFormSize.IsEmpty) size = Properties.PopupFormSize;
            size.Width = Math.Max(size.Width, Math.Max(Width, Properties.PopupFormMinSize.Width));
            size.Height = Math.Max(size.Height, Properties.PopupFormMinSize.Height);
            popupControl.Size = size;
            var host = new ToolStripControlHost(popupControl) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            // The popup is a plain WinForms ToolStripDropDown with the control hosted in it, not
            // the popup form DevExpress uses.
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = Properties.CloseOnOuterMouseClick };
            dropDown.Items.Add(host);
            closeMode = PopupCloseMode.Normal;
            dropDown.Closed += OnDropDownClosed;
            dropDown.Show(this, new Point(0, Height));
            popupControl.Focus();
            Properties.RaisePopup(EventArgs.Empty);
            OnPopupShown();
        }

        public void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }

        public void CancelPopup() { ClosePopup(PopupCloseMode.Cancel); }

        protected void ClosePopup(PopupCloseMode mode)
        {
            if (!IsPopupOpen) return;
            if (mode == PopupCloseMode.Normal && !Properties.RaiseQueryCloseUp()) return;
            closeMode = mode;
            dropDown.Close();
        }

        private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            var closing = dropDown;
            dropDown = null;
            bool accept = closeMode != PopupCloseMode.Cancel && e.CloseReason != ToolStripDropDownCloseReason.Keyboard;
            object value = accept ? GetPopupValue() : EditValue;
            var args = new CloseUpEventArgs(value, accept, closeMode);
            Properties.RaiseCloseUp(args);
            if (args.AcceptValue) SetEditValue(args.Value, true);
            Properties.RaiseClosed(new ClosedEventArgs(closeMode));
            OnPopupClosed(closing);
            if (!Focused) InnerTextBox.Focus();
        }

        protected virtual void OnPopupClosed(ToolStripDropDown closing)
        {
            foreach (ToolStripItem item in closing.Items)
            {
                var host = item as ToolStripControlHost;
                if (host != null && KeepPopupControl) host.Control.Parent = null;
            }
            closing.Dispose();
        }

        /// <summary>Whether the popup control belongs to the caller and must outlive the popup.</summary>
        protected virtual bool KeepPopupControl { get { return false; } }

        public void TogglePopup()
        {
            if (IsPopupOpen) ClosePopup(); else ShowPopup();
        }

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            if (Properties.ReadOnly) return;
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down) TogglePopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down) { TogglePopup(); e.Handled = true; }
        }
    }

    /// <summary>A list box in a popup, picking an item by click or Enter.</summary>
    internal class PopupListBox : ListBox
    {
        public event EventHandler ItemPicked;

        public PopupListBox() { IntegralHeight = false; BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IndexFromPoint(e.Location) >= 0) ItemPicked?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && SelectedIndex >= 0) { ItemPicked?.Invoke(this, EventArgs.Empty); e.Handled = true; }
        }
    }

    /// <summary>A drop-down list of Properties.Items; the picked item becomes the EditValue.</summary>
    public partial class ComboBoxEdit : PopupBaseEdit
    {
        private PopupListBox list;
        private int selectedIndex = -1;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }
        public event ListBoxDrawItemEventHandler DrawItem { add { Properties.DrawItem += value; } remove { Properties.DrawItem -= value; } }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                EditValue = value < 0 ? null : ItemToValue(Properties.Items[value]);
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex >= 0 && selectedIndex < Properties.Items.Count ? Properties.Items[selectedIndex] : null; }
            set { int i = Properties.Items.IndexOf(value); if (i >= 0) SelectedIndex = i; else EditValue = value; }
        }

        /// <summary>The EditValue an item stands for.</summary>
        protected virtual object ItemToValue(object item) { return item; }

        protected virtual int FindItemIndex(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(ItemToValue(Properties.Items[i]), value)) return i;
            if (value is string)
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (string.Equals(Convert.ToString(Properties.Items[i]), (string)value, Properties.CaseSensitiveSearch ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }

        protected override void OnEditValueChanged()
        {
            int old = selectedIndex;
            selectedIndex = FindItemIndex(EditValue);
            base.OnEditValueChanged();
            if (old != selectedIndex) Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
            Properties.RaiseSelectedValueChanged(EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            int old = selectedIndex;
            selectedIndex = FindItemIndex(EditValue);
            base.OnPropertiesChanged();
            if (old != selectedIndex && !Properties.IsLoading) Properties.RaiseSelectedIndexChanged(EventArgs.Empty);
        }

        protected override Control CreatePopupControl()
        {
            list = new PopupListBox { Font = Font };
            if (Properties.HasDrawItem)
            {
                list.DrawMode = DrawMode.OwnerDrawFixed;
                if (Properties.DropDownItemHeight > 0) list.ItemHeight = Properties.DropDownItemHeight;
                list.DrawItem += OnListDrawItem;
            }
            foreach (object item in Properties.Items) list.Items.Add(item);
            list.SelectedIndex = selectedIndex < list.Items.Count ? selectedIndex : -1;
            list.ItemPicked += (s, e) => ClosePopup();
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Math.Max(1, list.Items.Count)));
            list.Size = new Size(Width, rows * list.ItemHeight + 4);
            return list;
        }

        private void OnListDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            var appearance = new AppearanceObject(Properties.AppearanceDropDown);
            if (appearance.Font == null) appearance.Font = e.Font;
            if (appearance.ForeColor.IsEmpty) appearance.ForeColor = e.ForeColor;
            if (appearance.BackColor.IsEmpty) appearance.BackColor = e.BackColor;
            var args = new ListBoxDrawItemEventArgs(new GraphicsCache(e.Graphics), appearance, e.Bounds, list.Items[e.Index], e.Index, e.State);
            Properties.RaiseDrawItem(args);
            if (!args.Handled) args.DefaultDraw();
        }

        protected override object GetPopupValue()
        {
            return list != null && list.SelectedIndex >= 0 ? ItemToValue(list.Items[list.SelectedIndex]) : EditValue;
        }

        protected override void ApplyTypedText(string text)
        {
            int i = FindItemIndex(text);
            SetEditValue(i >= 0 && Properties.TextEditStyle != TextEditStyles.Standard ? ItemToValue(Properties.Items[i]) : text, true);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || IsPopupOpen || Properties.ReadOnly || Properties.Items.Count == 0) return;
            if (e.KeyCode == Keys.Down && !e.Alt) { SetEditValue(ItemToValue(Properties.Items[Math.Min(Properties.Items.Count - 1, selectedIndex + 1)]), true); e.Handled = true; }
            else if (e.KeyCode == Keys.Up) { SetEditValue(ItemToValue(Properties.Items[Math.Max(0, selectedIndex - 1)]), true); e.Handled = true; }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Properties.CycleOnDblClick && !AllowTextInput && Properties.Items.Count > 0 && !Properties.ReadOnly)
                SetEditValue(ItemToValue(Properties.Items[(selectedIndex + 1) % Properties.Items.Count]), true);
        }
    }

    /// <summary>A combo box whose items carry a value, a description and an image index.</summary>
    public partial class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override object ItemToValue(object item)
        {
            var i = item as ImageComboBoxItem;
            return i != null ? i.Value : item;
        }

        protected override int FindItemIndex(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value)) return i;
            return -1;
        }
    }

    /// <summary>A combo box listing the installed font names.</summary>
    public partial class FontEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemFontEdit(); }

        public new RepositoryItemFontEdit Properties { get { return (RepositoryItemFontEdit)base.Properties; } }
    }

    /// <summary>A drop-down list of the rows of a data source; the ValueMember of the picked row becomes the EditValue and its DisplayMember is shown.</summary>
    public partial class LookUpEditBase : PopupBaseEdit
    {
        private ListBox list;
        private IList rows;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        public event ProcessNewValueEventHandler ProcessNewValue { add { Properties.ProcessNewValue += value; } remove { Properties.ProcessNewValue -= value; } }

        protected virtual int DropDownRowCount { get { return 7; } }

        public object GetSelectedDataRow() { return Properties.GetRowByKeyValue(EditValue); }

        public object GetColumnValue(string fieldName)
        {
            object row = GetSelectedDataRow();
            return row == null ? null : RepositoryItemLookUpEditBase.GetMemberValue(row, fieldName);
        }

        public int ItemIndex
        {
            get
            {
                IList all = Properties.GetRows();
                for (int i = 0; i < all.Count; i++)
                    if (Equals(RepositoryItemLookUpEditBase.GetMemberValue(all[i], Properties.ValueMember), EditValue)) return i;
                return -1;
            }
            set
            {
                IList all = Properties.GetRows();
                EditValue = value >= 0 && value < all.Count ? RepositoryItemLookUpEditBase.GetMemberValue(all[value], Properties.ValueMember) : null;
            }
        }

        protected override Control CreatePopupControl()
        {
            rows = Properties.GetRows();
            var popupList = new PopupListBox { Font = Font };
            // Each row shows only its DisplayMember text in a plain list, whereas a DevExpress
            // LookUpEdit shows a table of columns with a header.
            foreach (object row in rows) popupList.Items.Add(Convert.ToString(RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.DisplayMember)));
            popupList.SelectedIndex = ItemIndex < popupList.Items.Count ? ItemIndex : -1;
            popupList.ItemPicked += (s, e) => ClosePopup();
            int count = Math.Max(1, Math.Min(DropDownRowCount, Math.Max(1, popupList.Items.Count)));
            popupList.Size = new Size(Width, count * popupList.ItemHeight + 4);
            list = popupList;
            return popupList;
        }

        protected override object GetPopupValue()
        {
            if (list == null || list.SelectedIndex < 0 || rows == null || list.SelectedIndex >= rows.Count) return EditValue;
            return RepositoryItemLookUpEditBase.GetMemberValue(rows[list.SelectedIndex], Properties.ValueMember);
        }

        protected override void ApplyTypedText(string text)
        {
            object key = Properties.GetKeyValueByDisplayValue(text);
            if (key != null) { SetEditValue(key, true); return; }
        }

        protected override void OnLeave(EventArgs e)
        {
            string text = InnerTextBox.Text;
            if (text.Length > 0 && Properties.GetKeyValueByDisplayValue(text) == null)
            {
                var args = new ProcessNewValueEventArgs(text);
                if (Properties.RaiseProcessNewValue(args)) ApplyTypedText(Convert.ToString(args.DisplayValue));
            }
            base.OnLeave(e);
            UpdateDisplay();
        }
    }

    public partial class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected override int DropDownRowCount { get { return Properties.DropDownRows; } }
    }

    public partial class GridLookUpEdit : LookUpEditBase
    {
        /// <summary>
        /// Drops down the same single-column list as LookUpEdit, where DevExpress shows a full grid
        /// view in this popup.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
    }

    /// <summary>A date editor with a MonthCalendar popup.</summary>
    public partial class DateEdit : PopupBaseEdit
    {
        private MonthCalendar calendar;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override Control CreatePopupControl()
        {
            // A standard WinForms MonthCalendar stands in for the calendar DevExpress draws in
            // this popup.
            calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (Properties.MinValue > calendar.MinDate) calendar.MinDate = Properties.MinValue;
            if (Properties.MaxValue < calendar.MaxDate) calendar.MaxDate = Properties.MaxValue;
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            calendar.DateSelected += (s, e) => ClosePopup();
            calendar.Size = calendar.PreferredSize;
            return calendar;
        }

        protected override object GetPopupValue()
        {
            if (calendar == null) return EditValue;
            DateTime picked = calendar.SelectionStart.Date;
            if (EditValue is DateTime) picked = picked + ((DateTime)EditValue).TimeOfDay;
            return picked;
        }

        protected override void ApplyTypedText(string text)
        {
            DateTime d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) SetEditValue(d, true);
            else if (text.Length == 0) SetEditValue(null, true);
        }
    }

    /// <summary>A color editor; its button opens the color dialog.</summary>
    public partial class ColorEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }

        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        /// <summary>Raised after the colour (the edit value) changes.</summary>
        public event EventHandler ColorChanged { add { Properties.ColorChanged += value; } remove { Properties.ColorChanged -= value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseColorChanged(EventArgs.Empty);
        }

        public Color Color
        {
            get { return ToColor(EditValue); }
            set { EditValue = Properties.StoreColorAsInteger ? value.ToArgb() : value; }
        }

        internal static Color ToColor(object value)
        {
            if (value is Color) return (Color)value;
            if (value is int) return Color.FromArgb((int)value);
            var s = value as string;
            if (!string.IsNullOrEmpty(s))
            {
                try { return (Color)new ColorConverter().ConvertFromString(s); }
                catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is NotSupportedException) { }
            }
            return Color.Empty;
        }

        public override void ShowPopup()
        {
            if (!Properties.RaiseQueryPopUp()) return;
            Properties.RaisePopup(EventArgs.Empty);
            // Opens the modal Windows colour dialog instead of the drop-down palette with Custom,
            // Web and System tabs that DevExpress ColorEdit shows.
            using (var dialog = new ColorDialog { Color = Color, FullOpen = Properties.ShowCustomColors })
            {
                if (Properties.CustomColors != null && Properties.CustomColors.Length > 0)
                {
                    var custom = new int[Properties.CustomColors.Length];
                    for (int i = 0; i < custom.Length; i++) custom[i] = ColorTranslator.ToOle(Properties.CustomColors[i]);
                    dialog.CustomColors = custom;
                }
                bool ok = dialog.ShowDialog(FindForm()) == DialogResult.OK;
                object value = Properties.StoreColorAsInteger ? dialog.Color.ToArgb() : dialog.Color;
                var args = new CloseUpEventArgs(value, ok, ok ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
                Properties.RaiseCloseUp(args);
                if (args.AcceptValue) SetEditValue(args.Value, true);
                Properties.RaiseClosed(new ClosedEventArgs(args.CloseMode));
            }
        }

        protected override void ApplyTypedText(string text)
        {
            Color c = ToColor(text);
            if (!c.IsEmpty) SetEditValue(Properties.StoreColorAsInteger ? c.ToArgb() : c, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color c = Color;
            if (c.IsEmpty) return;
            var swatch = new Rectangle(3, 3, Math.Max(0, Height - 6), Math.Max(0, Height - 6));
            using (var brush = new SolidBrush(c)) e.Graphics.FillRectangle(brush, swatch);
        }
    }

    public partial class ColorPickEdit : ColorEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorPickEdit(); }

        public new RepositoryItemColorPickEdit Properties { get { return (RepositoryItemColorPickEdit)base.Properties; } }
    }

    /// <summary>The panel a PopupContainerEdit shows as its popup.</summary>
    public partial class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }

        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>An editor whose popup is a PopupContainerControl built by the caller; QueryResultValue gives the value when it closes.</summary>
    public partial class PopupContainerEdit : PopupBaseEdit
    {
        private Control formerParent;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        public event QueryResultValueEventHandler QueryResultValue { add { Properties.QueryResultValue += value; } remove { Properties.QueryResultValue -= value; } }
        public event QueryDisplayTextEventHandler QueryDisplayText { add { Properties.QueryDisplayText += value; } remove { Properties.QueryDisplayText -= value; } }

        protected override bool KeepPopupControl { get { return true; } }

        protected override bool AllowTextInput { get { return false; } }

        protected override Control CreatePopupControl()
        {
            PopupContainerControl control = Properties.PopupControl;
            if (control == null) return null;
            control.OwnerEdit = this;
            formerParent = control.Parent;
            if (formerParent != null) formerParent.Controls.Remove(control);
            control.Visible = true;
            return control;
        }

        protected override void OnPopupClosed(ToolStripDropDown closing)
        {
            base.OnPopupClosed(closing);
            PopupContainerControl control = Properties.PopupControl;
            if (control == null) return;
            control.Visible = false;
            if (formerParent != null && !formerParent.IsDisposed) formerParent.Controls.Add(control);
        }

        protected override object GetPopupValue() { return Properties.RaiseQueryResultValue(EditValue); }

        protected override string GetDisplayText()
        {
            return Properties.RaiseQueryDisplayText(EditValue, base.GetDisplayText());
        }
    }

    /// <summary>A text editor whose popup is a larger multi-line box.</summary>
    public partial class MemoExEdit : PopupBaseEdit
    {
        private TextBox memo;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }

        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        protected override Control CreatePopupControl()
        {
            // A bare multi-line TextBox, whereas the DevExpress memo popup also has OK and Cancel
            // buttons; here the text is taken whenever the popup closes, unless it is closed from
            // the keyboard.
            memo = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = Properties.ScrollBars, WordWrap = Properties.WordWrap, Text = Convert.ToString(EditValue), Size = new Size(Math.Max(Width, 200), 120) };
            return memo;
        }

        protected override object GetPopupValue() { return memo != null ? memo.Text : EditValue; }
    }
}
