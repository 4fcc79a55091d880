/*
 * Provides a drop-down panel for filtering a map of connectors by column values. The constructor
 * reads Connector's public property names by reflection, adds a Symbol column, and collects each
 * column's distinct values from the connectors, with fixed option lists for Gender, Status, Pair
 * and Symbol. The Add Filter button swaps the button panel for a searchable column picker; picking
 * a column adds a group holding a searchable multi-select list, tracked in shared lists that the
 * apply and clear buttons walk. Applying keeps the connectors that pass every list with a
 * selection, then raises FilterApplied and FilterInfo. Showing the drop-down opens the inner popup
 * container.
 */
using CommPackage;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
// using NetDataPkg.Models; (no file declares this namespace)
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraTreeList;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils.Menu;
// using TreeCommonService; (no file declares this namespace)
using DevExpress.Charts.Native;
using DevExpress.XtraEditors.Drawing;
using MongoDB.Driver;
using DevExpress.Data.Browsing.Design;
using System.Collections;
using LocalizationPackage;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars;
using DevExpress.Utils.Serializing.Helpers;


namespace NewLibrary.Panel.SubPanel
{
    public partial class ConnectorSearch : UserControl, IDXDropDownControl
    {
        /// <summary>
        /// Connector Ids that have a symbol; the Symbol filter tests each connector's Id against
        /// this list.
        /// </summary>
        List<string> _symbolList;
        private string _dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADvizorViewer.ToString());
        /// <summary>
        /// Field initializers run before this body, so _columnData and the other collections
        /// already exist. connectorMap must be assigned before InitListbox, which reads it to
        /// gather column values.
        /// </summary>
        public ConnectorSearch(Dictionary<string,Connector> connectorMap,List<string> symbolList)
        {
            {
                InitializeComponent();

                Type type = typeof(Connector);
                var properties = type.GetProperties();
                var excludedProperties = new List<string> { "Id", "CavityId", "SubitemIds", "RevisionId", "Type", "Color" };
                // Properties named in the exclusion list are never offered as filter columns.
                var filterdProps = properties.Where(p => !excludedProperties.Contains(p.Name)).Select(p => p.Name).ToList();

                _connectorColumn = filterdProps;
                // Symbol is added by name rather than from a property; its options are set in
                // InitListbox and tested against _symbolList when applying.
                _connectorColumn.Add("Symbol");
                // Sorted so the column picker lists names alphabetically.
                _connectorColumn = _connectorColumn.OrderBy(name => name).ToList();
            }

            // Gives every column an empty value set; the ContainsKey guard keeps a repeated name
            // from throwing on Add.
            foreach (var colName in _connectorColumn)
            {
                if (!_columnData.ContainsKey(colName))
                    _columnData.Add(colName, new HashSet<object>());
            }

            _connectorMap = connectorMap;
            _symbolList = symbolList;
            InitListbox();

            btn_applyFilter.Click += btn_applyFilter_Click;
            btn_allClear.Click += btn_allClear_Click;

            btn_addFilter.ButtonClick  += btn_addFilter_ButtonClick;
        }

        /// <summary>
        /// Carries only the connectors that passed the filter, keyed as in the input map.
        /// </summary>
        public event EventHandler<Dictionary<string, Connector>> FilterApplied;
        /// <summary>
        /// Carries each filter column's name mapped to its selected values as strings, including
        /// columns with nothing selected.
        /// </summary>
        public event EventHandler<Dictionary<string, List<string>>> FilterInfo;

        Dictionary<string, Connector> _connectorMap = new Dictionary<string, Connector>();
        /// <summary>
        /// Column name to the distinct values offered in that column's list.
        /// </summary>
        Dictionary<string, HashSet<object>> _columnData = new Dictionary<string, HashSet<object>>();
        List<string> _connectorColumn = new List<string>();
        /// <summary>
        /// Columns already added as filters; the column picker leaves these out so a column cannot
        /// be added twice.
        /// </summary>
        List<string> _selectedColumn = new List<string>();
        /// <summary>
        /// List boxes of the filter groups currently shown, in the order added; apply and clear
        /// walk these, and each box's Tag holds its column name.
        /// </summary>
        List<ListBoxControl> _selectedListBoxControls = new List<ListBoxControl>();
        List<TextEdit> _selectedTextEditControls = new List<TextEdit>();

