/*
 * Backs a settings panel that edits two project settings: how offpage labels are ordered and
 * separated, and the order of wire name parts, each with optional front and rear characters.
 * LoadData fills the controls from a ProjectSetting, and SaveData writes them back; SaveData
 * returns early while _wncis is null, so LoadData must run first. The wire name list box and
 * _wncis are kept in the same order. Moving a row swaps the list entries and the Order values in
 * _wncis, and the front and rear drop-downs read and write the _wncis entry at the selected row.
 * Each edit rebuilds a preview label: lblResult for offpage and lblWireNameResult for wire names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public partial class PnlPresentationOrder : DevExpress.XtraEditors.XtraUserControl, IFillProjectSettingData
    {
        /// <summary>
        /// Wire name items parsed from the setting pattern. This is null until LoadWireNameOrders
        /// runs, and its index must match the row positions in lbcWireNameOrder.
        /// </summary>
        private List<WireNameCompositionItem> _wncis;
        private List<string> _specialChars;
        /// <summary>
        /// Maps each bracket to the index of its counterpart in _specialChars, so a choice on one
        /// side can be mirrored to the other.
        /// </summary>
        private Dictionary<string, int> _specialCharMatchIdxMap;

        public PnlPresentationOrder()
        {
            InitializeComponent();
            tePageSepChar.TextChanged += tePageSepChar_TextChanged;
            teObjSepChar.TextChanged += teObjSepChar_TextChanged;
            lbcWireNameOrder.SelectedIndexChanged += lbcWireNameOrder_SelectedIndexChanged;

            // Both lookups are built here, before any menu click, because the click handlers index
            // _specialChars through the map.
            _specialChars = SpecialChars();
            _specialCharMatchIdxMap = MatchSpecialCharIdxMap();
        }

        private void lbcWireNameOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change refreshes the drop-down captions and enabled state for the newly
            // selected row.
            int i = lbcWireNameOrder.SelectedIndex;

            UpdateSpecialCharUis(i);
        }

        private void tePageSepChar_TextChanged(object sender, EventArgs e)
        {
            // Editing either separator rebuilds the offpage preview.
            UpdateOffpageResult();
        }

        private void teObjSepChar_TextChanged(object sender, EventArgs e)
        {
            UpdateOffpageResult();
        }

        #region Presentation Order

        private void InitOffpageOrders()
        {
            // Fills the offpage list with two entries in a fixed order.
            lbcOrder.Items.Add(SystemVariables.Plug.ToString());
            lbcOrder.Items.Add(SystemVariables.Pin.ToString());
        }

        private void InitSpecialCharDropDownMenus()
        {
            // Both menus show the same captions but use different handlers, so a pick updates its
            // own side first and only then mirrors to the other.
            DXPopupMenu dpmFront = SpecialCharsDpm(this.FrontSpecialCharPopupMenu_Click);
            ddbFrontChar.DropDownControl = dpmFront;

            DXPopupMenu dpmRear = SpecialCharsDpm(this.RearSpecialCharPopupMenu_Click);
            ddbRearChar.DropDownControl = dpmRear;
        }

        private DXPopupMenu SpecialCharsDpm(EventHandler click)
        {
            // Creates a new menu on each call, with one item per special character, all wired to
            // the same click handler.
            DXPopupMenu dpm = new DXPopupMenu();
            var scs = this.SpecialChars();

            foreach (string sc in scs)
            {
                dpm.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(sc, click));
            }

            return dpm;
        }

        /// <summary>
        /// Index 0 is "None" and indexes 1 to 8 hold the bracket pairs; MatchSpecialCharIdxMap
        /// depends on these exact positions.
        /// </summary>
        private List<string> SpecialChars()
        {
            // [ ] { } ( ) < > ~ ! @ # $ , `
            List<string> cs = new List<string>() 
            { "None", "[", "]", "{", "}", "(", ")", "<", ">", "~", "!", "@", "#", "$", "`", ",",  };

            return cs;
        }

        private int MatchSpecialCharIdx(string specialChar)
        {
            // Returns -1 for entries with no counterpart, such as "None", "~" or ",", so the
            // caller leaves the other side unchanged.
            if (_specialCharMatchIdxMap.ContainsKey(specialChar))
                return _specialCharMatchIdxMap[specialChar];
            else
                return -1;
        }

        private Dictionary<string, int> MatchSpecialCharIdxMap()
        {
            // Example: "(" sits at index 5 and maps to 6, which holds ")"; ")" maps back to 5.
            return new Dictionary<string, int>
            {
                {"[", 2},
                {"]", 1},
                {"{", 4},
                {"}", 3},
                {"(", 6},
                {")", 5},
                {"<", 8},
                {">", 7},
            };
        }

        private void FrontSpecialCharPopupMenu_Click(object sender, EventArgs e)
        {
            // The button caption is written first because SetFrontSpecialChar stores the text read
            // back from the button.
            SetSpecialCharDropDownText(ddbFrontChar, sender);
            SetFrontSpecialChar(ddbFrontChar.Text);

            // Picking an opening bracket also sets its partner on the rear side, so choosing "["
            // in front puts "]" in the rear.
            int mirrorSpecialCharIdx = MatchSpecialCharIdx(ddbFrontChar.Text);
            if (mirrorSpecialCharIdx >= 0)
            {
                SetSpecialCharDropDownText(ddbRearChar, _specialChars[mirrorSpecialCharIdx]);
                SetRearSpecialChar(_specialChars[mirrorSpecialCharIdx]);
            }

            UpdateWireNameOrderResult();
        }

        private void RearSpecialCharPopupMenu_Click(object sender, EventArgs e)
        {
            SetSpecialCharDropDownText(ddbRearChar, sender);
            SetRearSpecialChar(ddbRearChar.Text);

            // The mirror works the same way in reverse, so choosing ")" in the rear puts "(" in
            // front.
            int mirrorSpecialCharIdx = MatchSpecialCharIdx(ddbRearChar.Text);
            if (mirrorSpecialCharIdx >= 0)
            {
                SetSpecialCharDropDownText(ddbFrontChar, _specialChars[mirrorSpecialCharIdx]);
                SetFrontSpecialChar(_specialChars[mirrorSpecialCharIdx]);
            }

            UpdateWireNameOrderResult();
        }

        private void SetSpecialCharDropDownText(DevExpress.XtraEditors.DropDownButton ddb, object item)
        {
            // A sender that is not a DXMenuItem yields an empty caption.
            string buttonText = GetPopupMenuCaption(item);
            ddb.Text = buttonText;
        }

        private void SetSpecialCharDropDownText(DevExpress.XtraEditors.DropDownButton ddb, string text)
        {
            // Overload used for the mirrored side, where the text comes from _specialChars instead
            // of a menu item.
            ddb.Text = text;
        }

        /// <summary>
        /// Does nothing when no row is selected in lbcWireNameOrder, where si is -1.
        /// "None" is stored as an empty string.
        /// </summary>
        private void SetFrontSpecialChar(string c)
        {
            int si = lbcWireNameOrder.SelectedIndex;
            if (si < 0)
                return;

            if (c.Equals("None"))
                _wncis[si].FrontChar = "";
            else
                _wncis[si].FrontChar = c;
        }

        private void SetRearSpecialChar(string c)
        {
            // Same rule as the front side: nothing happens without a selection, and "None" is
            // stored as "".
            int si = lbcWireNameOrder.SelectedIndex;
            if (si < 0)
                return;

            if (c.Equals("None"))
                _wncis[si].RearChar = "";
            else
                _wncis[si].RearChar = c;
        }

        private string GetPopupMenuCaption(object item)
        {
            // Non-menu senders return "" and not "None", so that value is stored as given.
            var dxi = item as DXMenuItem;
            if (dxi != null)
                return dxi.Caption;
            else
                return "";
        }

        #endregion // Presentation Order

        #region IFillProjectSettingData

        public void SaveData(ProjectSetting ps)
        {
            // Skips saving until LoadData has parsed the wire name items.
            if (_wncis == null)
                return;

            ps.OffpageSeparatorChar = tePageSepChar.Text;
            ps.OffpageObjectSeparatorChar = teObjSepChar.Text;

            // Each offpage row's text becomes a key whose value is its row position, so rows Pin,
            // Plug store Pin=0 and Plug=1. Existing keys are overwritten, and keys absent from the
            // list keep their stored values.
            int i = 0;
            foreach(var item in lbcOrder.Items)
            {
                string key = item.ToString();
                if (ps.OffpageArrangements.ContainsKey(key))
                {
                    ps.OffpageArrangements[key] = i;
                }
                else
                {
                    ps.OffpageArrangements.Add(key, i);
                }

                i++;
            }

            // The wire name order, including the front and rear characters, is saved as a pattern
            // string rebuilt from _wncis.
            ps.WireNameCompositionOrderPattern = 
                WireNameCompositionCodes.ToPatternize(_wncis);
        }

        public void LoadData(ProjectSetting ps)
        {
            LoadOffpageOrders(ps);
            LoadWireNameOrders(ps);
        }

        private void LoadOffpageOrders(ProjectSetting ps)
        {
            tePageSepChar.Text = ps.OffpageSeparatorChar;
            teObjSepChar.Text = ps.OffpageObjectSeparatorChar;

            lbcOrder.Items.Clear();
            // The arrangement values are treated as list positions: one empty slot is created per
            // key, then each key is written at its value, so {Plug:1, Pin:0} yields Pin, Plug.
            // Values must be distinct and within 0 to count-1; an out-of-range value throws, and a
            // missing position leaves an empty row.
            List<string> keys = new List<string>();
            foreach (var kvp in ps.OffpageArrangements)
            {
                keys.Add("");
            }

            foreach (var kvp in ps.OffpageArrangements)
            {
                string key = kvp.Key;
                int v = kvp.Value;
                keys[v] = key;
            }

            foreach (string key in keys)
            {
                lbcOrder.Items.Add(key);
            }

            // Setting the separators above already fired TextChanged, but that happened before the
            // list was refilled, so the preview is rebuilt again here.
            UpdateOffpageResult();
        }

        private void LoadWireNameOrders(ProjectSetting ps)
        {
            string wncp = ps.WireNameCompositionOrderPattern;
            // A null or empty stored pattern falls back to the default pattern.
            if (string.IsNullOrEmpty(wncp))
                wncp = WireNameCompositionCodes.Default();

            _wncis = WireNameCompositionCodes.Parse(wncp);

            lbcWireNameOrder.Items.Clear();

            foreach (WireNameCompositionItem wnci in _wncis)
            {
                lbcWireNameOrder.Items.Add(wnci.Code);
            }

            // The menus are rebuilt on every load.
            InitSpecialCharDropDownMenus();

            // With no selected row (-1), UpdateSpecialChars leaves the drop-down captions as they
            // were.
            UpdateSpecialChars(lbcWireNameOrder.SelectedIndex);
            UpdateWireNameOrderResult();
        }

        #endregion // IFillProjectSettingData

        #region Right Buttons

        private void btnUp_Click(object sender, EventArgs e)
        {
            int i = lbcOrder.SelectedIndex;
            // MoveItem returns -1 for the first row or when nothing is selected, and then nothing
            // changes.
            int idx = MoveItem(lbcOrder, i, true);

            if (idx >= 0)
            {
                UpdateOffpageResult();
                lbcOrder.SelectedIndex = idx;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // MoveItem only lifts a row upward, so moving down lifts the row below the selection;
            // the selection then follows to idx, one row lower.
            int i = lbcOrder.SelectedIndex + 1;
            int idx = MoveItem(lbcOrder, i, false);

            if (idx >= 0)
            {
                UpdateOffpageResult();
                lbcOrder.SelectedIndex = idx;
            }
        }

        #endregion // Right Buttons

        #region Wire Name Buttons

        private void btnWireNameUp_Click(object sender, EventArgs e)
        {
            int i = lbcWireNameOrder.SelectedIndex;
            int idx = MoveItem(lbcWireNameOrder, i, true);

            if (idx >= 0)
            {
                // Uses the index from before the move, so the _wncis entries at i-1 and i swap to
                // match the list.
                UpdateWireNameOrders(i, true);
                UpdateWireNameOrderResult();
                lbcWireNameOrder.SelectedIndex = idx;
                UpdateSpecialCharUis(idx);
            }
        }

        private void btnWireNameDown_Click(object sender, EventArgs e)
        {
            int i = lbcWireNameOrder.SelectedIndex + 1;
            // oi is the selected index before the move, so UpdateWireNameOrders swaps oi with
            // oi+1.
            int oi = lbcWireNameOrder.SelectedIndex;
            int idx = MoveItem(lbcWireNameOrder, i, false);

            if (idx >= 0)
            {
                UpdateWireNameOrders(oi, false);
                UpdateWireNameOrderResult();
                lbcWireNameOrder.SelectedIndex = idx;
                UpdateSpecialCharUis(idx);
            }

        }

        #endregion // Wire Name Buttons

        #region Support Methods

        private int MoveItem(DevExpress.XtraEditors.ListBoxControl lbc, int i, bool up)
        {
            // Swaps row i with row i-1 by inserting a copy at i-1 and then removing the original,
            // which has been pushed to i+1. Example: [A,B,C] with i=2 becomes [A,C,B,C], then
            // [A,C,B]. The method returns the new index of the caller's selected row: i-1 when
            // moving up, and i when moving down, because that row started at i-1.
            if (i < 0 || i == 0 || i == lbc.Items.Count)
                return -1;

            object o = lbc.Items[i];
            lbc.Items.Insert(i - 1, o);
            lbc.Items.RemoveAt(i + 1);

            if (up)
                return i - 1;
            else
                return i;
        }

        private void UpdateSpecialChars(int si)
        {
            // An out-of-range index, including -1, leaves the buttons unchanged; an empty stored
            // character is shown as "None".
            if (si >= 0 && si < _wncis.Count)
            {
                string frontC = _wncis[si].FrontChar;
                string rearC = _wncis[si].RearChar;

                ddbFrontChar.Text = frontC;
                ddbRearChar.Text = rearC;

                if (String.IsNullOrEmpty(frontC))
                    ddbFrontChar.Text = "None";
                if (String.IsNullOrEmpty(rearC))
                    ddbRearChar.Text = "None";
            }
        }

        private void UpdateWireNameOrders(int i, bool up)
        {
            // Moving up swaps the Order values of entries i-1 and i; moving down swaps i+1 and i.
            int m = i - 1, n = i;
            if (!up) 
            {
                m = i + 1;
                n = i;
            }

            int f = _wncis[m].Order;
            int fn = _wncis[n].Order;

            _wncis[m].Order = fn;
            _wncis[n].Order = f;

            // The list is re-sorted with the comparison from WireNameCompositionCodes; afterwards
            // each _wncis index must match its row in lbcWireNameOrder.
            _wncis.Sort(WireNameCompositionCodes.SortWireNameCompositionItem);
        }

        private void UpdateOffpageResult()
        {
            // Example: page separator "-", object separator "." and rows Plug, Pin give
            // "Diagram-Plug.Pin". The object separator goes only between rows, never after the
            // last.
            string r = "Diagram";
            r += tePageSepChar.Text;

            int lastIdx = lbcOrder.Items.Count - 1;
            for (int i = 0; i < lbcOrder.Items.Count; i++)
            {
                r += lbcOrder.Items[i].ToString();
                if (i != lastIdx) 
                    r += teObjSepChar.Text;
            }

            lblResult.Text = r;
        }

        private void UpdateWireNameOrderResult()
        {
            // The preview uses the unsaved _wncis order and characters, composed with fixed sample
            // arguments.
            string pattern = WireNameCompositionCodes.ToPatternize(_wncis);
            string r =
                WireNameCompositionCodes.Composite(pattern, "WIRE1", "AVSS", "R", "0.5", "A + B", "H");

            lblWireNameResult.Text = r;
        }

        private void UpdateSpecialCharUis(int i)
        {
            // The captions are updated before the index check because UpdateSpecialChars does its
            // own bounds check.
            UpdateSpecialChars(i);

            if(!ValidIndex(i, lbcWireNameOrder.ItemCount))
                return;

            string c = lbcWireNameOrder.Items[i].ToString();
            // A row whose code is "NAME" gets both drop-downs disabled; every other row enables
            // them.
            if(c.Equals("NAME"))
            {
                ddbFrontChar.Enabled = false;
                ddbRearChar.Enabled = false;
            }
            else
            {
                ddbFrontChar.Enabled = true;
                ddbRearChar.Enabled = true;
            }
        }

        private bool ValidIndex(int i, int count)
        {
            // Returns false for -1 (no selection), for an index equal to count, and for an empty
            // list.
            if (i < 0 || i == count || count == 0)
                return false;
            else
                return true;
        }

        #endregion // Support Methods
    }
}
