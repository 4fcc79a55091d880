// using AppResource; (no file declares this namespace)
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class IntegratedBOM : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Revision being loaded. integrating and multiRevIntegrat set it; in the multi-revision
        /// loop it is reassigned for each revision before the Create* calls. CreateMatrixBOM reads
        /// its CreatedBomList to seed the part-number keys of every matrix row.
        /// </summary>
        private Revision mRevision;

        /// <summary>
        /// Set by the first three constructors from the loading result. It is false when the input
        /// is null or empty, the revision has no MFG data, or the user cancels a selection dialog.
        /// </summary>
        public bool canShow { get; set; }
        /// <summary>
        /// Merged BOM rows per section item name. Only multiRevIntegrat fills it; while it stays
        /// null, gridViewSet keeps the hidden "Full BOM with Item" page hidden.
        /// </summary>
        private Dictionary<string, List<CompareBOMData>> fullBomListBySectionItem;
        /// <summary>
        /// BOM rows with at most one entry per InternalNumber and Work pair. When a pair repeats,
        /// the larger quantity is kept. This list feeds the BOM grid and is also the row source for
        /// CreateMatrixBOM.
        /// </summary>
        private List<CompareBOMData> fullBOMList;
        private List<CompareSUBData> fullSUBList;
        /// <summary>
        /// SUB records grouped by uniqueId. The first group found for an id wins and later ones are
        /// ignored. After CreateFulSUB the groups are flattened into fullSUBList.
        /// </summary>
        private Dictionary<string, List<CompareSUBData>> fullSUBListDic;
        /// <summary>
        /// Heat tube rows shown in the tube grid and written by the text export. Entries are unique
        /// on Type, Terminal, ShirinkTube, MainWire and Combi within one CreateHeatTube pass.
        /// </summary>
        private List<HEATTubeDataForTXT> heatTubeList;
        /// <summary>
        /// Category choices from selectFullBomCategoryForm. They decide which Create* steps run,
        /// and gridViewSet removes the tab of every unchecked category.
        /// </summary>
        private bool _bomChk;
        private bool _matChk;
        private bool _subChk;
        private bool _tubChk;
        /// <summary>
        /// Progress prefix set by the caller before each Create* call. Each method then appends a
        /// "[i/n] " part counter to it in the wait form.
        /// </summary>
        private string waitFormDesc;

        /// <summary>
        /// When set and UserAuth is not "BENCHMARKER", each loaded revision's BOM and SUB lists are
        /// sent through PostgreSQLProcessor.postgreSQL_FMEA.
        /// </summary>
        private WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M m_User;
        /// <summary>
        /// Panel on the "Full BOM with Item" page. It exists only after a multi-revision load, and
        /// the Excel export also writes through it.
        /// </summary>
        private PnlFullBom _pfb;

        /// <summary>
        /// 통합 BOM 창 호출 (설계에서 호출,단일 리비젼)
        /// </summary>
        /// <param name="design"></param>
        public IntegratedBOM(IHarnessDesign design, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M userInfo)
        {
            // InitializeComponent must run first, because loading ends in gridViewSet, which uses
            // the designer-created grids and tab pages.
            InitializeComponent();
            m_User = userInfo;
            // A null design leaves canShow at false, and nothing is loaded.
            if (design != null)
                canShow = integrating(design.ParentRevisionId);
        }

        /// <summary>
        /// 통합 BOM 창 호출 (Revision Linking Form에서 호출,단일리비젼)
        /// </summary>
        /// <param name="mRevisionID"></param>
        public IntegratedBOM(string mRevisionID, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M userInfo)
        {
            InitializeComponent();
            m_User = userInfo;
            // An empty or null revision ID skips loading, so canShow stays false.
            if (!string.IsNullOrEmpty(mRevisionID))    
                canShow = integrating(mRevisionID);
        }

        /// <summary>
        /// 통합 BOM 창 호출 (Explorer에서 호출,전체 리비젼)
        /// </summary>
        /// <param name="ProjectTree"></param>
        public IntegratedBOM(object ProjectTree, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M userInfo)
        {
            InitializeComponent();
            m_User = userInfo;
            canShow = true;
            // The user picks the revisions to combine from the given project tree. Cancelling
            // leaves canShow false without touching the database.
            SelectRevFullBOMForm selectRev = new SelectRevFullBOMForm(ProjectTree);
            if (selectRev.ShowDialog() != DialogResult.OK)
            {
                canShow = false;
            }
            else
                canShow = multiRevIntegrat(selectRev.selectRevIDs);
        }
        /// <summary>
        /// Shows BOM and terminal data that are already computed, so nothing is read from the
        /// database. Only the BOM and tube tabs remain, and the tube tab is relabelled "Terminal
        /// List".
        /// </summary>
        public IntegratedBOM(SupplyFullBomData fullBom, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M userInfo)
        {
            InitializeComponent();
            m_User = userInfo;
            this.fullBOMList = fullBom.fullBOM;
            this.heatTubeList = fullBom.tmlDic;
            // An empty list rather than null, because gridViewSet reads Count on this list and
            // sorts it.
            this.fullSUBList = new List<CompareSUBData>();  // 빈 sub list
            this.xtraTabControl.TabPages.Remove(this.MatrixBOMTabPage);
            this.xtraTabControl.TabPages.Remove(this.FullSUBTabPage);
            this.HeatTubeTabPage.Text = "Terminal List";

            // With every flag true, gridViewSet removes no further tabs. The Matrix and SUB pages
            // were already removed above.
            this._bomChk = true;
            this._matChk = true;
            this._subChk = true;
            this._tubChk = true;
            this.gridViewSet();
        }


        /// <summary>
        /// Loads one revision. It checks for MFG data, asks which categories to build, runs the
        /// chosen Create* steps behind a wait form, binds the grids and optionally posts the
        /// result. It returns false on either early exit.
        /// </summary>
        private bool integrating(string revisionID)
        {
            mRevision = HarnessAppSettings.ProjectDB.Find<Revision>(revisionID);
            // A revision without created BOM part numbers has nothing to read, so the user is told
            // and loading stops.
            if (mRevision.CreatedBomList.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("MFG Data가 생성되지 않았습니다. ");
                canShow = false;
                return false;
            }

            selectFullBomCategoryForm selForm = new selectFullBomCategoryForm(true);
            if (selForm.ShowDialog() != DialogResult.OK)
                return false;

            // Flags copied from the dialog. They are read later by gridViewSet when it prunes the
            // tabs.
            _bomChk = selForm.bomChk;
            _matChk = selForm.matChk;
            _subChk = selForm.subChk;
            _tubChk = selForm.tubChk;

            // This text becomes the window title. The Excel export uses it as its default file
            // name, and the print header shows it.
            string revInfoText =
                HarnessProjectHelper.GetRevisionInfoByRevID(mRevision.Id, "/");
            this.Text = revInfoText;

            // Closes any splash form that is still open before a new one is shown, so two wait
            // forms never run at once.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("FullBOM & MatrixBOM");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            // Fresh containers are needed because the Create* methods append into these fields
            // rather than returning results.
            fullBOMList = new List<CompareBOMData>();
            fullSUBList = new List<CompareSUBData>();
            heatTubeList = new List<HEATTubeDataForTXT>();
            fullSUBListDic = new Dictionary<string, List<CompareSUBData>>(); // KEY : UniqueID

            // The BOM must be built before the matrix. CreateMatrixBOM creates one row per
            // fullBOMList entry, so with BOM unchecked the matrix has no rows.
            if (_bomChk)
            {
                waitFormDesc = "Analyzing BOM...";
                CreateFulBOM(mRevision.Id);
            }

            if (_matChk)
            {
                waitFormDesc = "Analyzing MatrixBOM...";
                CreateMatrixBOM(mRevision.Id);
            }

            if (_tubChk)
            {
                waitFormDesc = "Analyzing ShrinkTube...";
                CreateHeatTube(mRevision.Id);
            }

            // CreateFulSUB fills only the dictionary, so the groups are copied into the list the
            // grid binds to.
            if (_subChk)
            {
                waitFormDesc = "Analyzing SUBList...";
                CreateFulSUB(mRevision.Id);

                foreach (var value in fullSUBListDic.Values)
                {
                    fullSUBList.AddRange(value);
                }
            }

            // Binding happens after all Create* steps, so the grids see complete and sorted lists.
            gridViewSet();
            if (m_User != null)
            {
                if (m_User.UserAuth != "BENCHMARKER")
                {
                    WiringSystem.Presentor.Management.Design designTemp = HarnessProjectHelper.GetFirstDesignByRevisionId(revisionID);
                    // "Y" is sent only when the revision has a first design and that design's
                    // approval is set. A missing design gives "N".
                    string approval = designTemp != null && designTemp.SheetInformation.Approval.IsApprove ? "Y" : "N";
                    PostgreSQLProcessor.postgreSQL_FMEA(revInfoText, approval, fullBOMList, fullSUBList);
                }
            }
            // Closes the wait form opened above. Loading succeeded, so the constructor sets
            // canShow to true.
            SplashScreenManager.CloseForm();
            return true;
        }

        /// <summary>
        /// Combines several revisions. Each revision is built into the per-revision fields, and
        /// those results are collected into local totals. BOM rows are then merged across revisions
        /// and per section item, SUB groups are merged by uniqueId, and everything is bound once at
        /// the end.
        /// </summary>
        private bool multiRevIntegrat(IEnumerable<string> selectRevList)
        {
            selectFullBomCategoryForm selForm = new selectFullBomCategoryForm(false);
            if (selForm.ShowDialog() != DialogResult.OK)
                return false;

            _bomChk = selForm.bomChk;
            _matChk = selForm.matChk;
            _subChk = selForm.subChk;
            _tubChk = selForm.tubChk;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("FullBOM for Revisions");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            // This local heatTubeList shadows the field. Inside the loop, this.heatTubeList holds
            // the current revision's tubes and this local collects them for all revisions.
            var bomList = new List<CompareBOMData>();
            var heatTubeList = new List<HEATTubeDataForTXT>();
            var subList = new Dictionary<string, List<CompareSUBData>>();

            // cnt advances only after a revision is processed, while count is the number selected.
            // With three revisions and the second skipped, the labels read [1/3] and then [2/3].
            int cnt = 1;
            string count = selectRevList.Count().ToString();
            string countStr = "";

            var bomListBySectionItem = new Dictionary<string, List<CompareBOMData>>();

            foreach (var revId in selectRevList)
            {
                // Revisions without a section item are skipped. The section entry is created
                // before the BOM checks, so a revision skipped below still leaves an empty list
                // under its section name.
                var sectionItem = HarnessProjectHelper.GetSectionItemByRevisionId(revId);
                if (sectionItem == null)
                    continue;
                if (!bomListBySectionItem.ContainsKey(sectionItem.Name))
                    bomListBySectionItem.Add(sectionItem.Name, new List<CompareBOMData>());

                // Reset for each revision, since every Create* method appends into these fields.
                fullBOMList = new List<CompareBOMData>();
                fullSUBList = new List<CompareSUBData>();
                this.heatTubeList = new List<HEATTubeDataForTXT>();
                fullSUBListDic = new Dictionary<string, List<CompareSUBData>>(); // KEY : UniqueID

                mRevision = HarnessAppSettings.ProjectDB.Find<Revision>(revId);
                if (mRevision == null) continue;
                if (mRevision.CreatedBomList == null) continue;
                if (mRevision.CreatedBomList.Count == 0) continue;

                // Revision counter prefix, e.g. "[2/5] ". The Create* methods append their own
                // part counter after it.
                countStr = "[" + cnt.ToString() + "/" + count + "] ";

                if (_bomChk)
                {
                    waitFormDesc = countStr + "Analyzing BOM...";
                    CreateFulBOM(mRevision.Id);
                }

                if (_matChk)
                {
                    waitFormDesc = countStr + "Analyzing MatrixBOM...";
                    // Every call rebinds the matrix grid, so after the loop the Matrix tab shows
                    // the matrix of the last revision processed.
                    CreateMatrixBOM(mRevision.Id);
                }

                if (_tubChk)
                {
                    waitFormDesc = countStr + "Analyzing ShrinkTube...";
                    CreateHeatTube(mRevision.Id);
                }

                if (_subChk)
                {
                    waitFormDesc = countStr + "Analyzing SUBList...";
                    CreateFulSUB(mRevision.Id);

                    foreach (var value in fullSUBListDic.Values)
                    {
                        fullSUBList.AddRange(value);
                    }
                }
                cnt++;

                if (m_User != null)
                {
                    if (m_User.UserAuth != "BENCHMARKER")
                    {
                        string revInfoText =
                            HarnessProjectHelper.GetRevisionInfoByRevID(mRevision.Id, "/");
                        WiringSystem.Presentor.Management.Design designTemp = HarnessProjectHelper.GetFirstDesignByRevisionId(revId);
                        string approval = designTemp != null && designTemp.SheetInformation.Approval.IsApprove ? "Y" : "N";
                        // Posts this revision's own lists before they are merged with the others.
                        PostgreSQLProcessor.postgreSQL_FMEA(revInfoText, approval, fullBOMList, fullSUBList);
                    }
                }

                bomListBySectionItem[sectionItem.Name].AddRange(fullBOMList);

                bomList.AddRange(fullBOMList);
                heatTubeList.AddRange(this.heatTubeList);
                // The first revision to supply a uniqueId keeps it. Groups with the same id from
                // later revisions are dropped.
                foreach (var sub in fullSUBListDic)
                {
                    if (!subList.ContainsKey(sub.Key))
                        subList.Add(sub.Key, sub.Value);
                }
            }

            // 반복 Revision = bom 합치기
            fullBOMList = new List<CompareBOMData>();
            // Merges BOM rows from all revisions on InternalNumber plus Work and keeps the larger
            // quantity. For example, "2.00" from one revision and "3.50" from another gives 3.50.
            // Qty is already text here, so the "0.00" format does not change it.
            foreach (CompareBOMData bom in bomList)
            {
                bool find = fullBOMList.Any(f => f.InternalNumber.Equals(bom.InternalNumber) && f.Work.Equals(bom.Work));
                if (find)
                {
                    CompareBOMData findBom = fullBOMList.First(f => f.InternalNumber.Equals(bom.InternalNumber) && f.Work.Equals(bom.Work));
                    if (Convert.ToDouble(findBom.Qty) < Convert.ToDouble(bom.Qty))
                    {
                        findBom.Qty = string.Format("{0,0:0.00}", bom.Qty);
                    }
              
                }
                else
                {
                    // A copy is stored so that raising Qty here cannot alter the row objects also
                    // held in bomListBySectionItem. Price and amount start at 0.
                    CompareBOMData compBom = new CompareBOMData
                    {
                        InternalNumber = bom.InternalNumber,
                        Dim = bom.Dim,
                        Qty = bom.Qty,
                        Unit = bom.Unit,
                        ItCode = bom.ItCode,
                        Work = bom.Work,
                        Description = bom.Description,
                        Manufacturer = bom.Manufacturer,
                        ManufacturerNumber = bom.ManufacturerNumber,
                        Type = bom.Type,
                        price = 0,
                        t_amount = 0,
                        MaterialType = bom.MaterialType
                    };
                    fullBOMList.Add(compBom);
                }
            }

            // Applies the same max-quantity merge separately within each section item. The result
            // is handed to PnlFullBom in gridViewSet.
            this.fullBomListBySectionItem = new Dictionary<string, List<CompareBOMData>>();
            foreach (var keyPair in bomListBySectionItem)
            {
                var bomListTemp = new List<CompareBOMData>();
                foreach (CompareBOMData bom in keyPair.Value)
                {
                    bool find = bomListTemp.Any(f => f.InternalNumber.Equals(bom.InternalNumber) && f.Work.Equals(bom.Work));
                    if (find)
                    {
                        CompareBOMData findBom =
                            bomListTemp.First(f => f.InternalNumber.Equals(bom.InternalNumber) && f.Work.Equals(bom.Work));
                        if (Convert.ToDouble(findBom.Qty) < Convert.ToDouble(bom.Qty))
                        {
                            findBom.Qty = string.Format("{0,0:0.00}", bom.Qty);
                        }

                    }
                    else
                    {
                        CompareBOMData compBom = new CompareBOMData
                        {
                            InternalNumber = bom.InternalNumber,
                            Dim = bom.Dim,
                            Qty = bom.Qty,
                            Unit = bom.Unit,
                            ItCode = bom.ItCode,
                            Work = bom.Work,
                            Description = bom.Description,
                            Manufacturer = bom.Manufacturer,
                            ManufacturerNumber = bom.ManufacturerNumber,
                            Type = bom.Type,
                            price = 0,
                            t_amount = 0,
                            MaterialType = bom.MaterialType
                        };
                        bomListTemp.Add(compBom);
                    }
                }
                this.fullBomListBySectionItem.Add(keyPair.Key, bomListTemp);
            }

            // 반복 Revision = sub 합치기
            fullSUBList = new List<CompareSUBData>();
            // The merged SUB groups become the flat list the SUB grid shows.
            foreach (var value in subList)
            {
                fullSUBList.AddRange(value.Value);
            }

            // Tubes are checked for duplicates only within each revision, so the same tube can
            // appear once for each revision that uses it.
            this.heatTubeList = heatTubeList;

            gridViewSet();

            SplashScreenManager.CloseForm();
            return true;
        }

        /// <summary>
        /// Binds every grid from the current fields: it sets the row-number width, sorts, binds and
        /// applies column settings, then removes unchecked tabs. It runs once per form, so each
        /// row-indicator handler here is attached once.
        /// </summary>
        private void gridViewSet()
        {
            FullBOMgridView.Columns.Clear();
            FullBOMgridView.CustomDrawRowIndicator += FullBOMgridView_CustomDrawRowIndicator;
            int maxRowLength = fullBOMList.Count.ToString().Length;
            // The indicator widens with the digit count of the row total. For example, 1234 rows
            // have 4 digits, giving 25 + 4 × 7 = 53 pixels.
            FullBOMgridView.IndicatorWidth = 25 + maxRowLength * 7;
            // Sorting before binding fixes the displayed and exported order.
            fullBOMList.Sort(this.fullBomSort);
            FullBOMgridControl.DataSource = fullBOMList;
            // Columns are created when the data is bound, so the column settings must be applied
            // after DataSource is set.
            gridviewColumnset(FullBOMgridView);
            FullBOMgridView.BestFitColumns();

            FullSUBgridView.Columns.Clear();
            FullSUBgridView.CustomDrawRowIndicator += FullSUBgridView_CustomDrawRowIndicator;
            maxRowLength = fullSUBList.Count.ToString().Length;
            FullSUBgridView.IndicatorWidth = 25 + maxRowLength * 7;
            fullSUBList.Sort(this.fullSUBSort);
            FullSUBgridControl.DataSource = fullSUBList;
            gridviewColumnset(FullSUBgridView);
            FullSUBgridView.BestFitColumns();

            heatTubeList.Sort(this.HeatTubeSort);
            HeatTubegridControl.DataSource = heatTubeList;
            HeatTubegridView.BestFitColumns();

            if (!_bomChk) this.xtraTabControl.TabPages.Remove(this.FullBOMTabPage);
            if (!_matChk) this.xtraTabControl.TabPages.Remove(this.MatrixBOMTabPage);
            if (!_subChk) this.xtraTabControl.TabPages.Remove(this.FullSUBTabPage);
            if (!_tubChk) this.xtraTabControl.TabPages.Remove(this.HeatTubeTabPage);

            // Only the multi-revision path creates the section dictionary. In that case the panel
            // is docked into the hidden page and the page is shown.
            if (fullBomListBySectionItem != null)
            {
                _pfb = new PnlFullBom(fullBOMList, fullBomListBySectionItem);
                xtraTabPage1.Controls.Add(_pfb);

                xtraTabPage1.PageVisible = true;
                _pfb.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// For each created BOM part number, reads the revision's MFG usage list for
        /// "partnumber-ManufacturingRevision". Each usage is converted and merged into fullBOMList
        /// on InternalNumber plus Work, keeping the larger quantity.
        /// </summary>
        private void CreateFulBOM(string revisionID)
        {
            SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc);
            Revision revision = HarnessProjectHelper.GetRevisionByRevisionId(revisionID);

            // Part counter for the wait form. A part skipped in the catch does not advance it.
            int cnt = 1;
            string count = revision.CreatedBomList.Count().ToString();
            string countStr = "";
            foreach (String str in revision.CreatedBomList)
            {
                countStr = "[" + cnt.ToString() + "/" + count + "] ";
                SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc + countStr);

                // Manufacturing part numbers are stored as the BOM part number, a dash, then the
                // revision's ManufacturingRevision.
                String mfPN = str + "-" + revision.ManufacturingRevision;
                var usageList = new List<BOMData>();
                try
                {
                    var mfBomDataPool =
                        HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(MongoDB.Driver.Builders.Query.EQ(
                            "ManufacturingPartNumber", mfPN));
                    // The query can return pools from several revisions, so the one for this
                    // revision ID is picked.
                    var mfBomList = mfBomDataPool.Find(m => m.RevisionId == revisionID);
                    usageList = mfBomList.UsageList;
                }
                catch
                {
                    // Any exception while looking up or reading this part's usage list skips the
                    // part, and the other parts still load.
                    continue;
                }


                foreach (BOMData bom in usageList)
                {
                    CompareBOMData bomdata = convertBom(bom);
                    bool find = fullBOMList.Any(f => f.InternalNumber.Equals(bomdata.InternalNumber) && f.Work.Equals(bomdata.Work));
                    if (find)
                    {
                        CompareBOMData findBom = fullBOMList.First(f => f.InternalNumber.Equals(bomdata.InternalNumber) && f.Work.Equals(bomdata.Work));
                        // The stored Qty is text formatted by convertBom and is parsed back for
                        // the comparison. For example, an existing "2.00" against a new 3.5
                        // becomes "3.50".
                        if (Convert.ToDouble(findBom.Qty) < bom.Qty)
                        {
                            findBom.Qty = string.Format("{0,0:0.00}", bom.Qty);
                        }
                    }
                    else
                    {
                        fullBOMList.Add(bomdata);
                    }
                }
                cnt++;
            }
        }

        /// <summary>
        /// Builds a matrix of BOM rows against part numbers. Each cell holds a row's quantity for
        /// one part, or stays empty when that part does not use it. The rows come from fullBOMList,
        /// and the cells come from each part's MFG usage list.
        /// </summary>
        private void CreateMatrixBOM(string revisionID)
        {
            SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc);
            Revision revision = HarnessProjectHelper.GetRevisionByRevisionId(revisionID);

            int cnt = 1;
            int count = revision.CreatedBomList.Count();
            string countStr = "";

            // Each row gets its own dictionary with every created part number mapped to "". This
            // gives all rows the same keys, which SetMatrixBomGrid turns into columns.
            var matrixBom = fullBOMList.Select(bom => new { bom, bomPart = mRevision.CreatedBomList.ToDictionary(s => s, s => "") })
                .Select(a => new MatrixBOMData
                {
                    InternalNumber = a.bom.InternalNumber,
                    Description = a.bom.Description,
                    Dim = a.bom.Dim,
                    Unit = a.bom.Unit,
                    Work = a.bom.Work,
                    ItCode = a.bom.ItCode,
                    PartNumberFair = a.bomPart
                })
                .ToList();

            foreach (String str in revision.CreatedBomList)
            {
                countStr = "[" + cnt.ToString() + "/" + count + "] ";
                SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc + countStr);

                String mfPN = str + "-" + revision.ManufacturingRevision;
                try
                {
                    var mfBomDataPool =
                        HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(MongoDB.Driver.Builders.Query.EQ(
                            "ManufacturingPartNumber", mfPN));
                    var mfBomList = mfBomDataPool.Find(m => m.RevisionId == revisionID);

                    foreach (BOMData bom in mfBomList.UsageList)
                    {
                        // Rows are matched on InternalNumber and Work joined by "/". This is the
                        // same pair that fullBOMList is kept unique on, so at most one row matches
                        // and the loop stops after it.
                        string checkName = bom.InternalNumber + "/" + bom.Work;
                        foreach (MatrixBOMData mbom in matrixBom.Where(mbom => checkName.Equals(mbom.InternalNumber + "/" + mbom.Work)))
                        {
                            // Writes the part's quantity with two decimals. If a part's usage list
                            // repeats a key, the later entry overwrites the cell.
                            mbom.PartNumberFair[str] = string.Format("{0,0:0.00}", bom.Qty);
                            break;
                        }
                    }
                }
                catch
                {
                    // Parts whose lookup or usage list throws keep empty cells.
                    continue;
                }

                cnt++;
            }
            // Sorted the same way as the BOM grid, so both tabs list items in matching order.
            matrixBom.Sort(this.matrixBomSort);
            SetMatrixBomGrid(matrixBom);
        }

        /// <summary>
        /// Groups every SUB record of the revision's parts by uniqueId into fullSUBListDic. An id
        /// already present, from an earlier part or an earlier record, is not rebuilt.
        /// </summary>
        private void CreateFulSUB(string revisionID)
        {
            SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc);
            Revision revision = HarnessProjectHelper.GetRevisionByRevisionId(revisionID);

            int cnt = 1;
            string count = revision.CreatedBomList.Count().ToString();
            string countStr = "";
            foreach (String partNumber in revision.CreatedBomList)
            {
                String mfPN = partNumber + "-" + revision.ManufacturingRevision;
                MFGSubDataPool mfSubDataPool = new MFGSubDataPool();
                try
                {
                    // The pool for this manufacturing part number and revision ID. A lookup that
                    // throws skips the part and does not advance the counter.
                    mfSubDataPool =
                        HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", mfPN)).Find(m => m.RevisionId == revisionID);
                }
                catch
                {
                    continue;
                }

                countStr = "[" + cnt.ToString() + "/" + count + "] ";
                SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc + countStr);

                foreach (WireSubRecordDX sub in mfSubDataPool.SubList)
                {
                    string uniqID = sub.uniqueId;

                    //Dictionary에 중복키가 있는 경우 continue
                    if (fullSUBListDic.ContainsKey(uniqID))
                        continue;

                    // Gathers all records of this part that share the id, so the whole group is
                    // converted together on the id's first occurrence.
                    var subTemp = mfSubDataPool.SubList.Where(w => w.uniqueId.Equals(uniqID)).ToList();
                    var subList = convertSUB(subTemp);
                    fullSUBListDic.Add(uniqID, subList);
                }
                cnt++;
            }
        }

        /// <summary>
        /// Collects the heat tubes of each created part into this.heatTubeList. An entry is added
        /// only if no existing entry has the same Type, Terminal, ShirinkTube, MainWire and Combi.
        /// PartNo records the manufacturing part number where the tube was first seen.
        /// </summary>
        private void CreateHeatTube(string revisionID)
        {
            SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc);
            Revision revision = HarnessProjectHelper.GetRevisionByRevisionId(revisionID);

            int cnt = 1;
            int count = revision.CreatedBomList.Count();
            string countStr = "";
            foreach (String str in revision.CreatedBomList)
            {
                String mfPN = str + "-" + revision.ManufacturingRevision;
                MFGHeatTubeDataPool mfTubeDataPool = new MFGHeatTubeDataPool();
                try
                {
                    mfTubeDataPool =
                        HarnessAppSettings.BomManagerDB.FindQuery<MFGHeatTubeDataPool>(MongoDB.Driver.Builders.Query.EQ(
                            "ManufacturingPartNumber", mfPN)).Find(m => m.RevisionId == revisionID);
                }
                catch
                {
                    continue;
                }

                countStr = "[" + cnt.ToString() + "/" + count + "] ";
                SplashScreenManager.Default.SetWaitFormDescription(waitFormDesc + countStr);

                // This local shadows the heatTubeList field, which is why the field is reached
                // through this.
                List<HEATTubeData> heatTubeList = mfTubeDataPool.HeatTubeList;
                foreach (HEATTubeData heatTubeData in heatTubeList)
                {
                    // A "SHEILD" Type is stored as "SHIELD". The dedup check applies the same
                    // mapping, so such an entry is found as a duplicate of an existing one.
                    string type = heatTubeData.Type.Equals("SHEILD") ? "SHIELD" : heatTubeData.Type;
                    bool find = this.heatTubeList.Any(htb => htb.Type.Equals(type) && htb.Terminal.Equals(heatTubeData.Terminal)
                                                && htb.ShirinkTube.Equals(heatTubeData.ShirinkTube) && htb.MainWire.Equals(heatTubeData.MainWire) && htb.Combi.Equals(heatTubeData.Combi));
                    if (!find)
                    {
                        HEATTubeDataForTXT heatTubeTXT = new HEATTubeDataForTXT();
                        heatTubeTXT.PartNo = mfPN;
                        heatTubeTXT.MainWire = heatTubeData.MainWire;
                        heatTubeTXT.Combi = heatTubeData.Combi;
                        heatTubeTXT.ShirinkTube = heatTubeData.ShirinkTube;
                        heatTubeTXT.Terminal = heatTubeData.Terminal;
                        heatTubeTXT.Type = type;
                        this.heatTubeList.Add(heatTubeTXT);
                    }
                }
                cnt++;
            }
        }

        /// <summary>
        /// Turns the matrix rows into a DataTable. It has five fixed columns plus one column per
        /// part number, and the part numbers are taken from the first row's keys. An empty input
        /// gives a table with only the five fixed columns and no rows.
        /// </summary>
        private void SetMatrixBomGrid(IList<MatrixBOMData> matrixBomTable)
        {
            MatrixBOMgridView.Columns.Clear();
            MatrixBOMgridView.CustomDrawRowIndicator += MatrixBOMgridView_CustomDrawRowIndicator;
            int maxRowLength = matrixBomTable.Count.ToString().Length;
            MatrixBOMgridView.IndicatorWidth = 25 + maxRowLength * 7;
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("InternalNumber");
            dataTable.Columns.Add("Work");
            dataTable.Columns.Add("Description");
            dataTable.Columns.Add("Dim");
            dataTable.Columns.Add("Unit");
            // Every row has the same keys, so the first row is enough to define the part-number
            // columns.
            if (matrixBomTable.Count != 0)
            {
                foreach (var valueList in matrixBomTable[0].PartNumberFair)
                {
                    dataTable.Columns.Add(valueList.Key);
                }

                foreach (MatrixBOMData matrixBom in matrixBomTable)
                {
                    DataRow dataRow = dataTable.NewRow();
                    dataRow["InternalNumber"] = matrixBom.InternalNumber;
                    dataRow["Work"] = matrixBom.Work;
                    dataRow["Description"] = matrixBom.Description;
                    dataRow["Dim"] = matrixBom.Dim;
                    dataRow["Unit"] = matrixBom.Unit;

                    // Column names equal the part numbers, so each quantity lands in its part's
                    // column.
                    foreach (var valueList in matrixBom.PartNumberFair.Where(ptn => dataRow[ptn.Key] != null))
                    {
                        dataRow[valueList.Key] = valueList.Value;
                    }

                    dataTable.Rows.Add(dataRow);
                }
            }
            // Columns are generated from the bound table, so the matrix column settings follow the
            // binding.
            MatrixBOMgridControl.DataSource = dataTable;
            MatrixgridviewColumnset();
            MatrixBOMgridView.BestFitColumns();
        }

        /// <summary>
        /// Converts one usage entry to a display row. Dim uses the "#" format, which rounds to a
        /// whole number and turns 0 into an empty string; 12.6 becomes "13". Qty gets two decimals,
        /// so 3.5 becomes "3.50". A numeric ItCode is padded to two digits, e.g. 7 becomes "07",
        /// which keeps its text order in the sorts right.
        /// </summary>
        private CompareBOMData convertBom(BOMData bomList)
        {
            CompareBOMData bom = new CompareBOMData
            {
                InternalNumber = bomList.InternalNumber,
                Dim = string.Format("{0,0:#}", bomList.Dim),
                Qty = string.Format("{0,0:0.00}", bomList.Qty),
                Unit = bomList.Unit,
                ItCode = string.Format("{0,0:00}", bomList.ItCode),
                Work = bomList.Work,
                Description = bomList.Description,
                Manufacturer = bomList.Manufacturer,
                ManufacturerNumber = bomList.ManufacturerNumber,
                Type = bomList.Type,
                price = 0,
                t_amount = 0,
                MaterialType = bomList.MaterialType
            };
            return bom;
        }

        /// <summary>
        /// Maps each SUB record to its string-typed display row. Numbers are formatted here: sq
        /// with two decimals, strip lengths with one, and mdim values rounded by "#". Other numbers
        /// use plain ToString.
        /// </summary>
        private List<CompareSUBData> convertSUB(List<WireSubRecordDX> uniqSubList)
        {
            List<CompareSUBData> CompareSUBDataList = new List<CompareSUBData>();
            foreach (WireSubRecordDX subRecord in uniqSubList)
            {
                // The alignment part of "{0,0:...}" is zero, so no padding is added; only the
                // format after the colon applies.
                CompareSUBData sub = new CompareSUBData
                {
                    Result = subRecord.subno,//  : 순번 = SUB 순서
                    cir_no = subRecord.cir_no,
                    w_name = subRecord.w_name,
                    sq = string.Format("{0,0:0.00}", subRecord.sq),
                    color = subRecord.color,
                    dim = subRecord.dim.ToString(),//          : 경
                    fstrip = string.Format("{0,0:0.0}", subRecord.fstrip),
                    tstrip = string.Format("{0,0:0.0}", subRecord.tstrip),
                    fpc = subRecord.fpc,//        : 순번 (crp)
                    fsd = subRecord.fsd,//        : 단자 TIP
                    ftml = subRecord.ftml,
                    jsb = subRecord.jsb,
                    tsd = subRecord.tsd,//        : 단자 TIP
                    ttml = subRecord.ttml,//       : TML
                    tpc = subRecord.tpc,
                    ftml2 = subRecord.ftml2,
                    ftml3 = subRecord.ftml3,
                    ttml2 = subRecord.ttml2,
                    ttml3 = subRecord.ttml3,
                    fpc1 = subRecord.fpc1,//       : 단자 순번
                    fpc2 = subRecord.fpc2,//       : 단자 순번
                    fpc3 = subRecord.fpc3,//       : 단자 순번
                    fpc4 = subRecord.fpc4,//       : 단자 순번
                    fpc5 = subRecord.fpc5,//       : 단자 순번
                    tpc1 = subRecord.tpc1,//       : 단자 순번
                    tpc2 = subRecord.tpc2,//       : 단자 순번
                    tpc3 = subRecord.tpc3,//       : 단자 순번
                    tpc4 = subRecord.tpc4,//       : 단자 순번
                    tpc5 = subRecord.tpc5,//       : 단자 순번
                    a_dim = subRecord.a_dim.ToString(),
                    dim_p = subRecord.dim_p.ToString(),
                    fw_in = subRecord.fw_in.ToString(),
                    tw_in = subRecord.tw_in.ToString(),
                    f_adj = subRecord.f_adj.ToString(),
                    t_adj = subRecord.t_adj.ToString(),
                    f_cno = subRecord.f_cno,
                    f_hno = subRecord.f_hno,
                    l_c_id = subRecord.l_c_id,
                    l_c_loc = subRecord.l_c_loc,
                    t_cno = subRecord.t_cno,
                    t_hno = subRecord.t_hno,
                    r_c_id = subRecord.r_c_id,
                    r_c_loc = subRecord.r_c_loc,
                    ad = subRecord.ad,
                    acir_no = subRecord.acir_no,
                    bd = subRecord.bd,
                    bcir_no = subRecord.bcir_no,
                    j_sym1 = subRecord.j_sym1,
                    j_sym2 = subRecord.j_sym2,
                    j_sym3 = subRecord.j_sym3,
                    j_sym4 = subRecord.j_sym4,
                    j_sym5 = subRecord.j_sym5,
                    j_sym6 = subRecord.j_sym6,
                    j_sym7 = subRecord.j_sym7,
                    mdim1 = string.Format("{0,0:#}", subRecord.mdim1),
                    mdim2 = string.Format("{0,0:#}", subRecord.mdim2),
                    mdim3 = string.Format("{0,0:#}", subRecord.mdim3),
                    mdim4 = string.Format("{0,0:#}", subRecord.mdim4),
                    w_code = subRecord.w_code,
                    tw = subRecord.tw,
                    cir_no1 = subRecord.cir_no1,
                    cir_no2 = subRecord.cir_no2,
                    cir_no3 = subRecord.cir_no3,
                    cir_no4 = subRecord.cir_no4,
                    cir_no5 = subRecord.cir_no5,
                    sl = subRecord.sl.ToString(),
                    sr = subRecord.sr.ToString(),
                    m1 = subRecord.m1.ToString(),
                    m2 = subRecord.m2.ToString(),
                    m3 = subRecord.m3.ToString(),
                    m4 = subRecord.m4.ToString(),
                    tl = subRecord.tl.ToString(),
                    tr = subRecord.tr.ToString(),
                    cutstl = subRecord.cutstl.ToString(),
                    cutstr = subRecord.cutstr.ToString(),
                    m_str = subRecord.m_str.ToString(),
                    opt_code = subRecord.opt_code,
                    grpno = subRecord.grpno,
                    l_c_grp = subRecord.l_c_grp,
                    r_c_grp = subRecord.r_c_grp,
                    tw_wind_d = subRecord.tw_wind_d.ToString(),
                    tw_wind_t = subRecord.tw_wind_t.ToString(),  //탭 피치는 float
                    tw_core = subRecord.tw_core.ToString(),
                    tw_length = subRecord.tw_length.ToString(),
                    lnk_ind = subRecord.lnk_ind2 ?? "",
                    uniqueId = subRecord.uniqueId
                };
                CompareSUBDataList.Add(sub);
            }

            return CompareSUBDataList;
        }

        /// <summary>
        /// Shows 1-based row numbers in the indicator column. Row handle 0 displays as 1, and
        /// handles that are not valid data rows keep their default text.
        /// </summary>
        private void FullBOMgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!FullBOMgridView.IsValidRowHandle(e.RowHandle)) return;
            int index = e.RowHandle + 1;
            e.Info.DisplayText = index.ToString();
        }

        private void FullSUBgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!FullSUBgridView.IsValidRowHandle(e.RowHandle)) return;
            int index = e.RowHandle + 1;
            e.Info.DisplayText = index.ToString();
        }

        private void MatrixBOMgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!MatrixBOMgridView.IsValidRowHandle(e.RowHandle)) return;
            int index = e.RowHandle + 1;
            e.Info.DisplayText = index.ToString();
        }

        /// <summary>
        /// Column settings shared by the BOM and SUB grids. Every column becomes read-only and
        /// non-editable, and columns are hidden, pinned left or centred by field name. Dim and Work
        /// are hidden only in the view named "FullBOMgridView".
        /// </summary>
        private void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            // gridview column의 초기 설정

            foreach (GridColumn gridCol in gridView.Columns)
            {
                gridCol.OptionsColumn.ReadOnly = true;
                gridCol.AppearanceCell.Options.UseTextOptions = true;
                gridCol.AppearanceHeader.Options.UseFont = true;
                gridCol.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
                gridCol.OptionsColumn.ReadOnly = true;
                gridCol.OptionsColumn.AllowEdit = false;
                switch (gridCol.FieldName)
                {
                    case "subno":
                        gridCol.Visible = false;
                        break;
                    case "Dim":
                        gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        // The check relies on the Name given to the view in InitializeComponent;
                        // renaming the view would show the column again.
                        if (gridView.Name.Equals("FullBOMgridView"))
                            gridCol.Visible = false;
                        break;
                    case "ItCode":
                        gridCol.Visible = false;
                        break;
                    case "Work":
                        if (gridView.Name.Equals("FullBOMgridView"))
                            gridCol.Visible = false;
                        break;
                    case "PartNumber":
                    case "cir_no":
                    case "w_name":
                    case "color":
                        // Columns pinned left stay in view while the many SUB columns scroll
                        // sideways.
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        break;
                    case "sq":
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                    case "Qty":
                    case "It Code":
                    case "length":
                    case "fstrip":
                    case "tstrip":
                    case "m1":
                    case "m2":
                    case "m3":
                    case "m4":
                    case "mdim1":
                    case "mdim2":
                    case "mdim3":
                    case "mdim4":
                        gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        break;
                    case "jsb":
                    case "j_sym1":
                    case "j_sym2":
                    case "j_sym3":
                    case "j_sym4":
                    case "j_sym5":
                    case "j_sym6":
                    case "j_sym7":
                        gridCol.AppearanceCell.Font = new Font("돋움체", 9F);
                        break;
                    case "crpftml":
                    case "crpfstrip":
                    case "crpttml":
                    case "crptstrip":
                    case "fjdim":
                    case "tjdim":
                    case "fjcd":
                    case "tjcd":
                    case "ftcnt":
                    case "ttcnt":
                    case "rf1":
                    case "lnk_ind":
                    case "tw_length":
                    case "Result":  // sub순번
                    case "Part_no":
                        gridCol.Visible = false;
                        break;
                }
            }
        }


        /// <summary>
        /// Matrix grid column settings. The five identity columns are pinned left, and every other
        /// column, one per part number, has its quantities centred.
        /// </summary>
        private void MatrixgridviewColumnset()
        {
            // gridview column의 초기 설정
            var gridView = MatrixBOMgridView;
            foreach (GridColumn gridCol in gridView.Columns)
            {
                gridCol.OptionsColumn.ReadOnly = true;
                if (gridCol.FieldName == "InternalNumber")
                {
                    gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                }
                else if (gridCol.FieldName == "Work")
                {
                    gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                }
                else if (gridCol.FieldName == "Description")
                {
                    gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                }
                else if (gridCol.FieldName == "Dim")
                {
                    gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                    gridCol.AppearanceCell.Options.UseTextOptions = true;
                    gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
                else if (gridCol.FieldName == "Unit")
                {
                    gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                }
                else if (gridCol.FieldName == "it_Code")
                {
                    gridCol.Visible = false;
                }
                else
                {
                    gridCol.AppearanceCell.Options.UseTextOptions = true;
                    gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }
            }
        }

        #region ExportExcel버튼, PrintPreview버튼
        /// <summary>
        /// Exports the selected tab. The heat tube tab goes to a pipe-separated text file; the
        /// other grids go to an .xlsx file named after the window title and the tab. On a tab
        /// without a listed grid, the placeholder grid has no DataSource, so only the panel export
        /// can write.
        /// </summary>
        private void exportExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView gridView = new GridView();
            string tabName = "";

            if (xtraTabControl.SelectedTabPage == FullBOMTabPage)
            {
                gridControl = FullBOMgridControl;
                gridView = FullBOMgridView;
                tabName = "FullBOM";
            }
            else if (xtraTabControl.SelectedTabPage == FullSUBTabPage)
            {
                gridControl = FullSUBgridControl;
                gridView = FullSUBgridView;
                tabName = "FullSUB";
            }
            else if (xtraTabControl.SelectedTabPage == MatrixBOMTabPage)
            {
                gridControl = MatrixBOMgridControl;
                gridView = MatrixBOMgridView;
                tabName = "MatrixBOM";
            }
            else if (xtraTabControl.SelectedTabPage == HeatTubeTabPage)
            {
                // The heat tube tab gets a text export instead of a spreadsheet.
                SaveFileDialog saveFile = new SaveFileDialog { Filter = @"Text files (*.txt)|*.txt", FileName = "HEAT_TUBE_LIST.TXT" };
                if (saveFile.ShowDialog() != DialogResult.OK) return;

                // The file is deleted first, because FileMode.OpenOrCreate does not truncate.
                // Without the delete, a longer existing file would keep its old bytes after the
                // new lines.
                File.Delete(saveFile.FileName);
                StreamWriter sw = new StreamWriter(new FileStream(saveFile.FileName, FileMode.OpenOrCreate, FileAccess.Write), Encoding.Default);

                foreach (var tube in heatTubeList)
                {
                    // A tube whose ShirinkTube contains "SHMT" goes in the fourth field with the
                    // fifth left empty. Any other tube goes in the fifth field.
                    var shm = tube.ShirinkTube.Contains("SHMT") ? tube.ShirinkTube : "";
                    var ht = tube.ShirinkTube.Contains("SHMT") ? "" : tube.ShirinkTube;
                    sw.WriteLine("F" + "|" + tube.Type + "|" + tube.Terminal + "|" + shm + "|" + ht + "|" + tube.etc + "|" + tube.Combi + "|" + tube.PartNo + "|" + tube.MainWire);
                }
                sw.Close();

                return;
            }


            string fileName = "";
            if (!string.IsNullOrEmpty(Text))
            {
                // The title and tab name joined with "/". Slashes and spaces then become
                // underscores; for example "A/B C" with FullBOM gives "A_B_C_FullBOM". In the
                // multi-revision path the title is still the designer's "IntegratedBOM".
                fileName = Text + "/" + tabName;
                fileName = fileName.Replace("/", "_");        // folder 명에 / 는 안되기 때문에 _ 로 교체
                fileName = fileName.Replace(" ", "_");
            }

            SaveFileDialog saveFile2 = new SaveFileDialog { Filter = @"Excel files (*.xlsx)|*.xlsx", FileName = fileName };
            if (saveFile2.ShowDialog() == DialogResult.OK)
            {
                object datasource = gridControl.DataSource;
                if (datasource != null && gridView != null)
                {
                    gridView.ExportToXlsx(saveFile2.FileName);
                }
                // When the panel exists, it exports to the same chosen path whichever tab is
                // selected.
                if (_pfb != null)
                    _pfb.ExportToExcel(saveFile2.FileName);
            }

        }

        /// <summary>
        /// Opens a print preview of the selected tab's grid, with the window title in the page
        /// header and page numbering in the footer. The Matrix tab uses landscape A3, and the other
        /// grids use portrait A4.
        /// </summary>
        private void exportPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PaperKind plSize = PaperKind.Custom;
            bool isLandScape = false;
            GridControl gridControl = new GridControl();

            if (xtraTabControl.SelectedTabPage == FullBOMTabPage)
            {
                gridControl = FullBOMgridControl;
                plSize = PaperKind.A4;
            }
            else if (xtraTabControl.SelectedTabPage == FullSUBTabPage)
            {
                gridControl = FullSUBgridControl;
                plSize = PaperKind.A4;
            }
            else if (xtraTabControl.SelectedTabPage == MatrixBOMTabPage)
            {
                gridControl = MatrixBOMgridControl;
                plSize = PaperKind.A3;
                isLandScape = true;
            }
            else if (xtraTabControl.SelectedTabPage == HeatTubeTabPage)
            {
                gridControl = HeatTubegridControl;
                plSize = PaperKind.A4;
            }

            object datasource = gridControl.DataSource;
            // Tabs without a matching grid leave a new empty GridControl here, so the method
            // returns without a preview.
            if (datasource == null)
                return;

            DevExpress.XtraPrinting.PageHeaderArea header = new DevExpress.XtraPrinting.PageHeaderArea();
            header.Content.Add(this.Text);
            header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;

            DevExpress.XtraPrinting.PageFooterArea footer = new DevExpress.XtraPrinting.PageFooterArea();
            // DevExpress fills in the current page number and the page total at these markers.
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;

            DevExpress.XtraPrinting.PageHeaderFooter pageOption = new DevExpress.XtraPrinting.PageHeaderFooter(header, footer);

            DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem())
            {
                Component = gridControl,
                PaperKind = plSize,
                Landscape = isLandScape,
                Margins = { Left = 10, Right = 10, Top = 40, Bottom = 40 },
                PageHeaderFooter = pageOption,
            };
            printableComponentLink1.CreateDocument();

            DevExpress.XtraPrinting.PrintTool pt = new DevExpress.XtraPrinting.PrintTool(printableComponentLink1.PrintingSystemBase);
            pt.ShowPreviewDialog();
        }
        #endregion
        /// <summary>
        /// Gives keyboard focus to the BOM or Matrix grid when its tab is selected.
        /// </summary>
        private void xtraTabControl_Selected(object sender, DevExpress.XtraTab.TabPageEventArgs e)
        {
            if (xtraTabControl.SelectedTabPage == FullBOMTabPage)
            {
                FullBOMgridView.Focus();
            }

            if (xtraTabControl.SelectedTabPage == MatrixBOMTabPage)
            {
                MatrixBOMgridView.Focus();
            }
        }

        /// <summary>
        /// Orders BOM rows by comparing Work, ItCode and InternalNumber joined into one string.
        /// Rows therefore group by Work first, then by the two-digit ItCode.
        /// </summary>
        private int fullBomSort(CompareBOMData x, CompareBOMData y)
        {
            string x_str = x.Work + x.ItCode + x.InternalNumber;
            string y_str = y.Work + y.ItCode + y.InternalNumber;
            return x_str.CompareTo(y_str);
        }

        private int fullSUBSort(CompareSUBData x, CompareSUBData y)
        {
            // uniqueId is padded to 13 characters and lnk_ind to 5, so shorter numeric values sort
            // before longer ones. For example, padded "9" comes before padded "10", because the
            // leading space sorts before '1'.
            string x_str = x.uniqueId.PadLeft(13, ' ') + x.lnk_ind.PadLeft(5, ' ') + x.Result + x.cir_no;
            string y_str = y.uniqueId.PadLeft(13, ' ') + y.lnk_ind.PadLeft(5, ' ') + y.Result + y.cir_no;
            return x_str.CompareTo(y_str);
        }

        private int matrixBomSort(MatrixBOMData x, MatrixBOMData y)
        {
            string x_str = x.Work + x.ItCode + x.InternalNumber;
            string y_str = y.Work + y.ItCode + y.InternalNumber;
            return x_str.CompareTo(y_str);
        }
        /// <summary>
        /// Orders heat tubes by Type, then ShirinkTube, Terminal, MainWire and Combi, all joined
        /// into one string.
        /// </summary>
        private int HeatTubeSort(HEATTubeDataForTXT x, HEATTubeDataForTXT y)
        {
            string x_str = x.Type + x.ShirinkTube + x.Terminal + x.MainWire + x.Combi;
            string y_str = y.Type + y.ShirinkTube + y.Terminal + y.MainWire + y.Combi;
            return x_str.CompareTo(y_str);
        }
    }
}