        /// <summary>
        /// Unknown column names yield an empty sequence, so the list is left empty instead of
        /// throwing.
        /// </summary>
        private IEnumerable<object> GetListData(string colName)
        {
            return _columnData.ContainsKey(colName) ? _columnData[colName] : Enumerable.Empty<object>();

        }
        private void InitListbox()
        {
            // Columns whose options are fixed below and are therefore skipped when values are
            // gathered from connectors.
            var customFilterKey = new HashSet<string> { "Gender", "Status", "Pair"};
       
            // Each fixed list replaces the column's empty set. The Pair and Symbol options are not
            // property values; btn_applyFilter_Click gives them their own tests.
            if (_columnData.ContainsKey("Gender")) _columnData["Gender"] = new HashSet<object> { "Female", "Male"};
            if (_columnData.ContainsKey("Status")) _columnData["Status"] = new HashSet<object> { "Live", "Obsolete"};
            if (_columnData.ContainsKey("Pair")) _columnData["Pair"] = new HashSet<object> { "Connected", "Not Connected" };
            if (_columnData.ContainsKey("Symbol")) _columnData["Symbol"] = new HashSet<object> { "Exists" , "Not Exists"};

            // Gathers every non-null property value across all connectors; the HashSet drops
            // repeats, so three connectors with the same Maker value give one entry.
            foreach (var connector in _connectorMap.Values)
            {
                foreach (var propertyInfo in typeof(Connector).GetProperties())
                {
                    var propertyName = propertyInfo.Name;

                    if (customFilterKey.Contains(propertyName))
                    {
                        continue;
                    }

                    if (_columnData.ContainsKey(propertyName))
                    {
                        var value = propertyInfo.GetValue(connector);
                        if (value != null)
                        {
                            _columnData[propertyName].Add(value);
                        }
                    }
                }
            }
        }
        private void Clear_Click(ListBoxControl listBox, TextEdit textEdit)
        {
            listBox.UnSelectAll();
        }

        /// <summary>
        /// The clear label appears only while at least one item is selected.
        /// </summary>
        private void listBoxControl_SelectedIndexChanged(ListBoxControl listBoxControl, LabelControl listClearButton)
        {
            listClearButton.Visible = listBoxControl.SelectedItems.Count > 0;

        }

        /// <summary>
        /// Rebuilds the list from the column's full value set, not from the items shown now, so
        /// narrowing and widening the search both work.
        /// </summary>
        private void Search_EditValueChanged(object sender, EventArgs e, TextEdit textEdit, ListBoxControl listBoxControl, IEnumerable<object> set)
        {
            string searchText = textEdit.Text.ToLower();
            // Selections are captured first because clearing Items drops them.
            var selectedList = listBoxControl.SelectedItems.ToList();
            // Case-insensitive substring match on each value's string form.
            var filteredList = set.Where(item => item.ToString().ToLower().Contains(searchText)).ToList();

            if (listBoxControl != null)
            {
                // 리스트박스 아이템 초기화
                listBoxControl.Items.Clear();
                listBoxControl.Items.AddRange(filteredList.OrderBy(c => c).Select(i => i.ToString()).ToArray());

                // 선택된 항목 복원
                foreach (var item in selectedList)
                {
                    var index = listBoxControl.Items.IndexOf(item);
                    if (index >= 0)
                    {
                        listBoxControl.SetSelected(index, true);
                    }
                }

                // 검색 텍스트와 일치하지 않아 보이지 않는 선택된 항목을 리스트박스에 다시 추가
                foreach (var selectedItem in selectedList)
                {
                    if (!filteredList.Any(item => item.ToString() == selectedItem.ToString()))
                    {
                        listBoxControl.Items.Add(selectedItem);
                        listBoxControl.SetSelected(listBoxControl.Items.Count - 1, true); // 추가된 항목 선택
                    }
                }
            }
        }

