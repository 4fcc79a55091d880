/*
 * Compares an earlier and a later revision and shows the differences in a tabbed form: part
 * numbers with per-option applicability, wire rows with their changed fields, and an overlaid
 * drawing. One constructor takes two revision IDs, loads both revisions from the project database
 * and runs all three comparisons. The other two constructors take raw wire lists or part lists,
 * keep only the matching tab and run one comparison. ComparePTN and CompareWireList build display
 * rows, drop rows with an empty Result, bind them to the grids and set changePtn or changeCir. The
 * numeric option codes in colorValuePartList, together with addOpts and delOpts, stay on the form
 * because PTNgridView_RowCellStyle reads them while the grid draws. The Export menu saves or
 * prints whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using ZenbeNex;
using ZenbeNex.View;
// using Utils; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Extension.Utils; (no file declares this namespace)
using WiringSystem.Presentor.Gui.Print;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class CompareRevisionDataForm : Form
    {
        /// <summary>
        /// Revision IDs passed to the first constructor; CompareRevData resolves them to Revision
        /// objects, and CompareDWG uses them to find each revision's Design.
        /// </summary>
        private string beforeRevID
        {
            get; set;    
        }
        private string afterRevID
        {
            get; set;
        }

        /// <summary>
        /// Both comparison methods read these; the list constructors fill them with temporary
        /// Revision objects that carry only a WireList or only a PartList.
        /// </summary>
        private Revision beforeRev
        {
            get; set;
        }
        private Revision afterRev
        {
            get; set;
        }

        /// <summary>
        /// Option keys found only in the earlier or only in the later first option dictionary;
        /// ComparePTN fills them and PTNgridView_RowCellStyle uses them to tint whole option
        /// columns.
        /// </summary>
        private List<string> delOpts
        {
            get; set;
        }
        private List<string> addOpts
        {
            get; set;
        }

        /// <summary>
        /// Keeps each part row with its numeric option codes ("0" to "3"), not the display symbols,
        /// so cell colors can be looked up by part number when the grid draws.
        /// </summary>
        private List<ComparePTNData> colorValuePartList
        {
            get; set;
        }

        /// <summary>
        /// True after ComparePTN unless no part row survived the filtering; the part-list
        /// constructor disposes the form when it is false.
        /// </summary>
        public Boolean changePtn
        {
            get; set;
        }
        /// <summary>
        /// Same role as changePtn for CompareWireList; the wire-list constructor disposes the form
        /// when it is false.
        /// </summary>
        public Boolean changeCir
        {
            get; set;
        }

        /// <summary>
        /// The IDs must be stored before CompareRevData runs, since it and CompareDWG look up data
        /// through them.
        /// </summary>
        public CompareRevisionDataForm(string beforeRev, string afterRev)
        {
            this.beforeRevID = beforeRev;
            this.afterRevID = afterRev;
            InitializeComponent();
            CompareRevData();
        }

        public CompareRevisionDataForm(IList<WireList> ECDWireList, IList<WireList> currWireList)
        {
            InitializeComponent();
            this.Text = "Wire List 수정내역";
            // Only the WireList tab stays, because this path has no part list or drawing to show.
            DWGTabControl.TabPages.Remove(PartNumberTabPage);
            DWGTabControl.TabPages.Remove(DWGTabPage);
            // Any splash screen already open is closed first so that ShowForm can open the loading
            // panel.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Wire List Check");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            this.beforeRev = new Revision {WireList = ECDWireList};
            this.afterRev = new Revision {WireList = currWireList};
            // CompareWireList may show a "no changes" message box while the loading panel is still
            // open; the panel closes right after.
            CompareWireList();
            SplashScreenManager.CloseForm();
            // With no differences the form reports DialogResult.OK and disposes itself inside the
            // constructor, so it is never shown with an empty grid.
            if (!changeCir)
            {
                this.DialogResult = DialogResult.OK;
                Dispose();
            }
        }

        /// <summary>
        /// Mirror of the wire-list constructor for part lists: only the PartNumber tab is kept, and
        /// changePtn decides whether the form survives construction.
        /// </summary>
        public CompareRevisionDataForm(IList<PartList> beforePartList, IList<PartList> afterPartList)
        {
            InitializeComponent();
            this.Text = "Part List 수정내역";
            DWGTabControl.TabPages.Remove(WireListTabPage);
            DWGTabControl.TabPages.Remove(DWGTabPage);
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Part List Check");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            var beforePartLists = beforePartList;
            var afterPartLists = afterPartList;

            this.beforeRev = new Revision {PartList = beforePartLists };
            this.afterRev = new Revision { PartList = afterPartLists };
            ComparePTN();
            SplashScreenManager.CloseForm();
            if (!changePtn)
            {
                this.DialogResult = DialogResult.OK;
                Dispose();
            }
        }

        /// <summary>
        /// Runs the three comparisons in a fixed order, each with its own loading panel. Each panel
        /// is closed and reopened so its description shows the current step. CompareDWG comes last
        /// and returns early without filling the drawing tab when either revision has no drawing.
        /// </summary>
        private void CompareRevData()
        {
            Text = "Compare Revision";
            beforeRev = HarnessAppSettings.ProjectDB.Find<Revision>(
                                     (rv => rv.Id.Equals(this.beforeRevID)));
            afterRev = HarnessAppSettings.ProjectDB.Find<Revision>(
                                     (rv => rv.Id.Equals(this.afterRevID)));

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Revision Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("PartList 비교...");
            ComparePTN();
            SplashScreenManager.CloseForm();

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Revision Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("WireList 비교...");
            CompareWireList();
            SplashScreenManager.CloseForm();

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Revision Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("도면 비교...");
            CompareDWG();
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Builds one row per part number and one column per option key. Option keys are taken only
        /// from OptionFair[0] of the first part in each list, so every row gets the same columns.
        /// Each cell then gets a code comparing the part's first option dictionary before and
        /// after. Rows with an empty Result are removed before the grid is bound.
        /// </summary>
        private void ComparePTN()
        {
            colorValuePartList = new List<ComparePTNData>();
            changePtn = true;
            var optAll = new List<string>();
            delOpts = new List<string>();
            addOpts = new List<string>();

            // optAll starts with the earlier keys in their order. A key is also put into delOpts
            // when the later list is empty, has no option dictionary, or lacks that key.
            if (beforeRev.PartList.Count > 0 && beforeRev.PartList[0].OptionFair.Count > 0)
            {
                foreach (var opt in beforeRev.PartList[0].OptionFair[0])
                {
                    optAll.Add(opt.Key);
                    if (afterRev.PartList.Count == 0 || afterRev.PartList[0].OptionFair.Count == 0 || !afterRev.PartList[0].OptionFair[0].ContainsKey(opt.Key))
                    {
                        delOpts.Add(opt.Key);
                    }
                }
            }
            // Later-only keys are appended after the earlier ones, so new option columns appear at
            // the right and are also recorded in addOpts.
            if (afterRev.PartList.Count > 0 && afterRev.PartList[0].OptionFair.Count > 0)
            {
                foreach (var opt in afterRev.PartList[0].OptionFair[0])
                {
                    if (optAll.Contains(opt.Key)) continue;
                    optAll.Add(opt.Key);
                    addOpts.Add(opt.Key);
                }
            }
            // Every earlier part gets a row. Result is "삭제" when no later part has the same
            // number; otherwise it stays empty, to be set by the option comparison below.
            foreach (var beforePart in beforeRev.PartList)
            {
                // compare ptn
                var par = GetNewPartList(beforePart, optAll);
                string number = beforePart.PartNumber;
                bool noM = afterRev.PartList.All(aftPartNumber => !aftPartNumber.PartNumber.Equals(number));
                par.Result = noM ? "삭제" : "";
                colorValuePartList.Add(par);
            }
            // Later parts become "추가" rows only when no earlier part has the same number; matched
            // parts are already covered by the earlier loop.
            foreach (var afterPart in afterRev.PartList)
            {
                var par = GetNewPartList(afterPart, optAll);
                par.Result = "추가";

                string number = afterPart.PartNumber;
                bool noM = beforeRev.PartList.All(befoPartNumber => !befoPartNumber.PartNumber.Equals(number));
                if (noM)
                {
                    colorValuePartList.Add(par);
                }
            }
            // 옵션별로 어떤건 있고 없는 지 
            foreach (var ptn in colorValuePartList)
            {
                // Only the first part with this number is used, and only its first option
                // dictionary. A part missing on one side keeps an empty dictionary, so every
                // option counts as absent there.
                Dictionary<string, bool> before = new Dictionary<string, bool>();
                foreach (var beforePart in beforeRev.PartList.Where(befoPartNumber => befoPartNumber.PartNumber.Equals(ptn.PartNumber)))
                {
                    if (beforePart.OptionFair.Count > 0)
                        before = beforePart.OptionFair[0];
                    break;
                }

                Dictionary<string, bool> after = new Dictionary<string, bool>();
                foreach (var afterPart in afterRev.PartList.Where(aftPartNumber => aftPartNumber.PartNumber.Equals(ptn.PartNumber)))
                {
                    if (afterPart.OptionFair.Count > 0)
                        after = afterPart.OptionFair[0];
                    break;
                }

                // Code table: present on both sides with both true gives 1; false then true gives
                // 2; true then false gives 3; both false gives 0. Present only after and true
                // gives 2. Present only before and true gives 3. Anything else gives 0. For
                // example, before {A=true} and after {A=false} gives A = "3".
                foreach (var opt in optAll)
                {
                    bool bff = before.ContainsKey(opt);
                    bool bft = before.ContainsKey(opt) && before[opt];
                    bool aff = after.ContainsKey(opt);
                    bool aft = after.ContainsKey(opt) && after[opt];
                    const int basicGrey = 0;
                    const int grey = 1;
                    const int blue = 2;
                    const int red = 3;
                    int colorValue = basicGrey;

                    if (bff & aff)
                    {
                        if (bft & aft)
                        {
                            colorValue = grey;
                        }
                        else if (!bft & aft)
                        {
                            colorValue = blue;
                        }
                        else if (bft)
                        {
                            colorValue = red;
                        }
                    }
                    else if (!bff & aff)
                    {
                        if (aft)
                        {
                            colorValue = blue;
                        }
                    }
                    else if (bff)
                    {
                        if (bft)
                        {
                            colorValue = red;
                        }
                    }
                    // The indexer overwrites the "" placeholder that GetNewPartList put in for
                    // every optAll key, so each row ends with a code for each option.
                    ptn.OptionFair[opt] = colorValue.ToString();
                }
            }
            // 데이터 빈칸 만들어주기
            var newListPtn = new List<ComparePTNData>();
            // Turns codes into display symbols in a separate list, so colorValuePartList keeps the
            // codes for coloring. A "2" or "3" in any option marks an otherwise empty Result as
            // "변경"; "삭제" and "추가" rows keep their label.
            foreach (var ptn in colorValuePartList)
            {
                var newPartList = new ComparePTNData { Result = ptn.Result, PartNumber = ptn.PartNumber, Description = ptn.Description };
                var opt = new Dictionary<string, string>();
                string result = "";
                foreach (var o in ptn.OptionFair)
                {
                    string value;
                    switch (o.Value)
                    {
                        case "1":
                            value = "○";
                            break;
                        case "2":
                            value = "●";
                            result = "변경";
                            break;
                        case "3":
                            value = "●";
                            result = "변경";
                            break;
                        default:
                            value = "";
                            break;
                    }
                    opt.Add(o.Key, value);
                }
                newPartList.OptionFair = opt;
                if (newPartList.Result == "")
                    newPartList.Result = result;
                newListPtn.Add(newPartList);
            }
            // Sorted by PartNumber with string.CompareTo, which is culture-sensitive rather than
            // ordinal.
            newListPtn.Sort(PartNumberSort);

            // Removes rows whose options all matched. Only one row is removed per pass, and the
            // Where enumeration restarts each time, because removing from a List while enumerating
            // it throws.
            while (true)
            {
                bool removeCheck = false;
                foreach (var ptn in newListPtn.Where(ptn => ptn.Result.Equals("")))
                {
                    newListPtn.Remove(ptn);
                    removeCheck = true;
                    break;
                }
                if (!removeCheck)
                    break;
            }

            // An empty result still reports option keys added or removed at the list level. These
            // have no effect on any row's Result, so they appear only in the message.
            if (newListPtn.Count == 0)
            {
                if (addOpts.Count > 0 || delOpts.Count > 0)
                {
                    IEnumerable<string> aopts = addOpts.Select(addOpt => $"[{addOpt}]");
                    string addOptions = addOpts.Count > 0 ? $"\n옵션추가 : {string.Join(", ", aopts.ToList())}" : "";
                    IEnumerable<string> dopts = delOpts.Select(delOpt => $"[{delOpt}]");
                    string delOptions = delOpts.Count > 0 ? $"\n옵션삭제 :{string.Join(", ", dopts.ToList())}" : "";
                    XtraMessageBox.Show(@" - 미적용 옵션 변경 - " + addOptions + delOptions);
                }
                else
                {
                    XtraMessageBox.Show(@"Part List 변경사항 없음");
                }
                changePtn = false;
            }
            // The grid is bound even when the list is empty, which leaves a header-only table.
            SetPTNGrid(newListPtn);
            PTNgridView.BestFitColumns();
        }
        /// <summary>
        /// Rows are matched by WireName, and only the first later wire with that name is compared.
        /// An unmatched earlier wire stays "삭제". A matched wire with differences yields its
        /// original row marked "변경", followed by a "└→" row holding only the changed later values.
        /// A matched wire with no differences keeps an empty Result and is removed at the end.
        /// </summary>
        private void CompareWireList()
        {
            List<CompareWireListData> newWireList = new List<CompareWireListData>();
            changeCir = true;
            foreach (var befoWire in beforeRev.WireList)
            {
                CompareWireListData newWire = GetNewWireList(befoWire);
                CompareWireListData aftNewWire = new CompareWireListData();
                newWire.Result = "삭제";
                bool modi = false;
                var wire = befoWire;
                // A fresh aftNewWire per match means fields that did not change stay unset and
                // show as blank cells under the "└→" row.
                foreach (var aftWire in afterRev.WireList.Where(aftWir => aftWir.WireName.Equals(wire.WireName)))
                {
                    aftNewWire = new CompareWireListData();
                    newWire.Result = "";
                    if (!befoWire.Sub.Equals(aftWire.Sub))
                    {
                        // A changed value that is empty in the later wire is shown as "-", so a
                        // cleared value can be told apart from an unchanged blank cell.
                        aftNewWire.Sub = !aftWire.Sub ? "-" : "○";
                        modi = true;
                    }
                    if (!befoWire.CrossSectionAreaVal.Equals(aftWire.CrossSectionAreaVal))
                    {
                        // Formatted with two decimals, so 1.5 becomes "1.50", matching the SQUA
                        // text GetNewWireList puts in the original row.
                        aftNewWire.SQUA = $"{aftWire.CrossSectionAreaVal:0.00}";
                        modi = true;
                    }
                    if (!befoWire.Color.Equals(aftWire.Color))
                    {
                        aftNewWire.COL = aftWire.Color == "" ? "-" : aftWire.Color;
                        modi = true;
                    }
                    if (!befoWire.OptionExpression.Equals(aftWire.OptionExpression))
                    {
                        aftNewWire.APP_CODE = aftWire.OptionExpression == "" ? "-" : aftWire.OptionExpression;
                        modi = true;
                    }
                    if (!befoWire.HC.Equals(aftWire.HC))
                    {
                        aftNewWire.HC = aftWire.HC == "" ? "-" : aftWire.HC;
                        modi = true;
                    }
                    if (!befoWire.Material.Equals(aftWire.Material))
                    {
                        aftNewWire.Material = aftWire.Material == "" ? "-" : aftWire.Material;
                        // Material and MAT are shown together, but the change is detected on
                        // Material only.
                        aftNewWire.MAT = aftWire.MAT == "" ? "-" : aftWire.MAT;
                        modi = true;
                    }
                    if (!befoWire.PairId.Equals(aftWire.PairId))
                    {
                        aftNewWire.Pair = aftWire.PairId == "" ? "-" : aftWire.PairId;
                        modi = true;
                    }
                    // Each end is compared as "connector/pin/plating" text. Both ends unchanged,
                    // or both ends swapped as a pair, counts as the same connection and adds
                    // nothing to the row.
                    if ((befoWire.FromConnectorId + "/" + befoWire.FromPinId + "/" + befoWire.FromPinPlatingType).Equals(aftWire.FromConnectorId + "/" + aftWire.FromPinId + "/" + aftWire.FromPinPlatingType)
                        && (befoWire.ToConnectorId + "/" + befoWire.ToPinId + "/" + befoWire.ToPinPlatingType).Equals(aftWire.ToConnectorId + "/" + aftWire.ToPinId + "/" + aftWire.ToPinPlatingType))
                    {
                        // noting
                    }
                    else if ((befoWire.FromConnectorId + "/" + befoWire.FromPinId + "/" + befoWire.FromPinPlatingType).Equals(aftWire.ToConnectorId + "/" + aftWire.ToPinId + "/" + aftWire.ToPinPlatingType)
                        && (befoWire.ToConnectorId + "/" + befoWire.ToPinId + "/" + befoWire.ToPinPlatingType).Equals(aftWire.FromConnectorId + "/" + aftWire.FromPinId + "/" + aftWire.FromPinPlatingType))
                    {
                        // noting
                    }
                    else
                    {
                        modi = true;
                        // If exactly one end matches crosswise, the later ends are first written
                        // in swapped order. Each field that differs from the earlier wire in the
                        // same direction is then overwritten with the later value. For example,
                        // earlier A/1/x to B/2/y and later B/2/y to C/3/z first give C/3/z to
                        // B/2/y; all six fields differ, so the row ends as B/2/y to C/3/z.
                        if ((befoWire.FromConnectorId + "/" + befoWire.FromPinId + "/" + befoWire.FromPinPlatingType).Equals(
                            aftWire.ToConnectorId + "/" + aftWire.ToPinId + "/" + aftWire.ToPinPlatingType) || (befoWire.ToConnectorId + "/" + befoWire.ToPinId + "/" + befoWire.ToPinPlatingType).Equals(
                                aftWire.FromConnectorId + "/" + aftWire.FromPinId + "/" + aftWire.FromPinPlatingType))
                        {
                            aftNewWire.FromConnectorId = aftWire.ToConnectorId;
                            aftNewWire.FromPin = aftWire.ToPinId;
                            aftNewWire.FromT = aftWire.ToPinPlatingType;
                            aftNewWire.ToConnectorId = aftWire.FromConnectorId;
                            aftNewWire.ToPin = aftWire.FromPinId;
                            aftNewWire.ToT = aftWire.FromPinPlatingType;
                        }
                        if (!befoWire.FromConnectorId.Equals(aftWire.FromConnectorId))
                        {
                            aftNewWire.FromConnectorId = aftWire.FromConnectorId == "" ? "-" : aftWire.FromConnectorId;

                        }
                        if (!befoWire.FromPinId.Equals(aftWire.FromPinId))
                        {
                            aftNewWire.FromPin = aftWire.FromPinId == "" ? "-" : aftWire.FromPinId;
                        }
                        if (!befoWire.FromPinPlatingType.Equals(aftWire.FromPinPlatingType))
                        {
                            aftNewWire.FromT = aftWire.FromPinPlatingType == "" ? "-" : aftWire.FromPinPlatingType;
                        }
                        if (!befoWire.ToConnectorId.Equals(aftWire.ToConnectorId))
                        {
                            aftNewWire.ToConnectorId = aftWire.ToConnectorId == "" ? "-" : aftWire.ToConnectorId;
                        }
                        if (!befoWire.ToPinId.Equals(aftWire.ToPinId))
                        {
                            aftNewWire.ToPin = aftWire.ToPinId == "" ? "-" : aftWire.ToPinId;
                        }
                        if (!befoWire.ToPinPlatingType.Equals(aftWire.ToPinPlatingType))
                        {
                            aftNewWire.ToT = aftWire.ToPinPlatingType == "" ? "-" : aftWire.ToPinPlatingType;
                        }
                    }

                    if (!befoWire.InternalNumber.Equals(aftWire.InternalNumber))
                    {
                        aftNewWire.InternalNumber = aftWire.InternalNumber == "" ? "-" : aftWire.InternalNumber;
                        modi = true;
                    }
                    if (!befoWire.Wiretype.Equals(aftWire.Wiretype))
                    {
                        aftNewWire.Wiretype = aftWire.Wiretype == "" ? "-" : aftWire.Wiretype;
                        modi = true;
                    }
                    if (!befoWire.AdditionLength.Equals(aftWire.AdditionLength))
                    {
                        // The "#" format rounds to a whole number and turns 0 into an empty
                        // string, so a zero later length shows as a blank cell.
                        aftNewWire.AddLength = $"{aftWire.AdditionLength:#}";
                        modi = true;
                    }
                    if (modi)
                    {
                        newWire.Result = "변경";
                        aftNewWire.Result = "└→";
                    }
                    // Stops after the first later wire with this name, so later duplicates of a
                    // name are never compared.
                    break;
                }
                newWireList.Add(newWire);
                if (modi)
                    newWireList.Add(aftNewWire);
            }
            // Every later wire is turned into a row marked "추가", but only names absent from the
            // earlier list are added; the comparison goes through the row's Wire field, which
            // holds WireName.
            foreach (var aftWire in afterRev.WireList.Select(GetNewWireList))
            {
                aftWire.Result = "추가";
                if (!beforeRev.WireList.Any(befoWire => befoWire.WireName.Equals(aftWire.Wire)))
                {
                    newWireList.Add(aftWire);
                }
            }
            // Unchanged matched wires still have an empty Result. They are removed one per pass
            // with a restarted enumeration, for the same reason as in ComparePTN.
            while (true)
            {
                bool removeCheck = false;
                foreach (var wire in newWireList.Where(wire => wire.Result.Equals("")))
                {
                    newWireList.Remove(wire);
                    removeCheck = true;
                    break;
                }
                if (!removeCheck)
                    break;
            }
            if (newWireList.Count == 0)
            {
                XtraMessageBox.Show(@"Wire List 변경사항 없음");
                changeCir = false;
            }
            SetWireGrid(newWireList);
            WIREgridView.BestFitColumns();
        }

        /// <summary>
        /// Loads both drawings into off-screen CadControls, lets CompareDesignFigure produce one
        /// merged figure list, and shows it in DWGcadControl. Any exception while locating or
        /// loading either design shows a message and returns, leaving the drawing tab empty.
        /// </summary>
        private void CompareDWG()
        {
            // before
            var beforeControl = new CadControl();
            var beforeDesign = HarnessAppSettings.ProjectDB.Find<Design>((cd => cd.ParentRevisionId.Equals(beforeRevID)));
            IHarnessDesign beforeningDesign;
            try
            {
                var beforecoading = new DesignLoader(beforeControl, beforeDesign.Id, null);
                beforeningDesign = beforecoading.Create();
            }
            catch
            {
                XtraMessageBox.Show("도면이 생성되지 않은 Revision입니다.", "도면비교 생략");
                return;
            }
            // after
            var afterControl = new CadControl();
            var afterDesign = HarnessAppSettings.ProjectDB.Find<Design>((cd => cd.ParentRevisionId.Equals(afterRevID)));
            IHarnessDesign afterningDesign;
            try
            {
                var aftercoading = new DesignLoader(afterControl, afterDesign.Id, null);
                afterningDesign = aftercoading.Create();
            }
            catch
            {
                XtraMessageBox.Show("도면이 생성되지 않은 Revision입니다.", "도면비교 생략"); 
                return;
            }

            List < IFigure> figures = new CompareDesignFigure(beforeningDesign, afterningDesign, null, null, false, null).Compare();
            // The figures are copied into a new list owned by the container before the layers are
            // initialized and the container is attached to the visible control.
            var container = new BasicFigureContainer(DWGcadControl) { SaveFigures = new List<IFigure>(figures) };
            ZenbeNex.Helper.FigureLoaderHelper.InitLayers(DWGcadControl, container);
            DWGcadControl.FigureContainer = container;

            DWGcadControl.ZoomDocumentArea();
        }

        /// <summary>
        /// Every key in allOpt is mapped to "", so all part rows share the same option keys;
        /// SetPTNGrid builds its columns from the first row only.
        /// </summary>
        private static ComparePTNData GetNewPartList(PartList part, IEnumerable<string> allOpt)
        {
            var opt = allOpt.ToDictionary(s => s, s => "");
            var par = new ComparePTNData { PartNumber = part.PartNumber, Description = part.Description, OptionFair = opt };
            return par;
        }

        /// <summary>
        /// Copies one wire into a display row with an empty Result. Sub becomes "○" or blank, the
        /// area gets two decimals, and the addition length is rounded to a whole number.
        /// </summary>
        private static CompareWireListData GetNewWireList(WireList wire)
        {
            var newWire = new CompareWireListData
            {
                Result = "",
                Wire = wire.WireName,
                Sub = wire.Sub ? "○" : "",
                MAT = wire.MAT,
                SQUA = $"{wire.CrossSectionAreaVal:0.00}",
                COL = wire.Color,
                APP_CODE = wire.OptionExpression,
                HC = wire.HC,
                Material = wire.Material,
                Pair = wire.PairId,
                FromConnectorId = wire.FromConnectorId,
                FromPin = wire.FromPinId,
                FromT = wire.FromPinPlatingType,
                ToConnectorId = wire.ToConnectorId,
                ToPin = wire.ToPinId,
                ToT = wire.ToPinPlatingType,
                InternalNumber = wire.InternalNumber,
                Wiretype = wire.Wiretype,
                AddLength = $"{wire.AdditionLength:#}",
            };
            return newWire;
        }

        /// <summary>
        /// Rebuilds the part grid from scratch: a DataTable with three fixed columns plus one
        /// column per option key of the first row, since the option keys vary per comparison.
        /// </summary>
        private void SetPTNGrid(IList<ComparePTNData> partListTable)
        {
            PTNgridView.Columns.Clear();
            PTNgridView.CustomDrawRowIndicator += PTNgridView_CustomDrawRowIndicator;
            // Indicator width grows with the digit count of the row total: 120 rows gives 3 digits
            // and 25 + 3 × 7 = 46.
            int rowCount = partListTable.Count.ToString().Length;
            PTNgridView.IndicatorWidth = 25 + rowCount * 7;

            DataTable gridTable = new DataTable();
            gridTable.Columns.Add("Result");
            gridTable.Columns.Add("PartNumber");
            gridTable.Columns.Add("Description");
            if (partListTable.Count != 0)
            {
                //Add Column
                foreach (var opt in partListTable[0].OptionFair)
                {
                    gridTable.Columns.Add(opt.Key);
                }
                //Add contents
                foreach (var cell in partListTable)
                {
                    DataRow row = gridTable.NewRow();
                    row["Result"] = cell.Result;
                    row["PartNumber"] = cell.PartNumber;
                    row["Description"] = cell.Description;
                    // Copies each option's display symbol into the column of the same name.
                    foreach (var opt in cell.OptionFair.Where(opt => row[opt.Key] != null))
                    {
                        row[opt.Key] = opt.Value;
                    }
                    gridTable.Rows.Add(row);
                }
            }
            // Column settings are applied after binding because the grid columns are created from
            // the DataTable when DataSource is set.
            PTNgridControl.DataSource = gridTable;
            PTNgridviewColumnset();
        }
        /// <summary>
        /// Binds the row objects directly, so the grid columns come from the CompareWireListData
        /// properties; the indicator width uses the same digit rule as SetPTNGrid.
        /// </summary>
        private void SetWireGrid(IList<CompareWireListData> wireListTable)
        {
            WIREgridView.Columns.Clear();
            WIREgridView.CustomDrawRowIndicator += WiregridView_CustomDrawRowIndicator;
            int rowCount = wireListTable.Count.ToString().Length;
            WIREgridView.IndicatorWidth = 25 + rowCount * 7;

            WIREgridControl.DataSource = wireListTable;
            WIREgridViewColumnset();
        }

        /// <summary>
        /// Makes every column read-only and pins Result, PartNumber and Description on the left.
        /// All other columns are option columns and are centered in a fixed font so the ○ and ●
        /// symbols line up.
        /// </summary>
        private void PTNgridviewColumnset()
        {
            foreach (var col in PTNgridView.Columns)
            {
                var gridColumn = col as GridColumn;
                if (gridColumn == null) continue;
                gridColumn.OptionsColumn.ReadOnly = true;
                switch (gridColumn.FieldName)
                {
                    case "Result":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "PartNumber":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "Description":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    default:
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        gridColumn.AppearanceCell.Options.UseFont = true;
                        gridColumn.AppearanceCell.Font = new Font("굴림체", 9);
                        break;
                }
            }
        }
        /// <summary>
        /// Pins the identifying columns (Result, Wire, MAT, SQUA, COL) on the left for horizontal
        /// scrolling and right-aligns the two numeric text columns.
        /// </summary>
        private void WIREgridViewColumnset()
        {
            foreach (var col in WIREgridView.Columns)
            {
                var gridColumn = col as GridColumn;
                if (gridColumn == null) continue;
                gridColumn.OptionsColumn.ReadOnly = true;
                switch (gridColumn.FieldName)
                {
                    case "Result":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "Wire":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "MAT":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "SQUA":
                        gridColumn.Fixed = FixedStyle.Left;
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case "COL":
                        gridColumn.Fixed = FixedStyle.Left;
                        break;
                    case "AddLength":
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs per cell while drawing. The row's displayed PartNumber is used to look up the
        /// stored code, giving blue for "2", red for "3" and black otherwise. Columns that are not
        /// option keys return "" and stay black.
        /// </summary>
        private void PTNgridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var gridView = sender as GridView;
            string ptnnumber = gridView.GetRowCellDisplayText(e.RowHandle, gridView.Columns["PartNumber"]);
            string fieldname = e.Column.FieldName;
            string opt = getOptColrValue(ptnnumber, fieldname);
            Color clr = default(Color);
            Color backColor = default(Color);
            switch (opt)
            {
                case "2":
                    clr = Color.Blue;
                    break;
                case "3":
                    clr = Color.Red;
                    break;
                default:
                    clr = Color.Black;
                    break;
            }

            // The tint depends only on the column, so a removed or added option shows up over its
            // whole column. Both colors use alpha 129 for a translucent background.
            if (delOpts.Contains(fieldname))
                backColor = Color.FromArgb(129, 255, 182, 193);
            if (addOpts.Contains(fieldname))
                backColor = Color.FromArgb(129, 129, 230, 130);

            e.Appearance.ForeColor = clr;
            e.Appearance.BackColor = backColor;
        }
        /// <summary>
        /// Returns the code from the first colorValuePartList row with this part number, or "" when
        /// there is no such row or key.
        /// </summary>
        private string getOptColrValue(string ptnNumber, string fieldName)
        {
            String value = "";
            foreach (var ptn in colorValuePartList.Where(ptn => ptn.PartNumber.Equals(ptnNumber)))
            {
                if (ptn.OptionFair.ContainsKey(fieldName))
                    value = ptn.OptionFair[fieldName];
                break;
            }
            return value;
        }
        /// <summary>
        /// Shows 1-based row numbers in the indicator. Handles that are not valid rows, such as the
        /// header, keep their default text.
        /// </summary>
        private void PTNgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!PTNgridView.IsValidRowHandle(e.RowHandle)) return;
            int number = e.RowHandle + 1;
            e.Info.DisplayText = number.ToString();
        }
        private void WiregridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!WIREgridView.IsValidRowHandle(e.RowHandle)) return;
            int number = e.RowHandle + 1;
            e.Info.DisplayText = number.ToString();
        }
        /// <summary>
        /// On the drawing tab the drawing is handed to ExportToCadFile, and success is reported
        /// only when it returns a non-empty path. Otherwise the selected grid view is exported to
        /// an .xlsx file chosen by the user.
        /// </summary>
        private void exportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (DWGTabControl.SelectedTabPage.Equals(DWGTabPage))
            {
                ExportToCadFile ex = new ExportToCadFile(DWGcadControl, "");
                if (!string.IsNullOrEmpty(ex.m_path))
                    XtraMessageBox.Show("DWG 저장 완료");
            }
            else
            {
                // Any tab other than PartNumber is treated as the wire tab here, because the
                // drawing tab was handled above.
                GridControl gridControl = DWGTabControl.SelectedTabPage == PartNumberTabPage ? PTNgridControl : WIREgridControl;
                BaseView gridView = DWGTabControl.SelectedTabPage == PartNumberTabPage ? PTNgridView : WIREgridView;
                object obj = gridControl.DataSource;
                if (obj == null) return;

                string fileName = "";
                // The default file name is the form title with "/" replaced by "_", since a slash
                // cannot appear in a Windows file name.
                if (!string.IsNullOrEmpty(this.Text))
                {
                    fileName = this.Text ?? "";
                    if (fileName.Contains("/"))
                        fileName = fileName.Replace("/", "_");
                }

                var save = new SaveFileDialog
                {
                    Filter = @"Excel files (*.xlsx)|*.xlsx",
                    FileName = fileName
                };

                if (save.ShowDialog() == DialogResult.OK)
                    gridView.ExportToXlsx(save.FileName);
            }
        }
        /// <summary>
        /// On the drawing tab the drawing is printed through PrintCmdMgr. Otherwise the selected
        /// grid is laid out on landscape A3 with the form title as header and a page counter as
        /// footer, then shown in a preview dialog.
        /// </summary>
        private void exportPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (DWGTabControl.SelectedTabPage.Equals(DWGTabPage))
            {
                if (DWGcadControl == null) return;
                PrintCmdMgr.OpenFormShow(DWGcadControl);
                return;
            }
            GridControl gridControl = DWGTabControl.SelectedTabPage == PartNumberTabPage ? PTNgridControl : WIREgridControl;
            object obj = gridControl.DataSource;
            if (obj == null) return;

            var header = new PageHeaderArea();
            header.Content.Add(Text);
            header.LineAlignment = BrickAlignment.Center;
            var footer = new PageFooterArea();
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = BrickAlignment.Center;
            var headerAndFooter =
                new PageHeaderFooter(header, footer);
            var printableComponentLink = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControl,
                PaperKind = PaperKind.A3,
                Landscape = true,
                Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                PageHeaderFooter = headerAndFooter,
            };
            // The document has to be created before PrintTool can preview it.
            printableComponentLink.CreateDocument();
            PrintTool tool = new PrintTool(printableComponentLink.PrintingSystemBase);
            tool.ShowPreviewDialog();
        }

        /// <summary>
        /// Moves keyboard focus to the grid of the newly selected tab; the drawing tab gets no
        /// special handling.
        /// </summary>
        private void xtraTabControl_Selected(object sender, TabPageEventArgs e)
        {
            if (DWGTabControl.SelectedTabPage == PartNumberTabPage)
            {
                PTNgridView.Focus();
            }
            if (DWGTabControl.SelectedTabPage == WireListTabPage)
            {
                WIREgridView.Focus();
            }
        }

        /// <summary>
        /// Compares part numbers as strings, so "10" sorts before "9".
        /// </summary>
        private static int PartNumberSort(ComparePTNData x, ComparePTNData y)
        {
            var name1 = x.PartNumber;
            var name2 = y.PartNumber;
            return name1.CompareTo(name2);
        }
    }
}
