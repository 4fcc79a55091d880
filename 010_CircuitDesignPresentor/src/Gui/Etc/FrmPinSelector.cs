/*
 * Lets the user pick pin numbers of a part to create under a parent connectivity, using a grid
 * with one row per library pin. The constructor binds the grid to the designer-built table. The
 * caller then runs Excuteable, which checks the parent, its library and the pin limits, fills the
 * table through FillDataSet, and returns false when the form should not be shown. The user
 * confirms with the OK button, Return or a double-click on a row. Each path runs the same checks
 * and, on success, sets _canCreate and _selPins for the caller to read after the form closes.
 * _numOfLibPin and _existPinCnt are set while filling and read later by the handlers, so
 * Excuteable must run before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel.Design;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex;
// using Lemonade.Collections; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using NetDataPkg;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Circuit;
// using CircuitDesignPresentor.ExCommands; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.Library;

namespace CircuitDesignPresentor.Gui.Etc
{
    /// <summary>
    /// Select Pin number to be created.
    /// </summary>
    public partial class FrmPinSelector : XtraForm
    {
        
        #region Declaration
 
        private CircuitDesignPackage.Document.ICircuitDesign _design;

        /// <summary>
        /// Connectivity the new pins go under; Excuteable stops with an output message when it is
        /// null.
        /// </summary>
        private EntityConn _parentCvty;
        /// <summary>
        /// Pin manager found for the parent entity. It stays null when none exists, and for an
        /// unshared parent it is also removed and nulled once it has mapped pins.
        /// </summary>
        private PinManager _pinMgr;
        private MenuLocalizer _lcz;

        /// <summary>
        /// SelectPins created
        /// </summary>
        public bool _canCreate
        {
            // Becomes true only when a selection passes every check in btn_Ok_Click or
            // Gv_PinSelection_MouseDown, just before the form closes.
            get;
            set;
        }

        /// <summary>
        /// PinNumber List
        /// </summary>
        public List<String> _selPins
        {
            // Pin numbers as grid text, such as "3". Every failing check clears the list, so a
            // later attempt starts empty.
            get;
            set;
        }

        /// <summary>
        /// When true, Excuteable skips the "no more pins" warning and the handlers skip their
        /// capacity checks.
        /// </summary>
        private bool _pinMapMode;

        /// <summary>
        /// Library id to symbol ids, filled by the symbol lookup in Excuteable and read right after
        /// it.
        /// </summary>
        private Dictionary<String, List<String>> _libToSymbolIds;
        private Dictionary<String, BasicFigureContainer> _symbolMap;
        private Dictionary<String, SymbolDocument> _symdocMap;


        #endregion //Declaration
        

        /// <summary>
        /// 생성자 초기화
        /// </summary>
        public FrmPinSelector(CircuitDesignPackage.Document.ICircuitDesign dgn, EntityConn pCvty, int shouldSelPinCnt = 0)
        {
            InitializeComponent();

            _canCreate = false;
            _selPins = new List<string>();
            _design = dgn;
            _parentCvty = pCvty;
            _pinMgr = null;

            // _lcz supplies every caption and message text the form shows.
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

        /// <summary>
        /// 변수 초기화
        /// </summary>
        private void Init()
        {
            // Rows whose hidden enable flag is false are painted gray by this handler.
            Gv_PinSelection.RowCellStyle += new RowCellStyleEventHandler(Gv_PinSelection_RowCellStyle);

            InitGrid();
        }
        #region Method

        /// <summary>
        /// Select Pins Excuteable
        /// </summary>
        /// <returns>Pins Excuteable</returns>
        public bool Excuteable(bool pinMapMode = false)
        {
            // Stored for the click handlers, which run after Excuteable has returned.
            _pinMapMode = pinMapMode;

            bool autoCreate = !_pinMapMode;

            if (_parentCvty == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.ERR_NO_PARENT_INFO);
                return false;
            }

            EntityManager em = _design.Project.ShareEntityMgrFromMemory;

            EntityPack pep = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_design, _parentCvty);

            if (pep == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.ERR_NOT_EXIST_CONNECTIVITY);
                return false;
            }

            // A part with no library id cannot yield a pin count, so the method stops here, with
            // no output message.
            if (string.IsNullOrEmpty(pep.LibraryId))
                return false;
            
            if (_parentCvty.Shared == false)
            {
                // An unshared parent drops an existing pin manager that already has mapped pins,
                // so FillDataSet then marks pins as used only from child mappings and shared
                // flags.
                _pinMgr = _design.Project.FindPinManager(pep.Id, false);

                if (_pinMgr != null && _pinMgr.MappedPinNumberCount > 0)
                {
                    _design.Project.RmvPinManager(pep.Id);

                    _pinMgr = null;
                }
            }
            else
            {
                _pinMgr = _design.Project.FindPinManager(pep.Id, true);
            }

            // Only the schematic view's main symbol is looked up. The code below reads
            // _libToSymbolIds, so it relies on this call filling it.
            _symbolMap = CircuitDesignPresentor.Helper.Library.DBCommand.GetMainSymbolFcMapByLibraryIds(
                new List<string> { pep.LibraryId },
                SymbolViewType.SCH,
                _libToSymbolIds);
 
            _symdocMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<SymbolDocument>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Doc.ToString()), CollectionNames.Symbols, _symbolMap.Keys);


            


            #region 연결성이 inline , Gate 일 경우 , press 모드일 경우는 예외처리 이다.

            bool unableAll = false;
            int _strNumOfCavities = -1;
            string title = _lcz.GetCaption(MenuStrings.CONCAT__3);     //표시 이름 (라이브러리)     

            // In an inline connector, a library mismatch with the other side stops the dialog. The
            // output line names the other side, or reports a missing connectivity when there is
            // none.
            if (BoolQueries.InlineConnector(pep, _parentCvty) == true)
            {
                EntityPack otherSidepep = null;

                if (!LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, _parentCvty, out otherSidepep))
                {
                    if (otherSidepep == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.ERR_NOT_EXIST_CONNECTIVITY);
                        return false;
                    }

                    title = title + "(" + otherSidepep.Name + ")";

                    _design.App.AppendOutputTxt(title);
                    return false;
                }

                Pair<EntityPack, bool> MatchedObj = LibraryCheckHelper.CanCreateMatchConnectorPin(_design, pep, _parentCvty);

                if (MatchedObj != null)
                {
                    // _strNumOfCavities keeps -1 unless the matched library has a part-library
                    // row; it then caps which pin numbers can be enabled.
                    Pair<DataTable, DataRow> Pair = MemCachedPartLib.LstDtDr(MatchedObj.FirstItem.LibraryId);
                    if (MemCachedPartLib.Exists(Pair))
                        _strNumOfCavities = MemCachedPartLib.NumOfCavities(Pair);

                    unableAll = !MatchedObj.SecondItem;     // 특정Pin 번호만 사용 가능 여부

                    // unableAll 변수는 다른 library 에 연결된 상태에서 inline-connector 속성을 주었을 때 다른쪽 library pin 갯수와 같다면 false 
                    //                                   그렇지 않으면 true 임.
                    // 그중에서 _strNumOfCavities 가 0보다 크다면 다른쪽 Library 의 pin 갯수와 비교해서 같을 때 false, 그렇지 않을 때는 true 이지만
                    // 나머지 경우(아직 연결되지 않은 상태이기 때문에)는 무조건 true 준다.
                    if (_strNumOfCavities <= 0)
                        unableAll = true;
                }
            }

            #endregion

            // -999 means no symbol hole count was found; only a found count is compared with the
            // library pin count below.
            int otherSideNumOfPins = -999;

            if (_libToSymbolIds.Count != 0)
            {
                if (_libToSymbolIds.ContainsKey(pep.LibraryId))
                {
                    List<string> symIds = _libToSymbolIds[pep.LibraryId];
                    // Only the first symbol id for the library is checked, and only when its
                    // figure container has default figures.
                    string firstKey = symIds.First();
                    if (_symbolMap.ContainsKey(firstKey))
                    {
                        var bfc = _symbolMap[firstKey];
                        if (bfc.DefaultFigures.Count() != 0)
                        {
                            SymbolDocument symdoc = _symdocMap[firstKey];
                            if (symdoc != null)
                            {
                                otherSideNumOfPins = symdoc.Holes.Count;
                            }
                        }
                    }
                }

            }


            Pair<DataTable, DataRow> p = MemCachedPartLib.LstDtDr(pep.LibraryId);   //파츠라이브러리 Pin 정보를 갖고 있는 DataRow

            string msg = _lcz.GetCaption(MenuStrings.MSG_NO_SIZE);

            if (!MemCachedPartLib.Exists(p))
            {
                _design.App.AppendOutputTxt(msg);
                return false;
            }

            // numOfCav is the library's pin count and sets the number of rows. lcpMapInfos holds
            // the pins already mapped under the parent.
            int numOfCav = MemCachedPartLib.NumOfCavities(p);
            List<CircuitDesignPackage.Data.PinMappingInfo> lcpMapInfos = CircuitDesignPackage.FindQueries.AllDesignChildPinMapInfos(_design, em, _parentCvty);

            if (lcpMapInfos == null)
                return false;

            bool exc = true;
            int _strNumOfCavities2 = numOfCav;

            // Example: a 4-pin library with 4 mapped child pins gives exc = false, and in
            // auto-create mode the warning shows '4'.
            if (autoCreate && lcpMapInfos.Count >= numOfCav)
                exc = false;

            // An inline limit overrides the library count in the message. With a limit of 2 and 2
            // mapped pins, the warning shows '2' even if the library has 4.
            if (_strNumOfCavities > 0 && lcpMapInfos.Count >= _strNumOfCavities)
            {
                _strNumOfCavities2 = _strNumOfCavities;
                exc = false;
            }

            // In pin-map mode the warning is skipped and the symbol check in the else branch runs
            // instead.
            if (autoCreate && !exc)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_NO_MORE_PIN) + ":'" + _strNumOfCavities2 + "'", _lcz.GetCaption(MenuStrings.INFO), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                if (otherSideNumOfPins != -999)
                {
                    // A symbol whose hole count differs from the part library's pin count stops
                    // the dialog with an error.
                    if (otherSideNumOfPins != numOfCav)
                    {
                        XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.TB_ERR_NOT_EQUAL_PIN_COUNT),
                         _lcz.GetCaption(MenuStrings.ERR),
                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            // The second argument is the inline cavity limit (-1 when none), not the symbol hole
            // count computed above.
            FillDataSet(numOfCav, _strNumOfCavities, lcpMapInfos, pep, unableAll);
            Gv_PinSelection.BestFitColumns();

            labelControl_Title.Text = _lcz.GetCaption(MenuStrings.COMP_NAME) + ": " + pep.Name;


            // _existPinCnt is valid here only because FillDataSet has just counted the used pins.
            labelControl_Title.Text += " " + _lcz.GetCaption(MenuStrings.SHOW_PIN_COUNT) + ": " + _existPinCnt + " / " + _numOfLibPin;

            if (WindowState != FormWindowState.Minimized)
            {
                // Widens the form to the title label plus 20 pixels when the label is wider, so
                // the full title shows.
                if (labelControl_Title.FindForm().Width < labelControl_Title.ClientSize.Width)
                    Width = labelControl_Title.ClientSize.Width + 20;
            }

            return true;
        }

        /// <summary>
        /// DataSet - Grid 스키마 생성
        /// </summary>
        private void FillDataSet(int numOfCav, int otherSideNumOfPins , List<CircuitDesignPackage.Data.PinMappingInfo> chdPinInfos, EntityPack pep, bool unableAll)
        {
            // Later checks in the click handlers read _numOfLibPin.
            _numOfLibPin = numOfCav;

            int no = 1;

            #region Data

            // Pin-used flags recorded by this design for the part entity; a flag present here
            // decides a pin's used state.
            ShareUsedPinNumberEntity _superMgr = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pep.Id);
            IEnumerable<ICircuitDesign> designs = _design.Project.LiveDesigns;
            // Pin numbers run from 1 to the library pin count, so with 4 pins the rows are 1, 2, 3
            // and 4.
            for (int num = 1; num <= _numOfLibPin; ++num)
            {
                bool slp = false;

                #region Excuted

                // A pin already mapped under the parent counts as used.
                PinMappingInfo pminfo = chdPinInfos.Find(p => p.PinEnt.Number == num);
                if (pminfo != null)
                    slp = true;

                string _strDiagram = "";

                if (!slp)
                {
                    /// 자기 자신
                    if (_pinMgr != null)
                        slp = _pinMgr.UsedPinNumber(num);

                    // A flag in this design's shared entity overrides the pin manager's answer,
                    // even setting the pin back to unused.
                    if (_superMgr != null && _superMgr.FlagByNumbers.ContainsKey(num) == true)
                    {
                        slp = _superMgr.FlagByNumbers[num];
                    }
                    else
                    {
                        // Other live designs are searched only for a name to show. They do not
                        // change slp, and the name appears only when slp is already true with no
                        // child mapping.
                        foreach (var design in designs)
                        {
                            if (design.Id.Equals(_design.Id))
                                continue;

                            var supe = design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pep.Id);
                            if (supe == null)
                                continue;

                            if (supe.FlagByNumbers.ContainsKey(num) == true)
                            {
                                _strDiagram = design.Name;
                                break;
                            }
                        }
                    }

                }

                // _existPinCnt is never reset here, and rows are appended to _dataTable without
                // clearing it, so both build on the constructor's empty state.
                if (slp)
                    _existPinCnt++;

                #endregion

                bool tdp = false;

                // unableAll disables every row. Otherwise, with an inline limit of 2 on a 4-pin
                // library, pins 3 and 4 are disabled, and pins 1 and 2 are enabled only when
                // unused.
                if (unableAll)
                {
                    tdp = false;
                }
                else
                {
                    if(otherSideNumOfPins > 0 && num > otherSideNumOfPins)
                        tdp = false;
                    else
                        tdp = !slp;     
                }

                if (slp)
                {

                    string schmId = "N/A";
                    if (pminfo != null)
                    {
                        schmId = pminfo.UsedDiagramName;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_strDiagram))
                            schmId += " (Has been used in " + _strDiagram + ")";        
                    }

                    // Values go in designer column order: row number, pin number (stored as text,
                    // as _colName has no type), enable flag, empty SchmId, numeric sort key,
                    // diagram text.
                    _dataTable.Rows.Add(no, num, tdp, string.Empty, num, schmId);
                }
                else
                    _dataTable.Rows.Add(no, num, tdp, string.Empty, num, string.Empty);
                no++;
            }

            // Empty diagram text sorts first, so free pins list above used ones. The integer sort
            // column keeps pin 10 after pin 9.
            _dataTable.DefaultView.Sort = "_colDiagram Asc, _colSort Asc";
            // Marks the filled rows as unchanged.
            _dataTable.AcceptChanges();

            #endregion
        }

        /// <summary>
        /// True only when the entity exists, has a flag map and the map holds true for this number;
        /// any missing piece gives false.
        /// </summary>
        private bool UsedPinNumberFromFlagMgr(ShareUsedPinNumberEntity supe, int pinNumber)
        {
            if (supe == null)
                return false;
            if (supe.FlagByNumbers == null)
                return false;
            if (supe.FlagByNumbers.ContainsKey(pinNumber) == false)
                return false;

            return supe.FlagByNumbers[pinNumber];
        }

        /// <summary>
        /// Grid 객체 생성
        /// </summary>
        private void InitGrid()
        {
            // Columns are indexed below in the designer's order: Id 0, Name 1, Enable 2, SchmId 3,
            // Sort 4, Diagram 5.
            Gc_PinSelection.DataSource = _dataTable;
            Gv_PinSelection.PopulateColumns();

            Gv_PinSelection.OptionsView.ShowGroupPanel = false;

            ///Multi Select 가능하도록
            Gv_PinSelection.OptionsSelection.MultiSelect = true;

            Gv_PinSelection.Columns[1].Caption = _lcz.GetCaption(MenuStrings.SHOW_PIN);
            Gv_PinSelection.Columns[5].Caption = _lcz.GetCaption(MenuStrings.SHOW_USED_DIAGRAM);

            #region Colum Visible

            // Only the pin and used-diagram columns stay visible. The enable column is hidden but
            // still read by the style and click handlers.
            Gv_PinSelection.Columns[0].Visible = false;
            Gv_PinSelection.Columns[2].Visible = false;
            Gv_PinSelection.Columns[3].Visible = false;
            Gv_PinSelection.Columns[4].Visible = false;

            #endregion

        }

        #endregion

        #region Methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, and Return acts like the OK button; the key still goes on to
            // the base handler.
            if (keyData == Keys.Escape)
            {
                Close();
            }
            if (keyData == (Keys.Return))
                btn_Ok.PerformClick();

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Library pin count, set by FillDataSet.
        /// </summary>
        private int _numOfLibPin = 0;
        /// <summary>
        /// Pins found in use while filling the table.
        /// </summary>
        private int _existPinCnt = 0;
        /// <summary>
        /// Exact number of pins the user must pick; 0 means any count.
        /// </summary>
        private int _shouldSelPinCnt = 0;

        private void FrmPinSelector_Load(object sender, EventArgs e)
        {
            // When the presenter is not a CadControl, the form keeps its default position.
            var cad = _design.Presentor as CadControl;
            if (cad == null) return;

            ///화면 오른쪽 탑에 나타나도록
            ///이유는 Alignup적용으로 최대한 서로 겹치지 않으면서 연결성확인가능도록

            Point location = cad.PointToScreen(new Point(cad.Location.X, cad.Location.Y));

            int surfaceWidth = cad.SurfaceWidth;
            int capationHeight = 0;
            int frameWidth = 0;

            // Right-aligns the form with the CAD surface's top-right corner in screen coordinates.
            // The caption and frame offsets are 0, so they shift nothing.
            int pointX = location.X + surfaceWidth - capationHeight - Width;
            int pointY = location.Y + frameWidth;

            Location = new Point(pointX, pointY);
            TopMost = true;
        }

        private void Gv_PinSelection_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            object rowEnable =
                Gv_PinSelection.GetRowCellValue(e.RowHandle, Gv_PinSelection.Columns[2]);

            // A null value, as for a row handle with no data row, leaves the default style.
            if (rowEnable == null) return;

            if (!Convert.ToBoolean(rowEnable))
            {
                e.Appearance.ForeColor = Color.Gray;
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.BackColor2 = Color.LightGray;
                e.Column.OptionsColumn.ReadOnly = true;
            }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Only selected rows whose enable flag is true are collected, so disabled rows in a
            // multi-selection are skipped silently.
            int[] rowNo = Gv_PinSelection.GetSelectedRows();

            foreach (int i in rowNo)
            {
                var enable = Gv_PinSelection.GetRowCellValue(i, "_colEnable");

                if (!Convert.ToBoolean(enable))
                    continue;

                var colName = Gv_PinSelection.GetRowCellValue(i, "_colName") as string;
                if (colName == null)
                    continue;

                _selPins.Add(colName);
            }

            //자동으로 Create 이면
            if (_shouldSelPinCnt != 0 && _selPins.Count != _shouldSelPinCnt)
            {
                _selPins.Clear();
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_SELECT_ONLY_PIN_COUNT) + ":'" + _shouldSelPinCnt + "'",
                                   _lcz.GetCaption(MenuStrings.INFO), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else if (!_pinMapMode && (_numOfLibPin < _selPins.Count + _existPinCnt))
            {
                _selPins.Clear();
                int _strNumOfCavities = _numOfLibPin - _existPinCnt;

                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_NO_MORE_PIN) + " [" + _lcz.GetCaption(MenuStrings.MSG_AVAILABLE) + "]:'" + _strNumOfCavities + "'",
                                   _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (_selPins.Count == 0)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.REFER_MESSAGE_BOX_9),
                                  _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // For a shared parent, a pin is refused only when the pin manager and this
                // design's shared flag both mark it used.
                if (_pinMgr != null && _parentCvty.Shared)
                {
                    bool used = false;
                    string vals = string.Empty;

                    ShareUsedPinNumberEntity _suerNumberMgr = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_parentCvty.EntityId);

                    foreach (var pinNumber in _selPins)
                    {
                        // Pin names come from integer pin numbers in FillDataSet, so the
                        // conversion gets digit strings.
                        int num = Convert.ToInt32(pinNumber);
                        if (_pinMgr.UsedPinNumber(num) && UsedPinNumberFromFlagMgr(_suerNumberMgr, num))
                        {
                            used = true;
                            vals += num + " ";
                        }
                    }

                    if (used == true)
                    {
                        _selPins.Clear();
                        XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_ALREADY_USED_NUMBER) + " ( '" + vals + "' )",
                                   _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                }
 
                // Closing with _canCreate set is the success signal the caller reads.
                _canCreate = true;
                Close();
            }
        }

        private void Gv_PinSelection_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) 
                return;
            
            // Only a double-click in a row acts, and it selects just that row's pin.
            if (e.Clicks > 1)
            {
                GridHitInfo info = Gv_PinSelection.CalcHitInfo(e.X, e.Y);

                if (!info.InRow)
                    return;

                var enable = Gv_PinSelection.GetRowCellValue(info.RowHandle, "_colEnable");

                if (!Convert.ToBoolean(enable))
                    return;

                var colName = Gv_PinSelection.GetRowCellValue(info.RowHandle, "_colName") as string;

                // _selPins is empty when this runs, so a required count is met only when it is 1.
                if (!string.IsNullOrEmpty(colName))
                    _selPins.Add(colName);

                //자동으로 Create 이면
                if (_shouldSelPinCnt != 0 && _selPins.Count != _shouldSelPinCnt)
                {
                    _selPins.Clear();
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_SELECT_ONLY_PIN_COUNT) + ":'" + _shouldSelPinCnt + "'",
                                    _lcz.GetCaption(MenuStrings.INFO), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else if (!_pinMapMode && _parentCvty.ChildIds.Count >= _numOfLibPin)
                {
                    _selPins.Clear();
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_NO_MORE_PIN),
                                        _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (_selPins.Count == 0)
                {
                    XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.REFER_MESSAGE_BOX_9),
                                        _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    //자기 자신 접속 체크.
                    if (_pinMgr != null && _parentCvty.Shared)
                    {
                        bool used = false;
                        string vals = string.Empty;
                        ShareUsedPinNumberEntity _suerNumberMgr = _design.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_parentCvty.EntityId);

                        foreach (var pinNumber in _selPins)
                        {
                            // Names with no digit are skipped so Convert.ToInt32 gets a number.
                            if (!Regex.IsMatch(pinNumber, @"\d"))
                                continue;
                            int num = Convert.ToInt32(pinNumber);
                            if (_pinMgr.UsedPinNumber(num) && UsedPinNumberFromFlagMgr(_suerNumberMgr, num))
                            {
                                used = true;
                                vals += num + " ";
                            }
                        }

                        if (used == true)
                        {
                            _selPins.Clear();
                            XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.ERR_ALREADY_USED_NUMBER) + " ( '" + vals + "' )",
                                       _lcz.GetCaption(MenuStrings.TITLE), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                    }

                    // Same success path as the OK button: flag creation and close the form.
                    _canCreate = true;
                    Close();
                }
            }
        }

        #endregion
    }
}