        /// <summary>
        /// Any open splash form is closed before the progress form is shown, and the finally block
        /// closes it even if filtering or an event handler throws.
        /// </summary>
        private void btn_applyFilter_Click(object sender, EventArgs e)
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));


            try
            {
                var filtered = new Dictionary<string, Connector>();

                // A connector is kept only if it passes every list box that has a selection;
                // within one list, matching any selected value is enough. Example: Gender {Male}
                // and Status {Live, Obsolete} keep male connectors of either status.
                foreach (var connector in _connectorMap)
                {
                    bool isMatch = true;
                    foreach (var filter in _selectedListBoxControls)
                    {
                        // A list with nothing selected places no restriction.
                        if (filter.SelectedItems.Count == 0)
                            continue;

                        var filterKey = filter.Tag.ToString();
                        var propertyInfo = connector.Value.GetType().GetProperty(filterKey);

                        if (propertyInfo != null)
                        {
                            var value = propertyInfo.GetValue(connector.Value);
                            // Pair is tested by whether the Pair string is empty: Connected
                            // rejects connectors with an empty Pair, Not Connected rejects those
                            // with a non-empty one.
                            if (filterKey == "Pair")
                            {
                                if ((filter.SelectedItems.Contains("Connected") && string.IsNullOrEmpty(connector.Value.Pair))
                                    || (filter.SelectedItems.Contains("Not Connected") && !string.IsNullOrEmpty(connector.Value.Pair)))
                                {
                                    isMatch = false;
                                    break;
                                }

                                continue;
                            }
                            // Ordinary columns compare the property value's string form with the
                            // selected strings, the same form used to fill the list, so a null
                            // value matches no selection.
                            if (!filter.SelectedItems.Cast<object>().Select(item => item.ToString()).Contains(value?.ToString()))
                            {
                                isMatch = false;
                                break;
                            }
                        }

                        // Reached when Symbol is not a Connector property: Exists keeps connectors
                        // whose Id is in _symbolList and Not Exists keeps those whose Id is not.
                        if (filterKey == "Symbol")
                        {
                            if ((filter.SelectedItems.Contains("Exists") && !_symbolList.Contains(connector.Value.Id))
                                || (filter.SelectedItems.Contains("Not Exists") && _symbolList.Contains(connector.Value.Id)))
                            {
                                isMatch = false;
                                break;
                            }

                        }
                    }
                    if (isMatch)
                        filtered.Add(connector.Key, connector.Value);
                }

                FilterApplied?.Invoke(this, filtered);

                var map = new Dictionary<string, List<string>>();

                // Records every filter list, including ones with no selection, as column name to
                // its selected strings.
                foreach (var item in _selectedListBoxControls)
                {
                    if (item.Tag is string key)
                    {
                        var value = item.SelectedItems.Cast<object>().Select(v => v.ToString()).ToList();
                        map.Add(key, value);
                    }
                }

                FilterInfo?.Invoke(this, map);

            }
            finally
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
            }
        }

        /// <summary>
        /// Selections are cleared before the search boxes, and emptying each box fires its
        /// EditValueChanged, which refills the list with the column's full values and nothing
        /// selected.
        /// </summary>
        private void btn_allClear_Click(object sender, EventArgs e)
        {
            foreach(var listBoxControl in _selectedListBoxControls)
            {
                listBoxControl.UnSelectAll();
            }
            foreach (var textEdit in _selectedTextEditControls)
            {
                textEdit.Text = ""; 
                // Restores the search box placeholder text.
                textEdit.Properties.NullText = "검색";
            }

        }

        /// <summary>
        /// Only the panel button captioned Add Filter opens the column picker; other buttons do
        /// nothing here.
        /// </summary>
        private void btn_addFilter_ButtonClick(object sender, ButtonEventArgs e)
        {
            if (e.Button.Properties.Caption == "Add Filter")
            {
                LabelControl slideMenuButton = new LabelControl()
                {
                    Text = "←",
                    Dock = DockStyle.Top,
                    Cursor = Cursors.Hand
                };
                // The arrow closes the picker without adding a column.
                slideMenuButton.Click += (se, ev) => RemoveOtherControl();

                ListBoxControl list = new ListBoxControl()
                {

                };
                // Offers only the columns not already used as filters.
                list.Items.AddRange(_connectorColumn.Where(c => !_selectedColumn.Contains(c)).ToArray());
                list.Dock = DockStyle.Fill;

                TextEdit searchColumn = new TextEdit()
                {
                    Dock = DockStyle.Top
                };
                searchColumn.Properties.NullValuePrompt = "Search...";
                // Set while the search box rebuilds the picker, so selection changes caused by
                // clearing and refilling Items are not taken as the user picking a column.
                bool refilling = false;
                searchColumn.EditValueChanged += (se, ev) =>
                {
                    refilling = true;
                    FilterListBox(list, searchColumn.Text);
                    refilling = false;
                };

                // Existing controls, including the button panel, are hidden rather than removed;
                // RemoveOtherControl shows the panel again.
                foreach (Control control in addFilterGroup.Controls)
                {
                    control.Visible = false;
                }
                // WinForms docks the last-added control first, so the arrow and search box take
                // the top rows and the list fills the rest.
                addFilterGroup.Controls.Add(list);
                addFilterGroup.Controls.Add(searchColumn);
                addFilterGroup.Controls.Add(slideMenuButton);

                list.SelectedValueChanged += (se, ev) =>
                {
                    if (refilling || list.SelectedItem == null)
                        return;
                    // The column is recorded before its group is built so later pickers leave it
                    // out.
                    _selectedColumn.Add(list.SelectedItem.ToString());
                    var group = CreateColumnFilter(list.SelectedItem.ToString());
                    xtraScrollableControl1.Controls.Add(group);
                    RemoveOtherControl();
                };
            }
        }

        /// <summary>
        /// Builds one column's filter group and registers its list box and search box in the shared
        /// lists used by apply and clear.
        /// </summary>
        private GroupControl CreateColumnFilter(string colName)
        {
            GroupControl groupControl = new GroupControl()
            {
                Text = colName,
                Dock = DockStyle.Left,
                Size = new Size(147,152),
                
            };
           
            // Placed 13 pixels from the group's right edge, using the width at creation: 147 - 13
            // = 134.
            LabelControl deleteButton = new LabelControl()
            {
                Text = "x",
                Location = new Point(groupControl.Width - 13, 3),
                Tag = colName
            };

            


            TextEdit searchTextEdit = new TextEdit()
            {
                Name = colName + "_searchBox",
                Dock = DockStyle.Top,
                Tag = colName,
            };
            searchTextEdit.Properties.NullText = "검색";

            LabelControl listClearButton = new LabelControl()
            {
                Name = colName + "_clear",
                Dock = DockStyle.Bottom,
                Tag = colName,
                Text = "clear",
                Visible = false
            };
            ListBoxControl listBoxControl = new ListBoxControl()
            {
                Name = colName + "_listBox",
                Dock = DockStyle.Fill,
                Tag = colName,
                
            };

            // MultiExtended allows several values per column; btn_applyFilter_Click treats them as
            // alternatives.
            listBoxControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

            try
            {
                // Sorting compares the raw values, so the call sits in the try: if the values
                // cannot be compared the list stays empty and the error is written to the console.
                listBoxControl.Items.AddRange(GetListData(colName).OrderBy(i => i).Select(i => i.ToString()).ToArray());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error adding items to listBoxControl: " + ex.Message);
            }


            listBoxControl.SelectedIndexChanged += (s, e) => listBoxControl_SelectedIndexChanged(listBoxControl, listClearButton);
            // Each edit re-reads the column's full value set from _columnData.
            searchTextEdit.EditValueChanged += (s, e) => Search_EditValueChanged(s, e, searchTextEdit, listBoxControl, GetListData(colName));
            listClearButton.Click += (s, e) => Clear_Click(listBoxControl, searchTextEdit);
            
            // Disposing the group removes it and its child controls from the scroll area;
            // unregistering the column lets it be picked again and stops apply and clear from
            // touching its disposed controls.
            deleteButton.Click += (sender, e) =>
            {
                LabelControl lb = sender as LabelControl;
                groupControl.Dispose();
                _selectedColumn.Remove(lb.Tag?.ToString());
                _selectedListBoxControls.Remove(listBoxControl);
                _selectedTextEditControls.Remove(searchTextEdit);
            };

            groupControl.Controls.Add(listBoxControl);
            groupControl.Controls.Add(searchTextEdit);
            groupControl.Controls.Add(listClearButton);
            groupControl.Controls.Add(deleteButton);

            _selectedListBoxControls.Add(listBoxControl);
            _selectedTextEditControls.Add(searchTextEdit);

            return groupControl;
        }
        /// <summary>
        /// Walks backwards so removing a control does not shift the ones still to visit; controls
        /// whose Text matches the given string are kept and shown again, all others are removed.
        /// </summary>
        private void RemoveOtherControl()
        {
            for (var i = addFilterGroup.Controls.Count - 1; i >= 0; i--)
            {
                var control = addFilterGroup.Controls[i];
                if (control.Text != "windowsUIButtonPanel1")
                {
                    addFilterGroup.Controls.Remove(control);
                }
                else
                {
                    control.Visible = true;
                }
            }
        }
        /// <summary>
        /// Refills the column picker with unused columns whose names contain the search text,
        /// ignoring case; empty text lists every unused column.
        /// </summary>
        private void FilterListBox(ListBoxControl list, string searchText)
        {
            if (!string.IsNullOrEmpty(searchText))
            {
                list.Items.Clear();
                searchText = searchText.ToLower();
                var items = _connectorColumn.Where(c => c.ToString().ToLower().Contains(searchText) && !_selectedColumn.Contains(c)).ToArray();
                list.Items.AddRange(items);
            }
            else
            {
                list.Items.Clear();
                var items = _connectorColumn.Where(c => !_selectedColumn.Contains(c)).ToArray();
                list.Items.AddRange(items);
            }
        }
        #region 팝업컨트롤
        /// <summary>
        /// The popup container, not this user control, is what appears at the given position.
        /// </summary>
        public void Show(IDXMenuManager manager, Control control, Point pos) => popupControlContainer1.Show(manager, control, pos);
        bool IDXDropDownControl.Visible => Visible;
        void IDXDropDownControl.Hide() => Hide();
        #endregion

    }

}
