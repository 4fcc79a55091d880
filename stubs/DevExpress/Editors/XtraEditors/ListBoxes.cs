// Stand-in for DevExpress.XtraEditors (not the real library): ListBoxControl and CheckedListBoxControl on the WinForms ListBox, their selected, checked and item collections, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using ItemCheckEventArgs = DevExpress.XtraEditors.Controls.ItemCheckEventArgs;
using ItemCheckEventHandler = DevExpress.XtraEditors.Controls.ItemCheckEventHandler;

namespace DevExpress.XtraEditors
{
    /// <summary>A ListBox with the suite's appearance settings and item access by index.</summary>
    public partial class BaseListBoxControl : ListBox
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public BaseListBoxControl()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            IntegralHeight = false;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// LookAndFeel, StyleController and ItemAutoHeight are only stored in this stub, while in
        /// DevExpress a style controller supplies the editor's appearance and ItemAutoHeight sizes
        /// each item to fit its content.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public IStyleController StyleController { get; set; }
        public bool ItemAutoHeight { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                // WinForms has only three border styles, so every value except NoBorder and
                // Style3D is drawn as a single flat line here, while DevExpress draws each of
                // these styles in its own way.
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public int ItemCount { get { return Items.Count; } }

        public new SelectedItemCollection SelectedItems { get { return new SelectedItemCollection(this); } }

        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }

        public string GetItemText(int index) { return GetItemText(GetItem(index)); }

        public void UnSelectAll() { ClearSelected(); }

