/*
 * Shows one part number's option-filtered cost BOM next to the manufacturing BOM on two tabs:
 * housings against usage rows, and wires against sub-list rows. All the data work happens in the
 * constructor. SetOptionBom filters items by option and merges housings, SetUsage and SetSubList
 * turn the DataTables into lists, CompareData and SortMBomSub record matching codes and circuits,
 * and SetDataSort2 builds an aligned row order. SetGrid binds either the plain sorted lists or the
 * aligned ones, depending on the Sort check button, and the RowStyle handlers tint rows whose key
 * is in a matching list. A right-click on a housing row, or the Pn View button, makes a
 * FindCostItemsTool the controller of the design found by _designId.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex.Controller;
// using ZenbeNex.Model.Model; (no file declares this namespace)
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using System.Collections.Generic;
using System;
using WiringSystem.Presentor.Helper;
using System.Data;
using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CompareCostBomForm : DevExpress.XtraEditors.XtraForm
    {
        private List<IHarnessDesign> _designs;
        private TabbedView _tabbedView;

        private string _designId;
        private PartList _pn;

        /// <summary>
        /// Raw inputs as passed in. Both are also handed unfiltered to ViewOptionDesign by the Pn
        /// View button.
        /// </summary>
        List<WireOptionBomItem> _wireBom;
        List<HsgOptionBomItem> _hsgBom;
        private DataTable _subList;
        private DataTable _usage;
        /// <summary>
        /// Maps a Category/CostCode/VenCode/TalrimexCode key to the FigureIDs of every housing
        /// merged into that row. The right-click menu looks up its figures here by the same key.
        /// </summary>
        private Dictionary<string, List<string>> _hsgBomFigureIdList;

        /// <summary>
        /// TalrimexCodes that have an MBom with the same InternalNumber and an equal quantity. The
        /// Hsg and Usage grids tint rows found here.
        /// </summary>
        List<string> _matchingList;
        /// <summary>
        /// Wire circuits whose sub-list a_dim equals the wire length in millimetres. The Wire and
        /// SubList grids tint rows found here.
        /// </summary>
        List<string> _matchingSubList;
        private List<WireOptionBomItem> _wireBomList;
        private List<MBomSub> _mBomSubList;
        /// <summary>
        /// Option-filtered, merged and sorted housings. The version with suffix 2 holds the same
        /// items in the aligned order built by SetDataSort2.
        /// </summary>
        private List<HsgOptionBomItem> _hsgBomList;
        private List<HsgOptionBomItem> _hsgBomList2;
        private List<MBom> _mBomList;
        private List<MBom> _mBomList2;

        public CompareCostBomForm(List<IHarnessDesign> designs, TabbedView tabbedView, string designId, PartList pn,
            List<WireOptionBomItem> wireBom, List<HsgOptionBomItem> hsgBom,
            DataTable subList, DataTable usage)
        {
            InitializeComponent();

            _designs = designs; 
            _tabbedView = tabbedView;
            _designId = designId; //디자인id
            _pn = pn; //pn
            _wireBom = wireBom; //와이어 bom
            _hsgBom = hsgBom; //hsg BOM
            _subList = subList; //제조 Sub
            _usage = usage; //제조 BOM

            labelControlPN.Text = pn.PartNumber;

            gridControlHsgBom.MouseClick += gridControlHsgBom_MouseClick;

            gridViewHsgBom.CustomDrawRowIndicator += gridViewHsgBom_CustomDrawRowIndicator;
            gridViewHsgBom.RowStyle += gridViewHsgBom_RowStyle;

            gridViewUsage.CustomDrawRowIndicator += gridViewUsage_CustomDrawRowIndicator;
            gridViewUsage.RowStyle += gridViewUsage_RowStyle;

            gridViewWireBom.CustomDrawRowIndicator += gridViewWireBom_CustomDrawRowIndicator;
            gridViewWireBom.RowStyle += gridViewWireBom_RowStyle;

            gridViewSubList.CustomDrawRowIndicator += gridViewSubList_CustomDrawRowIndicator;
            gridViewSubList.RowStyle += gridViewSubList_RowStyle;

            // Must run first, because CompareData, SetDataSort2 and SortMBomSub all read
            // _hsgBomList or _wireBomList, which it builds.
            SetOptionBom();//Option 적용

			// SetUsage must come before CompareData, which needs _mBomList, and CompareData must
			// come before SetDataSort2, which needs _matchingList. With no usage table,
			// _hsgBomList2 and _mBomList2 stay null, so in the default Sort2 state the Hsg tab has
			// nothing bound.
			if (_usage != null)
			{
				SetUsage();
				CompareData();
				SetDataSort2();
			}

            if (_subList != null)
            {
                SetSubList();
            }

            // The check button starts unchecked, so the first binding uses the Sort2 lists.
            SetGrid();
        }

        private void SetGrid()
        {
            // Every DataSource is cleared before it is reassigned, so each grid rebinds on every
            // sort switch, even when the list object is the same one.
            gridControlHsgBom.DataSource = null;
            gridControlUsage.DataSource = null;
            gridControlWireBom.DataSource = null;
            gridControlSubList.DataSource = null;

            // Checked (text "Sort1") shows each side in its own sorted order. Unchecked (text
            // "Sort2") shows the aligned lists. The wire and sub-list grids get the same lists in
            // both states.
            if (checkButtonChangeSort.Checked)
            {
                gridControlHsgBom.DataSource = _hsgBomList;
                gridControlUsage.DataSource = _mBomList;
                gridControlWireBom.DataSource = _wireBomList;
                gridControlSubList.DataSource = _mBomSubList;
            }
            else
            {
                gridControlHsgBom.DataSource = _hsgBomList2;
                gridControlUsage.DataSource = _mBomList2;
                gridControlWireBom.DataSource = _wireBomList;
                gridControlSubList.DataSource = _mBomSubList;
            }

            gridControlHsgBom.RefreshDataSource();
            gridControlUsage.RefreshDataSource();
            gridControlWireBom.RefreshDataSource();
            gridControlSubList.RefreshDataSource();

            gridViewHsgBom.BestFitColumns();
            gridViewUsage.BestFitColumns();
            gridViewWireBom.BestFitColumns();
            gridViewSubList.BestFitColumns();

			// Columns exist only once a list is bound, so hiding is skipped when the Hsg grid has
			// no data. Only Category, CostCode, VenCode, TalrimexCode and Qty stay visible.
			if (gridControlHsgBom.DataSource != null)
			{
				foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewHsgBom.Columns)
				{
					if (column.FieldName == "Category" || column.FieldName == "CostCode" || column.FieldName == "VenCode" || column.FieldName == "TalrimexCode" || column.FieldName == "Qty")
					{
					}
					else
					{
						column.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Builds the Sort2 lists. Matched Hsg items go first, in _hsgBomList order, each followed
		/// on the MBom side by the first not yet placed MBom with the same InternalNumber. That way row N on the
		/// left and row N on the right hold the same part for every match. Unmatched items follow
		/// on each side in their original sorted order.
		/// </summary>
		private void SetDataSort2()
		{
			_hsgBomList2 = new List<HsgOptionBomItem>();
			_mBomList2 = new List<MBom>();

			// 문자 숫자가 같은것들을 먼저 꺼내서 정렬한다.
			foreach (HsgOptionBomItem hsg in _hsgBomList)
			{
				if (!_matchingList.Contains(hsg.TalrimexCode))
					continue;

				_hsgBomList2.Add(hsg);

				foreach (MBom mBom in _mBomList)
				{
					// The Contains check stops one MBom from being paired twice when several
					// housing rows share a TalrimexCode. Example: housings [A(X), B(Y), C(Z)] with
					// X and Z matched, and MBoms [Z1, W, X1], give left [A, C, B] and right [X1,
					// Z1, W].
					if (mBom.InternalNumber == hsg.TalrimexCode && !_mBomList2.Contains(mBom))
					{
						_mBomList2.Add(mBom);
						break;
					}
				}
			}

			foreach (HsgOptionBomItem h in _hsgBomList)
			{
				if (_matchingList.Contains(h.TalrimexCode))
					continue;

				_hsgBomList2.Add(h);
			}

			foreach (MBom m in _mBomList)
			{
				if (_mBomList2.Contains(m))
					continue;

				_mBomList2.Add(m);
			}
		}

		/// <summary>
		/// Both branches rebind through SetGrid; only the button caption differs.
		/// </summary>
		private void checkButtonChangeSort_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkButtonChangeSort.Checked)
			{
				checkButtonChangeSort.Text = "Sort1";
				SetGrid();
			}
			else
			{
				checkButtonChangeSort.Text = "Sort2";
				SetGrid();
			}
		}

		private void gridControlHsgBom_MouseClick(object sender, MouseEventArgs e)
		{
			// Only a right-click opens the menu. Rows that are not housing items, or that have no
			// FigureID, get no menu.
			if (e.Button != MouseButtons.Right)
				return;

			//우측 클릭 메뉴 보이기
			var view = (ColumnView)gridControlHsgBom.FocusedView;
			//그리드에서 작업중인 row
			var row = view.GetFocusedRow();
			if (row == null)
				return;

			var hsgObj = row as HsgOptionBomItem;
			if (hsgObj == null)
				return;

			if (string.IsNullOrEmpty(hsgObj.FigureID))
				return;

			var menu = new ContextMenu();
			var mItem1 = new MenuItem();
			// The clicked item travels in Tag, so the click handler does not depend on which row
			// has focus later.
			mItem1.Tag = hsgObj;
			mItem1.Text = "Find Design (&F)";
			mItem1.Click += mItem1_Click;
			menu.MenuItems.Add(mItem1);
			menu.Show(gridControlHsgBom, new Point(e.X, e.Y));
		}

		private void mItem1_Click(object sender, System.EventArgs e)
		{
			var menuItem = sender as MenuItem;
			var hsgTag = menuItem.Tag as HsgOptionBomItem;

			// Builds the key exactly as SumPnHsgBom does, so it finds the entry created when this
			// row was merged.
			var key = hsgTag.Category + "/" + hsgTag.CostCode + "/" + hsgTag.VenCode + "/" + hsgTag.TalrimexCode;

			// The design is looked up again on each click, and nothing happens if no design with
			// _designId is found.
			IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(_designs, _tabbedView, _designId);
			if (design == null)
				return;

			var findControllerCostItems = new FindCostItemsTool(design, key, _hsgBomFigureIdList[key], 1.5, true, null, null);
			// Setting the design's Controller hands later interaction with the design to the find
			// tool.
			design.Presentor.Controller = findControllerCostItems;
		}

		private void gridViewSubList_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			SetIndicator(sender, e);
		}

		private void gridViewWireBom_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			SetIndicator(sender, e);
		}

		private void gridViewHsgBom_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			SetIndicator(sender, e);
		}

		private void gridViewUsage_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			SetIndicator(sender, e);
		}

		// rowhandle number set
		private void SetIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
		{
			var gridView = sender as GridView;
			if (gridView.IsValidRowHandle(e.RowHandle))
				e.Info.DisplayText = (e.RowHandle + 1).ToString();
		}

        /// <summary>
        /// A housing matches only when an MBom has the same code and its Qty, converted by
        /// CostHelper.ObjToDouble, equals the housing's Qty. For example, Qty 4 against "4"
        /// matches, but 4 against "3" does not. Empty and "-" codes are never compared.
        /// </summary>
        private void CompareData()
        {
            _matchingList = new List<string>();

            foreach (var hsg in _hsgBomList)
            {
                if (string.IsNullOrEmpty(hsg.TalrimexCode))
                {
                    continue;
                }
                    
                if (hsg.TalrimexCode == "-")
                    continue;

                foreach (var mBom in _mBomList)
                {
                    if (hsg.TalrimexCode == mBom.InternalNumber)
                    {
                        if (hsg.Qty == CostHelper.ObjToDouble(mBom.Qty))
                        {
                            _matchingList.Add(hsg.TalrimexCode);
                            // Stops at the first equal-quantity MBom, so each housing row adds its
                            // code at most once. Two housing rows with the same TalrimexCode can
                            // still both add it.
                            break;
                        }
                    }
                }
            }
        }

        private void SetSubList()
        {
            if (_subList == null)
                return;

            var mBomSubList = new List<MBomSub>();

            // The DataRow indexer throws if a named column is missing from the table. A DBNull
            // cell becomes an empty string through ToString.
            foreach (DataRow row in _subList.Rows)
            {
                var mBomSub = new MBomSub();
                mBomSub.cir_no = row["cir_no"].ToString();
                mBomSub.sq = row["sq"].ToString();
                mBomSub.color = row["color"].ToString();
                mBomSub.a_dim = row["a_dim"].ToString();
                mBomSubList.Add(mBomSub);
            }

            SortMBomSub(ref mBomSubList);
            _mBomSubList = mBomSubList;
        }

        private void SetUsage()
        {
            if (_usage == null)
                return;

            List<MBom> mBomList = new List<MBom>();

            foreach (DataRow row in _usage.Rows)
            {
                MBom mBom = new MBom();
                mBom.Type = row["Type"].ToString();
                mBom.InternalNumber = row["Internal Number"].ToString();
                mBom.ManufacturerNumber = row["Manufacturer Number"].ToString();
                mBom.Description = row["Description"].ToString();
                mBom.Qty = row["Qty"].ToString();
                mBom.Dim = row["Dim"].ToString();
                mBomList.Add(mBom);
            }

            SortMBom(ref mBomList);
            _mBomList = mBomList;
        }

        /// <summary>
        /// Despite the name, the list order is left as read. Only the first sub row with the same
        /// circuit is checked for each wire. A circuit matches when a_dim equals NetLen times 1000;
        /// for example, NetLen 1.25 matches a_dim "1250". This relies on _wireBomList being built
        /// by SetOptionBom.
        /// </summary>
        private void SortMBomSub(ref List<MBomSub> mBomSubList)
        {
            _matchingSubList = new List<string>();

            var findSubList = new List<MBomSub>();

            //SubList 와 Wire Bom중 일치 하는 항목 추출
            foreach (var wire in _wireBomList)
            {
                foreach (var sub in mBomSubList)
                {
                    if (wire.Circuit == sub.cir_no)
                    {
                        findSubList.Add(sub);

                        var dim = CostHelper.ObjToDouble(sub.a_dim);
                        var wDim = CostHelper.ObjToDouble(wire.NetLen) * 1000;
                        if (dim == wDim)
                            _matchingSubList.Add(wire.Circuit);
                        break;
                    }
                }
            }
        }

        private void SortMBom(ref List<MBom> mBomList)
        {
            // All keys are strings, so Qty sorts as text: "10" comes before "9".
            mBomList.Sort((p1, p2) =>
            {
                if (p1.Type != p2.Type) return p1.Type.CompareTo(p2.Type);
                if (p1.InternalNumber != p2.InternalNumber) return p1.InternalNumber.CompareTo(p2.InternalNumber);
                if (p1.ManufacturerNumber != p2.ManufacturerNumber) return p1.ManufacturerNumber.CompareTo(p2.ManufacturerNumber);
                if (p1.Qty != p2.Qty) return p1.Qty.CompareTo(p2.Qty);
                if (p1.Description != p2.Description) return p1.Description.CompareTo(p2.Description);
                else return p1.Dim.CompareTo(p2.Dim);
            });
        }

        private void gridViewSubList_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = sender as GridView;

            // Negative row handles are not data rows, such as group rows, so they are never
            // tinted.
            if (e.RowHandle < 0)
                return;

            if (_matchingSubList == null) return;
            if (_matchingSubList.Count == 0) return;

            // Matching uses the cell's display text, so a display format on cir_no would change
            // which rows match.
            string cellText = gridView.GetRowCellDisplayText(e.RowHandle, gridView.Columns["cir_no"]);

            // Alpha 100 gives a translucent blue, so the row text stays readable.
            if (_matchingSubList.Contains(cellText))
                e.Appearance.BackColor = Color.FromArgb(100, Color.Blue);
        }

        private void gridViewWireBom_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = sender as GridView;

            if (e.RowHandle < 0)
                return;

            if (_matchingSubList == null) return;
            if (_matchingSubList.Count == 0) return;

            // Uses the same circuit list as the SubList grid, so a matching circuit is tinted on
            // both sides of the Wire tab.
            string cellText = gridView.GetRowCellDisplayText(e.RowHandle, gridView.Columns["Circuit"]);

            if (_matchingSubList.Contains(cellText))
                e.Appearance.BackColor = Color.FromArgb(100, Color.Blue);
		}

        private void gridViewUsage_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = sender as GridView;

            if (e.RowHandle < 0)
                return;

            if (_matchingList == null) return;
            if (_matchingList.Count == 0) return;

            // Usage rows are keyed by InternalNumber, and the Hsg grid by TalrimexCode, so a
            // matched code is tinted on both sides.
            string cellText = gridView.GetRowCellDisplayText(e.RowHandle, gridView.Columns["InternalNumber"]);

            if (_matchingList.Contains(cellText))
                e.Appearance.BackColor = Color.FromArgb(100, Color.Blue);
        }

        private void gridViewHsgBom_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView gridView = sender as GridView;

            if (e.RowHandle < 0)
                return;

            if (_matchingList == null) return;
            if (_matchingList.Count == 0) return;

            string cellText = gridView.GetRowCellDisplayText(e.RowHandle, gridView.Columns["TalrimexCode"]);

            if (_matchingList.Contains(cellText))
                e.Appearance.BackColor = Color.FromArgb(100, Color.Blue);
        }

        //Option 적용
        private void SetOptionBom()
        {
            //Wire BOM
            var optWireBom = new List<WireOptionBomItem>();
            if (_wireBom != null)
            {
                foreach (var wire in _wireBom)
                {
                    // Only the exact spellings "STD" and "std" are always kept. Any other option
                    // string, mixed case included, goes through _pn.Pass.
                    if (wire.Option == "STD" || wire.Option == "std")
                    {
                        optWireBom.Add(wire);
                    }
                    else
                    {
                        //option check
                        if (_pn.Pass(wire.Option))
                        {
                            optWireBom.Add(wire);
                        }
                    }
                }
            }
            _wireBomList = optWireBom;

            //HSG BOM
            var optHsgBom = new List<HsgOptionBomItem>();
            if (_hsgBom != null)
            {
                foreach (var hsg in _hsgBom)
                {
                    if (hsg.Option == "STD" || hsg.Option == "std")
                    {
                        optHsgBom.Add(hsg);
                    }
                    else
                    {
                        //option check
                        if (_pn.Pass(hsg.Option))
                        {
                            optHsgBom.Add(hsg);
                        }
                    }
                }
            }

            // Reset before merging, because SumPnHsgBom adds one entry per new key and throws on a
            // duplicate key.
            _hsgBomFigureIdList = new Dictionary<string, List<string>>();

            //옵션 적용된 hsgbom들 정리 ( 특정 CostCode 제외 )
            var pnHsgBom = new List<HsgOptionBomItem>();
            foreach (var hsg in optHsgBom)
            {
                // Skips ETC00000 items whose VenCode is two characters ending in 'W', and every
                // EARTH item. The wire list gets no such exclusions.
                if (hsg.CostCode == "ETC00000" && hsg.VenCode.Length == 2 && hsg.VenCode[hsg.VenCode.Length-1] == 'W')
                    continue;

                if (hsg.Category == "EARTH")
                    continue;

                SumPnHsgBom(ref pnHsgBom, hsg);
            }
            SortPnHsgBom(ref pnHsgBom);
            _hsgBomList = pnHsgBom;
        }

        //옵션 적용된 Hsg List 
        private void SumPnHsgBom(ref List<HsgOptionBomItem> sumPnHsgBom, HsgOptionBomItem hsg)
        {
            var isContains = false;
            var key = hsg.Category + "/" + hsg.CostCode + "/" + hsg.VenCode + "/" + hsg.TalrimexCode;

            foreach (var sumHsg in sumPnHsgBom)
            {
                // Four fields make the merge key. Qty is not part of it, so items with different
                // quantities are summed together.
                if (sumHsg.Category == hsg.Category &&
                    sumHsg.CostCode == hsg.CostCode &&
                    sumHsg.VenCode == hsg.VenCode &&
                    sumHsg.TalrimexCode == hsg.TalrimexCode)
                {
                    // The first item of each key is kept as it is, not copied, so this sum changes
                    // that object, which is also an element of _hsgBom. Example: two items with
                    // the same key and Qty 2 and 3 become one row with Qty 5 and figures [f1, f2].
                    sumHsg.Qty = sumHsg.Qty + hsg.Qty;
                    isContains = true;
                    _hsgBomFigureIdList[key].Add(hsg.FigureID);
                    break;
                }
            }

            if (!isContains)
            {
                // The list and the dictionary gain a key together, so each key always has exactly
                // one merged row.
                sumPnHsgBom.Add(hsg);
                _hsgBomFigureIdList.Add(key, new List<string> { hsg.FigureID });
            }
        }

        /// <summary>
        /// The order is Category, CostCode, TalrimexCode, VenCode, then Qty. TalrimexCode sorts
        /// before VenCode, unlike the key order.
        /// </summary>
        private void SortPnHsgBom(ref List<HsgOptionBomItem> sumPnHsgBom)
        {
            sumPnHsgBom.Sort((p1, p2) =>
            {
                if (p1.Category != p2.Category) return p1.Category.CompareTo(p2.Category);
                if (p1.CostCode != p2.CostCode) return p1.CostCode.CompareTo(p2.CostCode);
                if (p1.TalrimexCode != p2.TalrimexCode) return p1.TalrimexCode.CompareTo(p2.TalrimexCode);
                if (p1.VenCode != p2.VenCode) return p1.VenCode.CompareTo(p2.VenCode);
                else return p1.Qty.CompareTo(p2.Qty);
            });
        }

        private void simpleButtonPnView_Click(object sender, EventArgs e)
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(_designs, _tabbedView, _designId);
            if (design == null)
                return;

            // ViewOptionDesign gets the unfiltered BOMs, so the option test is applied below, to
            // the map keys.
            ViewOptionDesign viewOpt = new ViewOptionDesign(design, _wireBom, _hsgBom);

            if (viewOpt.OptionFigureIdMap == null)
                return;
            if (viewOpt.OptionFigureIdMap.Count == 0)
                return;

            var figureIds = new List<string>();
            // Keeps figures under STD keys and under options the part number passes. Each FigureID
            // is added once, even if several options list it.
            foreach (var map in viewOpt.OptionFigureIdMap)
            {
                if(map.Key == "STD" || map.Key == "std")
                {
                    foreach(var pair in map.Value)
                    {
                        if (!figureIds.Contains(pair.SecondItem))
                            figureIds.Add(pair.SecondItem);
                    }
                }
                else
                {
                    if (_pn.Pass(map.Key))
                    {
                        foreach (var pair in map.Value)
                        {
                            if (!figureIds.Contains(pair.SecondItem))
                                figureIds.Add(pair.SecondItem);
                        }
                    }
                }
            }

            // Yellow pen and brush are passed to the find tool for this view, while the
            // right-click search passes null for both.
            Pen pen = new Pen(Color.Yellow, 2f);
            Brush brush = Brushes.Yellow;
            var findControllerOptionBom = new FindCostItemsTool(design, _pn.PartNumber, figureIds, 0.0, false, pen, brush);
            design.Presentor.Controller = findControllerOptionBom;
        }
    }
}
