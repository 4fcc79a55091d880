/*
 * Shows a pin-selection dialog for a part connectivity: it lists pin numbers 1 up to the part
 * library's cavity count in a grid, greys out numbers already in use, and exposes the chosen
 * numbers as strings in _selPins. The constructor builds the designer controls and binds the grid
 * to _dataTable; the caller then runs Excuteable, which checks the part, its library and its
 * existing pin mappings and fills the table through FillDataSet. The OK button and a grid
 * double-click both collect enabled pins, check the required count, the library capacity and
 * shared-pin conflicts, and on success set _canCreate and close the form. When a check fails,
 * _selPins is cleared and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Figures;
// using Lemonade.Etc; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;

namespace CircuitDesignPresentor.Gui.Etc
{
    public class FrmPinSelector : DevExpress.XtraEditors.XtraForm
    {
        #region - Fields..

        /// <summary>
        /// Design whose project, localizer, shared pin flags and presentor are read by every step
        /// below.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Connectivity of the part whose pins are being chosen; Excuteable stops with a message
        /// when it is null.
        /// </summary>
        private EntityConn _parentCvty;
        /// <summary>
        /// Pin manager of the parent part, set in Excuteable; it stays null when none is found or
        /// when a non-shared part's manager is removed.
        /// </summary>
        private PinManager _pinMgr;
        /// <summary>
        /// When true, Excuteable and both confirm paths skip the checks that compare selections
        /// against the library pin count.
        /// </summary>
        private bool _pinMapMode;

        /// <summary>
        /// Passed to the symbol lookup in Excuteable and read afterwards to find the symbol ids
        /// listed for the part's library.
        /// </summary>
        private Dictionary<string, List<string>> _libToSymbolIds;
        /// <summary>
        /// Symbol figure containers keyed by symbol id; their keys drive the symbol document
        /// lookup.
        /// </summary>
        private Dictionary<string, BasicFigureContainer> _symbolMap;
        /// <summary>
        /// Symbol documents keyed by symbol id; the first symbol's hole count is compared with the
        /// library cavity count.
        /// </summary>
        private Dictionary<string, SymbolDocument> _symdocMap;
        #endregion

        #region - Properties ..

        /// <summary>
        /// Localizer taken from the application; it must be set before Init, because InitGrid reads
        /// captions from it.
        /// </summary>
        Localization.MenuLocalizer _lcz;

        /// <summary>
        /// Result flag for the caller: it is set to true only after a confirm path passes every
        /// check.
        /// </summary>
        public bool _canCreate { get; set; }
        /// <summary>
        /// Selected pin numbers as strings, converted from the int values written into the
        /// string-typed _colName column.
        /// </summary>
        public List<string> _selPins { get; set; }

        /// <summary>
        /// Library cavity count, i.e. the number of grid rows FillDataSet creates.
        /// </summary>
        private int _numOfLibPin = 0;
        /// <summary>
        /// Count of pins FillDataSet found in use; it is added to in each call and never reset.
        /// </summary>
        private int _existPinCnt = 0;
        /// <summary>
        /// Exact number of pins the user must pick; 0 turns the exact-count check off.
        /// </summary>
        private int _shouldSelPinCnt = 0;
        #endregion


        public FrmPinSelector(ICircuitDesign dgn, EntityConn pCvty, int shouldSelPinCnt = 0)
        {
            // The designer controls, including _dataTable and its columns, must exist before the
            // fields and the grid binding below use them.
            InitializeComponent();

            _canCreate = false;
            _selPins = new List<string>();

            _design = dgn;
            _parentCvty = pCvty;
            _pinMgr = null;

            // Set before Init, since InitGrid reads column captions through it.
            _lcz = _design.App.Localizer;

            _libToSymbolIds = new Dictionary<string, List<string>>();
            _symbolMap = new Dictionary<string, BasicFigureContainer>();
            _symdocMap = new Dictionary<string, SymbolDocument>();

            _pinMapMode = false;

            _numOfLibPin = 0;
            _existPinCnt = 0;
            _shouldSelPinCnt = shouldSelPinCnt;

            Init();
        }

        private void Init()
        {
            
            // Greys out disabled rows by reading the Enable column when each cell is drawn.
            Gv_PinSelection.RowCellStyle += Gv_PinSelection_RowCellStyle;

            //  Grid 초기화
            InitGrid();
        }

        #region - Functions ..

        /// <summary>
        /// Checks whether pins can be picked for the parent part and fills the grid; it returns
        /// false and reports a message at the first failed check. When pinMapMode is false, a part
        /// whose pins are all mapped is rejected. The dialog's contents depend on this call.
        /// </summary>
        public bool Excuteable(bool pinMapMode = false)
        {
            _pinMapMode = pinMapMode;
            bool checkPinNumberToTheLibrary = !_pinMapMode;

            if (_parentCvty == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.PlsSelectPartWithPins);
                return false;
            }

            // Shared entity manager, passed to the child pin-mapping query further down.
            var entMgr = _design.Project.ShareEntityMgrFromMemory;

            var pep = FindQueries.EntityByCvty<EntityPack>(_design, _parentCvty);
            if (pep == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Cant_find_any_parent_library);
                return false;
            }
            // A part without a library id gives no cavity count, so it returns with no message.
            if (string.IsNullOrEmpty(pep.LibraryId)) return false;

            // For a non-shared part, a pin manager that already holds mapped pin numbers is
            // removed from the project, and no manager is used. A shared part keeps the manager
            // found with the shared flag.
            if (!_parentCvty.Shared)
            {
                _pinMgr = _design.Project.FindPinManager(pep.Id, false);
                if (_pinMgr !=null && _pinMgr.MappedPinNumberCount > 0)
                {
                    _design.Project.RmvPinManager(pep.Id);
                    _pinMgr = null;
                }
            }
            else
            {
                _pinMgr = _design.Project.FindPinManager(pep.Id, true);
            }


            // Loads the main general-view symbol for the part's library, then that symbol's
            // documents from the symbol collection.
            _symbolMap = NetObjGetter.GetMainSymbolFcMapByLibraryIds(new List<string> { pep.LibraryId }, SymbolViewType.General, _libToSymbolIds);
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Doc.ToString());
            _symdocMap = NetObjGetter.FindDocuments<SymbolDocument>(dbName, CollectionNames.Symbols, _symbolMap.Keys);


            //Inline 관련인 경우에는 Connector Pin 정보를 기준으로 한다.
            bool unableAll = false;
            // Cavity count of the mating connector's library for an inline connector; -1 means
            // there is none, and the upper pin limit is then not applied.
            int matchLibCavities = -1;
            string captiontip = _lcz.GetCaption(MenuStrings.ConnectableWithInlineConnector);
            // For an inline connector, the library of the connected object must match; otherwise
            // the warning names that library and the method stops.
            if (BoolQueries.InlineConnector(pep, _parentCvty))
            {
                EntityPack ep;
                if (LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, _parentCvty, out ep) == false)
                {
                    if (ep == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.Cant_find_any_parent_library);
                        return false;
                    }

                    captiontip = (captiontip + "(" + ep.Name + ")");
                    _design.App.AppendOutputTxt(captiontip);
                    return false;
                }

                // When a mating pair is returned, its cavity count limits the usable pins. A false
                // second item, or a count of 0 or less, disables every row.
                var ret = LibraryCheckHelper.CanCreateMatchConnectorPin(_design, pep, _parentCvty);
                if (ret != null)
                {
                    var pairPn1 = MemCachedPartLib.LstDtDr(ret.FirstItem.LibraryId);
                    if (MemCachedPartLib.Exists(pairPn1)) matchLibCavities = MemCachedPartLib.NumOfCavities(pairPn1);
                    unableAll = !ret.SecondItem;

                    if (matchLibCavities <= 0)
                        unableAll = true;
                }

            }

            // -999 marks "no symbol hole count found", which skips the mismatch notice below.
            int symbolCnt = -999;
            if (_libToSymbolIds.Count != 0)
            {
                if (_libToSymbolIds.ContainsKey(pep.LibraryId))
                {
                    var symIds = _libToSymbolIds[pep.LibraryId];        //  라이브러리 에 해당하는 심볼 아이디
                    // Only the first symol listed for the library is used, and only when it has
                    // default figures.
                    var symbolId = symIds.First();
                    if (_symbolMap.ContainsKey(symbolId))
                    {
                        var symbolFc = _symbolMap[symbolId];
                        if (symbolFc.DefaultFigures.Count() != 0)
                        {
                            var symDoc = _symdocMap[symbolId];
                            if (symDoc != null)
                            {
                                symbolCnt = symDoc.Holes.Count;
                            }
                        }
                    }
                }
            }

            // The part library's cavity count sets how many pin rows are built.
            var pairPn = MemCachedPartLib.LstDtDr(pep.LibraryId);
            string msg = _lcz.GetCaption(MenuStrings.Failed_to_load_part_library);
            if (!MemCachedPartLib.Exists(pairPn))
            {
                _design.App.AppendOutputTxt(msg);
                return false;
            }
            var numOfCav = MemCachedPartLib.NumOfCavities(pairPn);

            var pinMappingInfoList = FindQueries.AllDesignChildPinMapInfos(_design, entMgr, _parentCvty);
            if (pinMappingInfoList == null) return false;

            bool canCreate = true;
            int npins = numOfCav;
            // Example: 8 cavities and 8 existing child pin mappings leave nothing to pick. With a
            // mating library of 4 cavities and 5 mappings, the warning instead reports 4.
            if (checkPinNumberToTheLibrary && pinMappingInfoList.Count >= numOfCav) canCreate = false;
            if (matchLibCavities > 0 && pinMappingInfoList.Count >= matchLibCavities)
            {
                npins = matchLibCavities;
                canCreate = false;
            }

            // The warning and return apply only outside pin-map mode; in pin-map mode the dialog
            // opens even when canCreate is false.
            if (checkPinNumberToTheLibrary && !canCreate)
            {
                XtraMessageBox.Show(
                        _lcz.GetCaption(MenuStrings.There_are_no_pins_to_choose) + ":'" + npins + "'"
                        , _lcz.GetCaption(MenuStrings.Warning)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                return false;
            }


            // A symbol hole count that differs from the cavity count only raises a notice; the
            // grid is still filled from the cavity count.
            if (symbolCnt != -999 && symbolCnt != numOfCav)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.Pin_count_mismatch), _lcz.GetCaption(MenuStrings.CAPTION_CIRCUIT_DESIGN), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            FillDataSet(numOfCav, matchLibCavities, pinMappingInfoList, pep, unableAll);
            Gv_PinSelection.BestFitColumns();
            labelControl_Title.Text = _lcz.GetCaption(MenuStrings.Part) + ": " + pep.Name;
            // Shows the number of pins counted as used over the library pin count, e.g. "3 / 8".
            labelControl_Title.Text += " " + _lcz.GetCaption(MenuStrings.Avail_Pin) + ": " + _existPinCnt + " / " + _numOfLibPin;


            #region - 윈도우 크기 보정 ..
            // Widens the form to the title label plus 20 pixels when the label is wider than the
            // form.
            if (WindowState != FormWindowState.Minimized)
            {
                if (labelControl_Title.FindForm().Width < labelControl_Title.ClientSize.Width)
                    this.Width = labelControl_Title.ClientSize.Width + 20;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Adds one row per pin number 1..numOfCav, marking each row used or free and enabled or
        /// disabled, and records the used count. A pin is used when a child pin mapping carries
        /// that number. Otherwise the pin manager decides, unless this design's shared-pin flags
        /// hold an entry for the number, in which case that flag decides.
        /// </summary>
        private void FillDataSet(int numOfCav, int otherSideNumOfPins, List<PinMappingInfo> chdPinInfos, EntityPack pep, bool unableAll)
        {
            _numOfLibPin = numOfCav;
            int sortNum = 1;
            var supe = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pep.Id);
            var designs = _design.Project.LiveDesigns;
            for (int i = 1; i <= _numOfLibPin; i++)
            {
                var used = false;
                // Pin mappings are matched on their number, so pin numbers here are 1-based.
                var usedByPin = chdPinInfos.Find(p => p.PinEnt.Number == i);
                if (usedByPin != null) used = true;
                var usedByDgn = "";

                if (!used)
                {
                    if (_pinMgr != null) used = _pinMgr.UsedPinNumber(i);

                    // The shared flag overrides the pin manager's answer, even when the flag is
                    // false.
                    if (supe != null && supe.FlagByNumbers.ContainsKey(i))
                    {
                        used = supe.FlagByNumbers[i];
                    }
                    else
                    {
                        // Other open designs only supply a design name for the Diagram text; their
                        // flags do not mark the pin used. The first design with an entry for the
                        // number is the one named.
                        foreach (var otherDesign in designs)
                        {
                            if (otherDesign.Id.Equals(_design.Id)) continue;
                            var osupe = otherDesign.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pep.Id);
                            if (osupe == null) continue;
                            if (osupe.FlagByNumbers.ContainsKey(i))
                            {
                                usedByDgn = otherDesign.Name;
                                break;
                            }
                        }
                    }
                }


                if (used) _existPinCnt++;
                var enabled = false;
                if (unableAll)
                {
                    enabled = false;
                }
                else
                {
                    // Example: with 6 cavities and a mating library of 4, pins 5 and 6 are
                    // disabled even when free.
                    if (otherSideNumOfPins > 0 && i > otherSideNumOfPins)
                        enabled = false;
                    else
                        enabled = !used;
                }
                if (used)
                {
                    // A used pin with no child mapping shows "N/A", plus the name of another
                    // design when one was found.
                    var diagram = "N/A";
                    if (usedByPin != null)
                    {
                        diagram = usedByPin.UsedDiagramName;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(usedByDgn))
                            diagram = diagram + " (Has been used in " + usedByDgn + ")";
                    }

                    // The value order must match the column order set in InitializeComponent: Id,
                    // Pin, Enable, SchmId, Sort, Diagram.
                    _dataTable.Rows.Add(new object[] {
                        sortNum
                        , i                 // Pin Number
                        , enabled           // 사용가능 여부
                        , string.Empty      // SchmId
                        , i                 // 정렬 기준
                        , diagram           // Diagram
                    });
                }
                else
                {
                    _dataTable.Rows.Add(new object[] {
                        sortNum
                        , i                 // Pin Number
                        , enabled           // 사용가능 여부
                        , string.Empty      // SchmId
                        , i                 // 정렬 기준
                        , string.Empty      // Diagram
                    });
                }
                sortNum++;
            }

            // Rows with an empty Diagram (free pins) sort first by pin number; used rows follow,
            // grouped by diagram name.
            _dataTable.DefaultView.Sort = "_colDiagram Asc, _colSort Asc";

            // Marks the added rows unchanged.
            _dataTable.AcceptChanges();
        }

        /// <summary>
        /// Reads this design's shared flag for a pin number; a missing entity, dictionary or entry
        /// counts as not used.
        /// </summary>
        private bool UsedPinNumberFromFlagMgr(ShareUsedPinNumberEntity supe, int pinNumber)
        {
            if (supe == null) return false;
            if (supe.FlagByNumbers == null) return false;
            if (!supe.FlagByNumbers.ContainsKey(pinNumber)) return false;

            return supe.FlagByNumbers[pinNumber];
        }
      
        /// <summary>
        /// PopulateColumns creates grid columns in _dataTable's column order, so indexes 0 to 5
        /// match Id, Pin, Enable, SchmId, Sort, Diagram. Only Pin and Diagram stay visible.
        /// </summary>
        private void InitGrid()
        {
            Gc_PinSelection.DataSource = _dataTable;
            Gv_PinSelection.PopulateColumns();

            //group panel hide
            Gv_PinSelection.OptionsView.ShowGroupPanel = false;
            // Lets the OK button take several pins at once.
            Gv_PinSelection.OptionsSelection.MultiSelect = true;

            Gv_PinSelection.Columns[1].Caption = _lcz.GetCaption(MenuStrings.PinNo);
            Gv_PinSelection.Columns[5].Caption = _lcz.GetCaption(MenuStrings.Diagrams);

            Gv_PinSelection.Columns[0].Visible = false;
            Gv_PinSelection.Columns[2].Visible = false;
            Gv_PinSelection.Columns[3].Visible = false;
            Gv_PinSelection.Columns[4].Visible = false;
        }


        #endregion

        #region - ProcessCmdKey ..

        /// <summary>
        /// Escape closes the form and Enter triggers the OK button; the key is still passed on to
        /// the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }
            if (keyData == Keys.Enter) btn_Ok.PerformClick();

            return base.ProcessCmdKey(ref nm, keyData);
        }
        #endregion

        #region - Event handler ..
        /// <summary>
        /// Places the form at the top right of the CAD control's surface and keeps it above other
        /// windows. When the presentor is not a CadControl, the default position is kept.
        /// </summary>
        private void FrmPinSelector_Load(object sender, EventArgs e)
        {
            var cad = _design.Presentor as CadControl;
            if (cad == null) return;

            var cadScrPnt = cad.PointToScreen(new Point(cad.Location.X, cad.Location.Y));

            var cadWidth = cad.SurfaceWidth;
            var leftMargin = 0;
            var topMargin = 0;

            // x = screen left of the CAD control + surface width − form width, so the form's right
            // edge lines up with the surface's right edge.
            var rightMargin = cadScrPnt.X + cadWidth - leftMargin - this.Width;
            var vPoint = cadScrPnt.Y + topMargin;

            this.Location = new Point(rightMargin, vPoint);
            this.TopMost = true;
        }

        // Row Color 변경
        private void Gv_PinSelection_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // 특정열에서 Color 변경
            var val = Gv_PinSelection.GetRowCellValue(e.RowHandle, Gv_PinSelection.Columns[2]);  // Enable 일 경우.
            // Column 2 is the Enable column; a disabled row is drawn grey and its column is made
            // read-only.
            if (val == null) return;

            if (!Convert.ToBoolean(val))
            {
                e.Appearance.ForeColor = Color.Gray;
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.BackColor2 = Color.LightGray;
                e.Column.OptionsColumn.ReadOnly = true;
            }
        }


        // Ok 버튼 클릭
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Collects every selected row whose Enable value is true. The checks then run in
            // order: exact count, library capacity, empty selection, shared duplicates.
            int[] rowHandleList = Gv_PinSelection.GetSelectedRows();

            foreach (int itemRowHand in rowHandleList)
            {
                // Enable
                var enableVal = Gv_PinSelection.GetRowCellValue(itemRowHand, "_colEnable");
                if (!Convert.ToBoolean(enableVal))
                {
                    continue;
                }

                var pinNumber = Gv_PinSelection.GetRowCellValue(itemRowHand, "_colName") as string;
                if (pinNumber == null)
                {
                    continue;
                }

                _selPins.Add(pinNumber);
            }


            //유효성 체크
            if (_shouldSelPinCnt != 0 && _selPins.Count != _shouldSelPinCnt)
            {
                _selPins.Clear();
                XtraMessageBox.Show(
                        _lcz.GetCaption(MenuStrings.Must_Be_Selected_Pin) + ":'" + _shouldSelPinCnt + "'"
                        , _lcz.GetCaption(MenuStrings.Warning)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
            }
            else if (_pinMapMode == false && _numOfLibPin < _selPins.Count + _existPinCnt)
            {
                _selPins.Clear();
                int iBalanceVal = _numOfLibPin - _existPinCnt;

                XtraMessageBox.Show(
                        _lcz.GetCaption(MenuStrings.There_are_no_pins_to_choose) + " [" + _lcz.GetCaption(MenuStrings.Actually) + "]:'" + iBalanceVal + "'"
                        , _lcz.GetCaption(MenuStrings.Warning1)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Stop);
            }
            else
            {
                // An empty selection returns with the form left open and _canCreate still false.
                if (_selPins.Count == 0)
                {
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.Select_a_pin)
                            , _lcz.GetCaption(MenuStrings.Warning1)
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Stop);

                    return;
                }

                #region - 공유 핀 체크 ..
                // For a shared part, a selected pin is rejected only when both the pin manager and
                // this design's shared flag report it used. All such numbers are listed in one
                // message.
                if (_pinMgr != null && _parentCvty.Shared)
                {
                    var hasDuplication = false;
                    var dupNumbers = string.Empty;

                    // Shared flags are looked up by the connectivity's EntityId here, not by the
                    // part pack id used in FillDataSet.
                    var supe = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_parentCvty.EntityId);
                    foreach (var sn in _selPins)
                    {
                        // The string came from an int pin number, so it converts back to that
                        // number.
                        var nb = Convert.ToInt32(sn);
                        if (_pinMgr.UsedPinNumber(nb) && UsedPinNumberFromFlagMgr(supe, nb))
                        {
                            hasDuplication = true;
                            dupNumbers = dupNumbers + nb + " ";
                        }
                    }

                    if (hasDuplication)
                    {

                        _selPins.Clear();
                        XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.Can_not_select_this_pin_because_it_is_already_in_use) + " ( '" + dupNumbers + "' )"
                                , _lcz.GetCaption(MenuStrings.Warning1)
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Stop);
                        return;
                    }

                }
                #endregion

                // Setting _canCreate before Close lets the caller tell a confirmed choice apart
                // from Escape or Cancel.
                _canCreate = true;
                this.Close();
            }
        }

        // Grid Double Click
        private void Gv_PinSelection_MouseDown(object sender, MouseEventArgs e)
        {
            // A left double-click on an enabled row confirms that single pin at once, running the
            // same checks as the OK button.
            if (e.Button != MouseButtons.Left) return;

            // Because this adds only one pin, the exact-count check passes only when the required
            // count is 0 or 1.
            if (e.Clicks > 1)
            {
                var hInfo = Gv_PinSelection.CalcHitInfo(e.X, e.Y);
                if (!hInfo.InRow) return;

                // Enable
                var enableVal = Gv_PinSelection.GetRowCellValue(hInfo.RowHandle, "_colEnable");
                if (!Convert.ToBoolean(enableVal))
                    return;

                var pinNumber = Gv_PinSelection.GetRowCellValue(hInfo.RowHandle, "_colName") as string;
                if (!string.IsNullOrEmpty(pinNumber)) _selPins.Add(pinNumber);

                //유효성 체크
                if (_shouldSelPinCnt != 0 && _selPins.Count != _shouldSelPinCnt)
                {
                    _selPins.Clear();
                    XtraMessageBox.Show(
                            _lcz.GetCaption(MenuStrings.Must_Be_Selected_Pin) + ":'" + _shouldSelPinCnt + "'"
                            , _lcz.GetCaption(MenuStrings.Warning)
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning);
                }
                else if (_pinMapMode == false && _parentCvty.ChildIds.Count >= _numOfLibPin)
                {
                    _selPins.Clear();
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.There_are_no_pins_to_choose)
                            , _lcz.GetCaption(MenuStrings.Warning1)
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Stop);
                }
                else
                {
                    if (_selPins.Count == 0)
                    {
                        XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.Select_a_pin)
                                , _lcz.GetCaption(MenuStrings.Warning1)
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Stop);

                        return;
                    }


                    #region - 공유 핀 체크 ..
                    if (_pinMgr != null && _parentCvty.Shared)
                    {
                        var hasDuplication = false;
                        var dupNumbers = string.Empty;
                        var supe = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_parentCvty.EntityId);

                        foreach (var sn in _selPins)
                        {
                            // The number is converted only when the string holds a digit.
                            var result = Regex.IsMatch(sn, @"\d");
                            if (result)
                            {
                                var nb = Convert.ToInt32(sn);
                                if (_pinMgr.UsedPinNumber(nb) && UsedPinNumberFromFlagMgr(supe, nb))
                                {
                                    hasDuplication = true;
                                    dupNumbers = dupNumbers + nb + " ";
                                }
                            }
                        }
                        if (hasDuplication)
                        {
                            _selPins.Clear();
                            XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.Can_not_select_this_pin_because_it_is_already_in_use) + " ( '" + dupNumbers + "' )"
                                    , _lcz.GetCaption(MenuStrings.Warning1)
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    #endregion
                
                    _canCreate = true;
                    this.Close();

                }


                
            }
        }
        #endregion

        #region - Designer ..

        /// <summary>
        /// Designer component container; Dispose disposes it only when it exists.
        /// </summary>
        private IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private DataSet _dataSet;
        /// <summary>
        /// Table behind the grid; its column order fixes the grid column indexes used in InitGrid
        /// and the row layout in FillDataSet.
        /// </summary>
        private DataTable _dataTable;
        private DataColumn _colId;
        /// <summary>
        /// No DataType is set, so the column holds strings; FillDataSet's int values are stored as
        /// text, and the confirm paths read them back with "as string".
        /// </summary>
        private DataColumn _colName;
        private DataColumn _colEnable;
        private DataColumn _colSchmId;
        private DataColumn _colSort;
        private DevExpress.XtraGrid.GridControl Gc_PinSelection;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv_PinSelection;
        private DataColumn _colDiagram;
        private Panel panel2;
        private SimpleButton btn_Ok;
        private SimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private LabelControl labelControl_Title;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The Cancel button carries DialogResult.Cancel, which closes a
        /// modally shown form without setting _canCreate. The grid is not editable, and selection
        /// is read from selected rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPinSelector));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel2 = new Panel();
            this.btnCancel = new SimpleButton();
            this.btn_Ok = new SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl_Title = new LabelControl();
            this.Gc_PinSelection = new DevExpress.XtraGrid.GridControl();
            this.Gv_PinSelection = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this._dataSet = new DataSet();
            this._dataTable = new DataTable();
            this._colId = new DataColumn();
            this._colName = new DataColumn();
            this._colEnable = new DataColumn();
            this._colSchmId = new DataColumn();
            this._colSort = new DataColumn();
            this._colDiagram = new DataColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.Gc_PinSelection)).BeginInit();
            ((ISupportInitialize)(this.Gv_PinSelection)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(this._dataSet)).BeginInit();
            ((ISupportInitialize)(this._dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btn_Ok);
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btn_Ok
            // 
            resources.ApplyResources(this.btn_Ok, "btn_Ok");
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.labelControl_Title);
            this.layoutControl1.Controls.Add(this.Gc_PinSelection);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControl_Title
            // 
            resources.ApplyResources(this.labelControl_Title, "labelControl_Title");
            this.labelControl_Title.Name = "labelControl_Title";
            this.labelControl_Title.StyleController = this.layoutControl1;
            // 
            // Gc_PinSelection
            // 
            resources.ApplyResources(this.Gc_PinSelection, "Gc_PinSelection");
            this.Gc_PinSelection.AllowDrop = true;
            this.Gc_PinSelection.Cursor = Cursors.Default;
            this.Gc_PinSelection.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc_PinSelection.EmbeddedNavigator.AccessibleDescription");
            this.Gc_PinSelection.EmbeddedNavigator.AccessibleName = resources.GetString("Gc_PinSelection.EmbeddedNavigator.AccessibleName");
            this.Gc_PinSelection.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc_PinSelection.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.Anchor")));
            this.Gc_PinSelection.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.BackgroundImage")));
            this.Gc_PinSelection.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc_PinSelection.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.ImeMode")));
            this.Gc_PinSelection.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.MaximumSize")));
            this.Gc_PinSelection.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.TextLocation")));
            this.Gc_PinSelection.EmbeddedNavigator.ToolTip = resources.GetString("Gc_PinSelection.EmbeddedNavigator.ToolTip");
            this.Gc_PinSelection.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc_PinSelection.EmbeddedNavigator.ToolTipIconType")));
            this.Gc_PinSelection.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc_PinSelection.EmbeddedNavigator.ToolTipTitle");
            this.Gc_PinSelection.MainView = this.Gv_PinSelection;
            this.Gc_PinSelection.Name = "Gc_PinSelection";
            this.Gc_PinSelection.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_PinSelection});
            // 
            // Gv_PinSelection
            // 
            this.Gv_PinSelection.Appearance.FocusedCell.BackColor = Color.Transparent;
            this.Gv_PinSelection.Appearance.FocusedCell.BackColor2 = ((Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedCell.BackColor2")));
            this.Gv_PinSelection.Appearance.FocusedCell.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.FocusedRow.BackColor = Color.LightSkyBlue;
            this.Gv_PinSelection.Appearance.FocusedRow.BackColor2 = ((Color)(resources.GetObject("Gv_PinSelection.Appearance.FocusedRow.BackColor2")));
            this.Gv_PinSelection.Appearance.FocusedRow.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.HorzLine.BackColor = Color.Silver;
            this.Gv_PinSelection.Appearance.HorzLine.BackColor2 = ((Color)(resources.GetObject("Gv_PinSelection.Appearance.HorzLine.BackColor2")));
            this.Gv_PinSelection.Appearance.HorzLine.Options.UseBackColor = true;
            this.Gv_PinSelection.Appearance.SelectedRow.BackColor = Color.LightSkyBlue;
            this.Gv_PinSelection.Appearance.SelectedRow.BackColor2 = ((Color)(resources.GetObject("Gv_PinSelection.Appearance.SelectedRow.BackColor2")));
            this.Gv_PinSelection.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(this.Gv_PinSelection, "Gv_PinSelection");
            this.Gv_PinSelection.GridControl = this.Gc_PinSelection;
            this.Gv_PinSelection.Name = "Gv_PinSelection";
            this.Gv_PinSelection.OptionsBehavior.Editable = false;
            this.Gv_PinSelection.OptionsView.ShowGroupPanel = false;
            this.Gv_PinSelection.MouseDown += new MouseEventHandler(this.Gv_PinSelection_MouseDown);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new Size(288, 240);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.Gc_PinSelection;
            this.layoutControlItem1.Location = new Point(0, 18);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(268, 202);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.labelControl_Title;
            this.layoutControlItem3.Location = new Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(268, 18);
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // _dataSet
            // 
            this._dataSet.DataSetName = "NewDataSet";
            this._dataSet.Tables.AddRange(new DataTable[] {
            this._dataTable});
            // 
            // _dataTable
            // 
            this._dataTable.Columns.AddRange(new DataColumn[] {
            this._colId,
            this._colName,
            this._colEnable,
            this._colSchmId,
            this._colSort,
            this._colDiagram});
            this._dataTable.TableName = "Table1";
            // 
            // _colId
            // 
            this._colId.Caption = "ID";
            this._colId.ColumnName = "_colId";
            this._colId.DataType = typeof(int);
            // 
            // _colName
            // 
            this._colName.Caption = "Pin";
            this._colName.ColumnName = "_colName";
            // 
            // _colEnable
            // 
            this._colEnable.Caption = "Enable";
            this._colEnable.ColumnName = "_colEnable";
            this._colEnable.DataType = typeof(bool);
            // 
            // _colSchmId
            // 
            this._colSchmId.Caption = "SchmId";
            this._colSchmId.ColumnName = "_colSchmId";
            // 
            // _colSort
            // 
            this._colSort.Caption = "Sort";
            this._colSort.ColumnName = "_colSort";
            this._colSort.DataType = typeof(int);
            // 
            // _colDiagram
            // 
            this._colDiagram.Caption = "Diagram";
            this._colDiagram.ColumnName = "_colDiagram";
            // 
            // FrmPinSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.Name = "FrmPinSelector";
            this.Load += new EventHandler(this.FrmPinSelector_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.Gc_PinSelection)).EndInit();
            ((ISupportInitialize)(this.Gv_PinSelection)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((ISupportInitialize)(this._dataSet)).EndInit();
            ((ISupportInitialize)(this._dataTable)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