        public void SelectAll()
        {
            if (SelectionMode != SelectionMode.MultiSimple && SelectionMode != SelectionMode.MultiExtended) return;
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++) SetSelected(i, true);
            EndUpdate();
        }

        /// <summary>The selected items of a list box, read at the time they are asked for.</summary>
        public partial class SelectedItemCollection : IEnumerable<object>
        {
            private readonly List<object> items = new List<object>();

            internal SelectedItemCollection(BaseListBoxControl owner)
            {
                foreach (object item in ((ListBox)owner).SelectedItems) items.Add(item);
            }

            public int Count { get { return items.Count; } }
            public object this[int index] { get { return items[index]; } }
            public bool Contains(object item) { return items.Contains(item); }
            public int IndexOf(object item) { return items.IndexOf(item); }

            public IEnumerator<object> GetEnumerator() { return items.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        }
    }

    public partial class ListBoxControl : BaseListBoxControl
    {
    }

    /// <summary>The items of a CheckedListBoxControl: each value is held in a CheckedListBoxItem with its check state.</summary>
    public partial class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>, IEnumerable
    {
        private readonly CheckedListBoxControl owner;

        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }

        private ListBox.ObjectCollection Inner { get { return owner.BaseItems; } }

        public int Count { get { return Inner.Count; } }
        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)Inner[index]; } }

        public int Add(object value) { return Inner.Add(Wrap(value)); }
        public int Add(object value, bool isChecked) { return Inner.Add(new CheckedListBoxItem(value, isChecked)); }
        public int Add(object value, CheckState checkState) { return Inner.Add(new CheckedListBoxItem(value, checkState)); }
        public int Add(object value, string description) { return Inner.Add(new CheckedListBoxItem(value, description)); }

        public void AddRange(object[] values)
        {
            owner.BeginUpdate();
            foreach (object value in values) Add(value);
            owner.EndUpdate();
        }

        public void Insert(int index, object value) { Inner.Insert(index, Wrap(value)); }
        public void Clear() { Inner.Clear(); }
        public void RemoveAt(int index) { Inner.RemoveAt(index); }

        public void Remove(object value)
        {
            int index = IndexOf(value);
            if (index >= 0) Inner.RemoveAt(index);
        }

        public bool Contains(object value) { return IndexOf(value) >= 0; }

        public int IndexOf(object value)
        {
            for (int i = 0; i < Inner.Count; i++)
            {
                var item = (CheckedListBoxItem)Inner[i];
                if (ReferenceEquals(item, value) || Equals(item.Value, value)) return i;
            }
            return -1;
        }

        private static CheckedListBoxItem Wrap(object value)
        {
            return value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
        }

        public IEnumerator<CheckedListBoxItem> GetEnumerator()
        {
            foreach (object item in Inner) yield return (CheckedListBoxItem)item;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A list box drawing a check box before each item; a click on the box (or on the item, with CheckOnClick) toggles it.</summary>
    public partial class CheckedListBoxControl : BaseListBoxControl
    {
        private const int CheckSize = 14;
        private readonly CheckedListBoxItemCollection items;

        public CheckedListBoxControl()
        {
            items = new CheckedListBoxItemCollection(this);
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = Math.Max(Font.Height + 4, CheckSize + 4);
        }

        internal ListBox.ObjectCollection BaseItems { get { return base.Items; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CheckedListBoxItemCollection Items { get { return items; } }

        public new int ItemCount { get { return items.Count; } }
        public bool CheckOnClick { get; set; }
        public CheckStyles CheckStyle { get; set; }

        public event ItemCheckEventHandler ItemCheck;

        public CheckedItemCollection CheckedItems { get { return new CheckedItemCollection(this, true); } }

        public int CheckedItemsCount
        {
            get
            {
                int count = 0;
                foreach (CheckedListBoxItem item in items) if (item.CheckState == CheckState.Checked) count++;
                return count;
            }
        }

        public new string GetItemText(int index) { return index >= 0 && index < items.Count ? items[index].ToString() : ""; }

        public bool GetItemChecked(int index) { return GetItemCheckState(index) == CheckState.Checked; }

        public CheckState GetItemCheckState(int index) { return items[index].CheckState; }

        public void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }

        public void SetItemCheckState(int index, CheckState state)
        {
            CheckedListBoxItem item = items[index];
            if (item.CheckState == state) return;
            item.CheckState = state;
            Invalidate(GetItemRectangle(index));
            // Only ItemCheck is raised here, after the state has already changed; DevExpress also
            // raises an ItemChecking event before the change, which can cancel it, and this stub
            // has no such event.
            ItemCheck?.Invoke(this, new ItemCheckEventArgs(index, state));
        }

        public void CheckAll() { SetAll(CheckState.Checked); }
        public void UnCheckAll() { SetAll(CheckState.Unchecked); }

        public void InvertCheckState(int index)
        {
            SetItemChecked(index, !GetItemChecked(index));
        }

        /// <summary>Inverts the check state of every item.</summary>
        public void InvertCheckState()
        {
            for (int i = 0; i < items.Count; i++) InvertCheckState(i);
        }

        private void SetAll(CheckState state)
        {
            for (int i = 0; i < items.Count; i++) SetItemCheckState(i, state);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ItemHeight = Math.Max(Font.Height + 4, CheckSize + 4);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= items.Count) return;
            e.DrawBackground();
            CheckedListBoxItem item = items[e.Index];
            Rectangle box = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - CheckSize) / 2, CheckSize, CheckSize);
            if (CheckStyle == CheckStyles.Radio)
                ControlPaint.DrawRadioButton(e.Graphics, box, item.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
            else
                ControlPaint.DrawCheckBox(e.Graphics, box, item.CheckState == CheckState.Checked ? ButtonState.Checked : item.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal);
            Rectangle text = new Rectangle(box.Right + 4, e.Bounds.Y, Math.Max(0, e.Bounds.Right - box.Right - 4), e.Bounds.Height);
            Color color = item.Enabled ? e.ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, text, color, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            int index = IndexFromPoint(e.Location);
            if (index >= 0 && index < items.Count && items[index].Enabled)
            {
                Rectangle bounds = GetItemRectangle(index);
                if (CheckOnClick || e.X < bounds.X + CheckSize + 4) ToggleItem(index);
            }
            base.OnMouseClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && SelectedIndex >= 0 && items[SelectedIndex].Enabled)
            {
                ToggleItem(SelectedIndex);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        private void ToggleItem(int index)
        {
            if (CheckStyle == CheckStyles.Radio)
            {
                for (int i = 0; i < items.Count; i++)
                    if (i != index) SetItemCheckState(i, CheckState.Unchecked);
                SetItemCheckState(index, CheckState.Checked);
            }
            else
            {
                InvertCheckState(index);
            }
        }

        /// <summary>The values of the checked items, read at the time they are asked for.</summary>
        public partial class CheckedItemCollection : IEnumerable<object>, IEnumerable
        {
            private readonly List<object> values = new List<object>();

            internal CheckedItemCollection(CheckedListBoxControl owner, bool isChecked)
            {
                foreach (CheckedListBoxItem item in owner.items)
                    if ((item.CheckState == CheckState.Checked) == isChecked) values.Add(item.Value);
            }

            public int Count { get { return values.Count; } }
            public object this[int index] { get { return values[index]; } }
            public bool Contains(object value) { return values.Contains(value); }
            public int IndexOf(object value) { return values.IndexOf(value); }

            public IEnumerator<object> GetEnumerator() { return values.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return values.GetEnumerator(); }
        }
    }
}
