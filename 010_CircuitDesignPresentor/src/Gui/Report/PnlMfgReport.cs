/*
 * A DevExpress user control that lists the part numbers of the diagram selected in the project
 * tree and lets the user generate part-number label, BOM and drawing reports for the checked
 * parts. The constructor runs the designer layout and then, in order, Init (one check box and
 * panel per report type), InitPartNumber (fills the checked list) and SetComboBox.
 * Btn_Report_Click checks its inputs and loads the design if needed. It then builds drawings,
 * saves changed designs, gathers the matching PartNumber entities into _ri and passes them to
 * ExecutePlugInReport, which resolves a ReportDocument and loads the domain plugin. _checkEditMap
 * and _ceCmds share the same check-box-name keys and are read by EditValueChanged and
 * Btn_Report_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lemonade;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors.Repository;
using Localization;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Gui.Report
{
    public class PnlMfgReport : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Handler shape for a report check box: it receives the check box and the panel that hosts
        /// it, so one method can restyle both.
        /// </summary>
        delegate void OnChanged(DevExpress.XtraEditors.CheckEdit ce, DevExpress.XtraEditors.PanelControl pc);

        IApp _app;
        /// <summary>
        /// Keyed by check box Name ("ChkE_" plus the report type name) and filled only in Init;
        /// each entry pairs a report check box with its host panel.
        /// </summary>
        Dictionary<string, Pair<DevExpress.XtraEditors.CheckEdit, DevExpress.XtraEditors.PanelControl>> _checkEditMap;
        /// <summary>
        /// Uses the same keys as _checkEditMap and must be filled alongside it, because
        /// EditValueChanged indexes both dictionaries with the same name.
        /// </summary>
        Dictionary<string, OnChanged> _ceCmds;

        /// <summary>
        /// Part-number manager of the diagram that was selected when the control was built; it
        /// stays null when there was no selection, no document, or no PartNumberMgrId.
        /// </summary>
        EntityManager _pnMgrByDiagram;
        EntityManager _pnMgr;

        Column.PnlSelectColumn _psc;
        List<CircuitDesignPackage.Manager.List.PartNumber> _pns;
        MFG.Component.PartlistGrid _plg;
        MenuLocalizer _loc;
        string _selPartNo;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl Panel_Reports;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl Panel_ReportsType;
        private DevExpress.XtraEditors.LabelControl Lb_Reports;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton button_selectAll;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.ImageList imageList1;
        public DevExpress.XtraEditors.CheckedListBoxControl PartNumberCtrl;
        private DevExpress.Utils.FlyoutPanel flyoutPanel;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl;
        private DevExpress.XtraEditors.SimpleButton Btn_Column;
        private DevExpress.Utils.ToolTipController _ToolTipController;
        private DevExpress.XtraEditors.PopupContainerEdit pce;
        private DevExpress.XtraEditors.PopupContainerControl pcc;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.ComboBoxEdit Cb_Diagram;
        private DevExpress.XtraEditors.CheckEdit che_recentLib;
        private DevExpress.XtraEditors.SimpleButton Btn_Report;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Rebuilt on each report click that gets past all checks; ExecutePlugInReport reads it to
        /// resolve the report document.
        /// </summary>
        public CircuitDesignPackage.Report.ReportInfo _ri { get; set; }


        /// <summary>
        /// InitializeComponent must run first, because Init adds controls to Panel_ReportsType and
        /// flyoutPanelControl. The two dictionaries must exist before Init fills them.
        /// </summary>
        public PnlMfgReport(IApp app)
        {
            InitializeComponent();
            _app = app;

            _loc = LocalizerUtil.GetMenuLocalizer(); 

            _checkEditMap = new Dictionary<string, Pair<DevExpress.XtraEditors.CheckEdit, DevExpress.XtraEditors.PanelControl>>();
            _ceCmds = new Dictionary<string, OnChanged>();

            Init();
            InitPartNumber();
            SetComboBox();
        }

        // Pnl_Report 관련 리포트 컨트롤들 생성하며 초기화
        void Init()
        {
            // Y position of the first report panel; each later panel sits 36 px higher (35 px
            // panel plus 1 px gap), so three types land at 376, 340 and 304 in the order
            // Enum.GetValues returns them.
            int desLocY = 376;
            foreach (var obj in Enum.GetValues(typeof(ReportType)))
            {
                // Only these three report types get a check box; any other ReportType value is
                // skipped.
                if ((ReportType)obj == ReportType.PartNumberLabel
                    || (ReportType)obj == ReportType.PartNumberBOM
                    || (ReportType)obj == ReportType.PartNumberDrawing)
                {
                    string checkEditName = "ChkE_" + obj.ToString();
                    string panelName = "Panel_" + obj.ToString();

                    DevExpress.XtraEditors.CheckEdit checkEdit = new DevExpress.XtraEditors.CheckEdit();
                    checkEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
                    checkEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    checkEdit.Properties.Appearance.Options.UseFont = true;
                    checkEdit.Properties.Caption = obj.ToString();
                    checkEdit.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    checkEdit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;

                    checkEdit.Name = checkEditName;
                    // The localized caption from GetCaption replaces the enum-name caption set a
                    // few lines above.
                    checkEdit.Properties.Caption = GetCaption((ReportType)obj);
                    checkEdit.Location = new System.Drawing.Point(3, 8);
                    checkEdit.Size = new System.Drawing.Size(170, 18);
                    // The ReportType kept in Tag lets Btn_Report_Click tell the boxes apart
                    // without parsing their names.
                    checkEdit.Tag = obj;

                    DevExpress.XtraEditors.PanelControl panel = new DevExpress.XtraEditors.PanelControl();
                    panel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
                    panel.Appearance.BackColor = System.Drawing.Color.LightGray;
                    panel.Appearance.Options.UseBackColor = true;
                    panel.LookAndFeel.SkinMaskColor = System.Drawing.Color.White;
                    panel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                    panel.LookAndFeel.UseDefaultLookAndFeel = false;

                    panel.Name = panelName;
                    panel.Location = new System.Drawing.Point(4, desLocY);
                    panel.Size = new System.Drawing.Size(180, 35);
                    panel.Controls.Add(checkEdit);

                    desLocY -= 36;

                    // Dictionary.Add throws on a duplicate key; names are unique here because each
                    // comes from a distinct enum value.
                    _checkEditMap.Add(checkEdit.Name
                        , new Pair<DevExpress.XtraEditors.CheckEdit, DevExpress.XtraEditors.PanelControl>()
                        { FirstItem = checkEdit, SecondItem = panel });
                    _ceCmds.Add(checkEdit.Name, new OnChanged(ValueChangeEvent));

                    Panel_ReportsType.Controls.Add(panel);
                }
            }

            // CheckEdit ValueChangedEvnet
            foreach (var item in _checkEditMap.Values)
            {
                // Every box starts checked. The bold, dim-gray styling is applied by hand because
                // the change handler is only attached afterwards, so setting Checked here does not
                // run ValueChangeEvent.
                item.FirstItem.Checked = true;
                item.FirstItem.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                item.FirstItem.ForeColor = System.Drawing.Color.White;
                item.FirstItem.BackColor = System.Drawing.Color.DimGray;
                item.SecondItem.BackColor = System.Drawing.Color.DimGray;

                item.FirstItem.EditValueChanged += new EventHandler(EditValueChanged);
            }
            // _plg is the grid shown in the pce popup; _psc is the column-selection panel that
            // fills the flyout opened by Btn_Column.
            _plg = new MFG.Component.PartlistGrid();
            _psc = new Column.PnlSelectColumn(_app);

            flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Top;
            flyoutPanel.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Slide;
            flyoutPanelControl.Controls.Add(_psc);
            _psc.Dock = DockStyle.Fill;
        }

        void InitPartNumber()
        {
            // The selection is read once, at construction, so later changes in the project tree do
            // not refresh the part list.
            string idDiagram = _app.ProjectTree.SelectedId;
            if (string.IsNullOrEmpty(idDiagram)) return;

            DesignDB doc = NetObjGetter.FindOneDocument<DesignDB>(NetDataPkg.Tables.Design, idDiagram, AccessConfigService.AccessConfiguration.ActiveModule);

            if (doc == null || string.IsNullOrEmpty(doc.PartNumberMgrId)) return;

            _pnMgrByDiagram = NetObjGetter.FindOneDocument<EntityManager>(NetDataPkg.Tables.Project, doc.PartNumberMgrId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (_pnMgrByDiagram == null) return;
            if (_pnMgrByDiagram.Entities != null && _pnMgrByDiagram.Entities.Count > 0)
            {
                _pns = _pnMgrByDiagram.Convert<CircuitDesignPackage.Manager.List.PartNumber>();

                // The list holds plain PartNo strings; later methods find the entity again by
                // comparing those strings.
                foreach (var item in _pnMgrByDiagram.Entities.Values)
                {
                    var pn = item as CircuitDesignPackage.Manager.List.PartNumber;
                    PartNumberCtrl.Items.Add(pn.PartNo);
                }
            }
        }

        void SetComboBox()
        {
            // Only clears the combo box; nothing is added to it.
            Cb_Diagram.Properties.Items.Clear();
        }

        // PartNumber별 설계도면 생성
        void ExecutePartNumberDrawing()
        {
            // No drawings are built when the manager is missing or has no entities.
            if (_pnMgrByDiagram == null) return;
            if (_pnMgrByDiagram.Entities == null) return;
            if (_pnMgrByDiagram.Entities.Count == 0) return;

            // 작업 열기
            if (_app.ActiveDesign == null)
            {
                // The design is loaded only when nothing is active and the selected id is not live
                // yet; a failed load skips every drawing.
                if (!_app.LiveDesigns.ContainsKey(_app.ProjectTree.SelectedId))
                {
                    bool loadSuccess = _app.LoadDesign(_app.ProjectTree.SelectedId, false);
                    if (!loadSuccess) return;
                }
            }

            // Converted once, before the loop; each checked item is matched by PartNo, and Find
            // returns the first match.
            List<CircuitDesignPackage.Manager.List.PartNumber> partNumberList = _pnMgrByDiagram.Convert<CircuitDesignPackage.Manager.List.PartNumber>();

            for (int i = 0; i < PartNumberCtrl.Items.Count; i++)
            {
                if (PartNumberCtrl.Items[i].CheckState != CheckState.Checked) continue;

                object obj = PartNumberCtrl.Items[i].Value;

                if (obj == null) continue;

                string partNo = obj as string;
                if (string.IsNullOrEmpty(partNo)) continue;

                CircuitDesignPackage.Manager.List.PartNumber pn = partNumberList.Find(p => p.PartNo == partNo);
                if (pn == null) continue;

                // Fetched for each checked part; when it is missing, a message is written and the
                // remaining parts are skipped.
                NetDataPkg.SzPlugin plugin = NetObjGetter.GetPlugin();
                if (plugin == null)
                {
                    _app.AppendOutputTxt(LocalizationPackage.MenuStrings.PlugInEmpty);
                    return;
                }

                // With no plugin entry for the configured domain, domain stays empty and this part
                // gets no drawing, silently. ExecutePlugInReport instead falls back to "Standard".
                string domain = string.Empty;
                if (plugin.Plugins.ContainsKey(AccessConfigService.AccessConfiguration.Domain))
                    domain = plugin.Plugins[AccessConfigService.AccessConfiguration.Domain];

                if (!string.IsNullOrEmpty(domain))
                {
                    // A new builder is made for each part; a non-null viewer from Build is opened
                    // as an edit tab.
                    ICircuitDesign design = _app.GetLiveDesign(_app.ProjectTree.SelectedId);
                    CircuitDesignPresentor.Gui.Report.Etc.PartNumberDrawingBuilder builder = new Etc.PartNumberDrawingBuilder(_app, design, pn);

                    // 도면 생성
                    var viewer = builder.Build(partNo);
                    if (viewer != null)
                        _app.ActivateTab(viewer, DiagramActions.EditTabActivated);
                }
            }
        }

        // PartList 확인 팝업띄우기
        private void pce_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs each time the popup is about to open: the container is emptied and the single
            // shared _plg grid is added again.
            if (pcc.Controls.Count != 0)
                pcc.Controls.Clear();

            pcc.Controls.Add(_plg);
        }

        void pce_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // The popup edit hides itself whenever its popup closes.
            pce.Visible = false;
        }


        string GetCaption(ReportType rt)
        {
            // Report types other than the three handled below return an empty caption.
            string ret = "";

            if (rt == ReportType.PartNumberLabel) ret = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.PartNumberLabel);
            if (rt == ReportType.PartNumberBOM) ret = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.PartNumberBOM);
            if (rt == ReportType.PartNumberDrawing) ret = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.Drawing);

            return ret;
        }

        /// <summary>
        /// Finds the sender's panel and handler by check box name; only boxes created in Init
        /// subscribe, so both lookups find their key.
        /// </summary>
        void EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit item = sender as DevExpress.XtraEditors.CheckEdit;
            DevExpress.XtraEditors.PanelControl itemPanel = _checkEditMap[item.Name].SecondItem;

            OnChanged onChanged = _ceCmds[item.Name];
            if (onChanged != null)
                onChanged(item, itemPanel);
        }

        /// <summary>
        /// Checked boxes show bold text on dim gray, unchecked ones regular text on light gray; the
        /// text stays white in both states, and the host panel follows the box's back color.
        /// </summary>
        void ValueChangeEvent(DevExpress.XtraEditors.CheckEdit ce, DevExpress.XtraEditors.PanelControl pc)
        {
            if (ce.Checked)
            {
                ce.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                ce.ForeColor = System.Drawing.Color.White;
                ce.BackColor = System.Drawing.Color.DimGray;
                pc.BackColor = System.Drawing.Color.DimGray;
            }
            else
            {
                ce.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                ce.ForeColor = System.Drawing.Color.White;
                ce.BackColor = System.Drawing.Color.LightGray;
                pc.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// Report 생성
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Btn_Report_Click(object sender, EventArgs e)
        {
            // The checks run in order: at least one part checked, a diagram selected, then the
            // design loaded. Each failure ends the click with at most a message.
            if (PartNumberCtrl.CheckedItemsCount == 0)
            {
                _app.AppendOutputTxt(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NothingPart));
                return;
            }
            if (string.IsNullOrEmpty(_app.ProjectTree.SelectedId))
            {
                _app.AppendOutputTxt(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.SelectProject));
                return;
            }

            if (!_app.LiveDesigns.ContainsKey(_app.ProjectTree.SelectedId))
            {
                bool loadSuccess = _app.LoadDesign(_app.ProjectTree.SelectedId, false);
                if (!loadSuccess)
                {
                    return;     // 열리지 않으면 return
                }
            }

            // 체크 정보 획득
            bool labelChecked  = false;
            bool bomChecked    = false;
            bool drawingChecked = false;

            // A flag stays false if its report type has no check box.
            foreach(var item in _checkEditMap.Values)
            {
                var ce = item.FirstItem;

                if ((ReportType)ce.Tag == ReportType.PartNumberLabel) labelChecked = ce.Checked;
                if ((ReportType)ce.Tag == ReportType.PartNumberBOM) bomChecked = ce.Checked;
                if ((ReportType)ce.Tag == ReportType.PartNumberDrawing) drawingChecked = ce.Checked;
            }

            // Only the selected diagram is saved and reported on, so this list always has exactly
            // one id.
            List<string> designIds = new List<string>();
            designIds.Add(_app.ProjectTree.SelectedId);

            if (drawingChecked)
            {
                ExecutePartNumberDrawing();
            }

            // BOM , Label(Part수량, Property, PartInfo) 정보는 DB에 있기때문에
            // 도면 생성한 정보가 반영되도록 저장우선

            bool saveSuccess;
            // If the save fails, BOM and label generation are skipped. If no type is checked,
            // nothing has run yet, so the message is the only effect.
            if (bomChecked || labelChecked || drawingChecked)
            {
                saveSuccess = SaveDesigns(designIds);
                if (!saveSuccess)
                    return;
            }
            else
            {
                _app.AppendOutputTxt(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.SelectReportType));
                return;
            }

            // Part no count
            int pncnt = PartNumberCtrl.CheckedItemsCount;

            List<CircuitDesignPackage.Manager.List.PartNumber> pn_list = new List<CircuitDesignPackage.Manager.List.PartNumber>();
            foreach (object itemChecked in PartNumberCtrl.CheckedItems)
            {
                string partNo = itemChecked.ToString();

                // Where is lazy: the Count and First calls below each walk the entities again, and
                // the first entity with an equal PartNo is kept.
                var entities = _pnMgrByDiagram.Entities.Values.Where(p => ((p as CircuitDesignPackage.Manager.List.PartNumber).PartNo == partNo));

                if (entities == null) continue;
                if (entities.Count() == 0) continue;

                var pn = entities.First() as CircuitDesignPackage.Manager.List.PartNumber;
                pn_list.Add(pn);
            }

            if (pn_list.Count == 0) return;

            // select column
            if (!bomChecked && !labelChecked) return;

            ReportCheckInfo czi = new ReportCheckInfo(bomChecked, labelChecked);

            // The report is built from the current project id, an empty second argument, the
            // single design id and the BOM/label flags.
            _ri = new ReportInfo(_app.Project.Id, string.Empty, designIds, czi);
            _ri._pns = pn_list;
            _ri.pnCheckCnt = pncnt;

            if (_ri._rci == null) return;
            if (_ri._designIds.Count == 0) return;

            ExecutePlugInReport();
        }

        private void ExecutePlugInReport()
        {
            // 스플레쉬 스크린
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

            CircuitDesignPackage.Report.ReportDocument rd = ReportFindHelper.GetReportDocument(_app, _ri);

            // The report document's RecentData follows the che_recentLib check box.
            if (che_recentLib.Checked)
            {
                rd.RecentData = true;
            }
            else
            {
                rd.RecentData = false;
            }

            NetDataPkg.SzPlugin plugin = NetObjGetter.GetPlugin();
            if (plugin == null)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.PlugInEmpty);
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                return;
            }
            // 스플레쉬 스크린 닫기
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

            // "Standard" is used when the plugin has no entry for the configured domain.
            string domain = "Standard";
            if (plugin.Plugins.ContainsKey(AccessConfigService.AccessConfiguration.Domain))
                domain = plugin.Plugins[AccessConfigService.AccessConfiguration.Domain];
            
            Report.PlugIn.ReportPlugin reportPlugin = new Report.PlugIn.ReportPlugin(rd);
            reportPlugin.LoadPlugins(_app, domain);
        }

        /// <summary>
        /// Document 저장
        /// </summary>
        /// <param name="designIds"></param>
        /// <returns></returns>
        bool SaveDesigns(List<string> designIds)
        {
            // Starts true, so an empty list or one with no changed designs reports success.
            // Designs that are not live are skipped, and only designs with undo history or a dirty
            // flag are saved. The first failed save stops the loop and returns false.
            bool success = true;

            foreach (string id in designIds)
            {
                if (!_app.LiveDesigns.ContainsKey(id))
                    continue;

                ICircuitDesign design = _app.LiveDesigns[id];
                bool saveOrNot = design.ActionManager.CanUndo || design.EnableSaveDirty;

                if (saveOrNot)
                {
                    success = design.App.SaveDiagramFromOtherProcess(design);
                    if (!success)
                        break;
                }
            }

            return success;
        }
        /// <summary>
        /// 파트넘버목록 컬럼 편집
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Column_Click(object sender, EventArgs e)
        {
            flyoutPanel.ShowPopup();
        }

        private void button_selectAll_Click(object sender, EventArgs e)
        {
            // Toggles the list: when every item is checked, all are unchecked; otherwise,
            // including none or some checked, all are checked. An empty list has 0 of 0 checked,
            // so it calls UnCheckAll.
            if (PartNumberCtrl.CheckedItemsCount == PartNumberCtrl.Items.Count)
                PartNumberCtrl.UnCheckAll();
            else
                PartNumberCtrl.CheckAll();
        }

        /// <summary>
        /// Only the designer's components container is disposed here; the panels created in Init
        /// are children of Panel_ReportsType and are disposed through the control tree by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes, texts and positions come from the resource file through ApplyResources, so
        /// layout and caption changes are made in the resources rather than in this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlMfgReport));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.Btn_Report = new DevExpress.XtraEditors.SimpleButton();
            this.che_recentLib = new DevExpress.XtraEditors.CheckEdit();
            this.Btn_Column = new DevExpress.XtraEditors.SimpleButton();
            this.Panel_ReportsType = new DevExpress.XtraEditors.PanelControl();
            this.Lb_Reports = new DevExpress.XtraEditors.LabelControl();
            this.Panel_Reports = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.Cb_Diagram = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pcc = new DevExpress.XtraEditors.PopupContainerControl();
            this.pce = new DevExpress.XtraEditors.PopupContainerEdit();
            this.button_selectAll = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.PartNumberCtrl = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.flyoutPanel = new DevExpress.Utils.FlyoutPanel();
            this.flyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
            this._ToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.che_recentLib.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_ReportsType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_Reports)).BeginInit();
            this.Panel_Reports.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Diagram.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pce.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).BeginInit();
            this.flyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this._ToolTipController.SetAllowHtmlText(this.tableLayoutPanel1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tableLayoutPanel1.AllowHtmlText"))));
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_Reports, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this._ToolTipController.SetTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Title"));
            this._ToolTipController.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.tableLayoutPanel1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("tableLayoutPanel1.ToolTipIconType"))));
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this._ToolTipController.SetAllowHtmlText(this.panelControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("panelControl1.AllowHtmlText"))));
            this.panelControl1.Controls.Add(this.Btn_Report);
            this.panelControl1.Controls.Add(this.che_recentLib);
            this.panelControl1.Controls.Add(this.Btn_Column);
            this.panelControl1.Controls.Add(this.Panel_ReportsType);
            this.panelControl1.Controls.Add(this.Lb_Reports);
            this.panelControl1.Name = "panelControl1";
            this._ToolTipController.SetTitle(this.panelControl1, resources.GetString("panelControl1.Title"));
            this._ToolTipController.SetToolTip(this.panelControl1, resources.GetString("panelControl1.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.panelControl1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelControl1.ToolTipIconType"))));
            // 
            // Btn_Report
            // 
            resources.ApplyResources(this.Btn_Report, "Btn_Report");
            this.Btn_Report.Name = "Btn_Report";
            this.Btn_Report.Click += new System.EventHandler(this.Btn_Report_Click);
            // 
            // che_recentLib
            // 
            resources.ApplyResources(this.che_recentLib, "che_recentLib");
            this.che_recentLib.Name = "che_recentLib";
            this.che_recentLib.Properties.AccessibleDescription = resources.GetString("che_recentLib.Properties.AccessibleDescription");
            this.che_recentLib.Properties.AccessibleName = resources.GetString("che_recentLib.Properties.AccessibleName");
            this.che_recentLib.Properties.AutoHeight = ((bool)(resources.GetObject("che_recentLib.Properties.AutoHeight")));
            this.che_recentLib.Properties.Caption = resources.GetString("che_recentLib.Properties.Caption");
            this.che_recentLib.Properties.DisplayValueChecked = resources.GetString("che_recentLib.Properties.DisplayValueChecked");
            this.che_recentLib.Properties.DisplayValueGrayed = resources.GetString("che_recentLib.Properties.DisplayValueGrayed");
            this.che_recentLib.Properties.DisplayValueUnchecked = resources.GetString("che_recentLib.Properties.DisplayValueUnchecked");
            // 
            // Btn_Column
            // 
            resources.ApplyResources(this.Btn_Column, "Btn_Column");
            this.Btn_Column.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Btn_Column.Appearance.BackColor")));
            this.Btn_Column.Appearance.FontSizeDelta = ((int)(resources.GetObject("Btn_Column.Appearance.FontSizeDelta")));
            this.Btn_Column.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Btn_Column.Appearance.FontStyleDelta")));
            this.Btn_Column.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("Btn_Column.Appearance.ForeColor")));
            this.Btn_Column.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Btn_Column.Appearance.GradientMode")));
            this.Btn_Column.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Column.Appearance.Image")));
            this.Btn_Column.Appearance.Options.UseBackColor = true;
            this.Btn_Column.Appearance.Options.UseForeColor = true;
            this.Btn_Column.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Column.Image")));
            this.Btn_Column.Name = "Btn_Column";
            this.Btn_Column.Click += new System.EventHandler(this.Btn_Column_Click);
            // 
            // Panel_ReportsType
            // 
            resources.ApplyResources(this.Panel_ReportsType, "Panel_ReportsType");
            this._ToolTipController.SetAllowHtmlText(this.Panel_ReportsType, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Panel_ReportsType.AllowHtmlText"))));
            this.Panel_ReportsType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Panel_ReportsType.Appearance.BackColor")));
            this.Panel_ReportsType.Appearance.FontSizeDelta = ((int)(resources.GetObject("Panel_ReportsType.Appearance.FontSizeDelta")));
            this.Panel_ReportsType.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Panel_ReportsType.Appearance.FontStyleDelta")));
            this.Panel_ReportsType.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Panel_ReportsType.Appearance.GradientMode")));
            this.Panel_ReportsType.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Panel_ReportsType.Appearance.Image")));
            this.Panel_ReportsType.Appearance.Options.UseBackColor = true;
            this.Panel_ReportsType.LookAndFeel.SkinMaskColor = System.Drawing.Color.White;
            this.Panel_ReportsType.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Panel_ReportsType.Name = "Panel_ReportsType";
            this._ToolTipController.SetTitle(this.Panel_ReportsType, resources.GetString("Panel_ReportsType.Title"));
            this._ToolTipController.SetToolTip(this.Panel_ReportsType, resources.GetString("Panel_ReportsType.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.Panel_ReportsType, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Panel_ReportsType.ToolTipIconType"))));
            // 
            // Lb_Reports
            // 
            resources.ApplyResources(this.Lb_Reports, "Lb_Reports");
            this.Lb_Reports.Name = "Lb_Reports";
            // 
            // Panel_Reports
            // 
            resources.ApplyResources(this.Panel_Reports, "Panel_Reports");
            this._ToolTipController.SetAllowHtmlText(this.Panel_Reports, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Panel_Reports.AllowHtmlText"))));
            this.Panel_Reports.Controls.Add(this.tableLayoutPanel2);
            this.Panel_Reports.Name = "Panel_Reports";
            this._ToolTipController.SetTitle(this.Panel_Reports, resources.GetString("Panel_Reports.Title"));
            this._ToolTipController.SetToolTip(this.Panel_Reports, resources.GetString("Panel_Reports.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.Panel_Reports, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Panel_Reports.ToolTipIconType"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this._ToolTipController.SetAllowHtmlText(this.tableLayoutPanel2, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tableLayoutPanel2.AllowHtmlText"))));
            this.tableLayoutPanel2.Controls.Add(this.panelControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelControl4, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this._ToolTipController.SetTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.Title"));
            this._ToolTipController.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.tableLayoutPanel2, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("tableLayoutPanel2.ToolTipIconType"))));
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this._ToolTipController.SetAllowHtmlText(this.panelControl2, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("panelControl2.AllowHtmlText"))));
            this.panelControl2.Controls.Add(this.Cb_Diagram);
            this.panelControl2.Controls.Add(this.pcc);
            this.panelControl2.Controls.Add(this.pce);
            this.panelControl2.Controls.Add(this.button_selectAll);
            this.panelControl2.Name = "panelControl2";
            this._ToolTipController.SetTitle(this.panelControl2, resources.GetString("panelControl2.Title"));
            this._ToolTipController.SetToolTip(this.panelControl2, resources.GetString("panelControl2.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.panelControl2, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelControl2.ToolTipIconType"))));
            // 
            // Cb_Diagram
            // 
            resources.ApplyResources(this.Cb_Diagram, "Cb_Diagram");
            this.Cb_Diagram.Name = "Cb_Diagram";
            this.Cb_Diagram.Properties.AccessibleDescription = resources.GetString("Cb_Diagram.Properties.AccessibleDescription");
            this.Cb_Diagram.Properties.AccessibleName = resources.GetString("Cb_Diagram.Properties.AccessibleName");
            this.Cb_Diagram.Properties.AutoHeight = ((bool)(resources.GetObject("Cb_Diagram.Properties.AutoHeight")));
            this.Cb_Diagram.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Cb_Diagram.Properties.Buttons"))))});
            this.Cb_Diagram.Properties.NullValuePrompt = resources.GetString("Cb_Diagram.Properties.NullValuePrompt");
            this.Cb_Diagram.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("Cb_Diagram.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // pcc
            // 
            resources.ApplyResources(this.pcc, "pcc");
            this._ToolTipController.SetAllowHtmlText(this.pcc, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("pcc.AllowHtmlText"))));
            this.pcc.Name = "pcc";
            this._ToolTipController.SetTitle(this.pcc, resources.GetString("pcc.Title"));
            this._ToolTipController.SetToolTip(this.pcc, resources.GetString("pcc.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.pcc, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pcc.ToolTipIconType"))));
            // 
            // pce
            // 
            resources.ApplyResources(this.pce, "pce");
            this.pce.Name = "pce";
            this.pce.Properties.AccessibleDescription = resources.GetString("pce.Properties.AccessibleDescription");
            this.pce.Properties.AccessibleName = resources.GetString("pce.Properties.AccessibleName");
            this.pce.Properties.AutoHeight = ((bool)(resources.GetObject("pce.Properties.AutoHeight")));
            this.pce.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pce.Properties.Buttons"))))});
            this.pce.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("pce.Properties.Mask.AutoComplete")));
            this.pce.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("pce.Properties.Mask.BeepOnError")));
            this.pce.Properties.Mask.EditMask = resources.GetString("pce.Properties.Mask.EditMask");
            this.pce.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("pce.Properties.Mask.IgnoreMaskBlank")));
            this.pce.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("pce.Properties.Mask.MaskType")));
            this.pce.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("pce.Properties.Mask.PlaceHolder")));
            this.pce.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("pce.Properties.Mask.SaveLiteral")));
            this.pce.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("pce.Properties.Mask.ShowPlaceHolders")));
            this.pce.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("pce.Properties.Mask.UseMaskAsDisplayFormat")));
            this.pce.Properties.NullValuePrompt = resources.GetString("pce.Properties.NullValuePrompt");
            this.pce.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("pce.Properties.NullValuePromptShowForEmptyValue")));
            this.pce.Properties.PopupControl = this.pcc;
            this.pce.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.pce_QueryPopUp);
            this.pce.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.pce_Closed);
            // 
            // button_selectAll
            // 
            resources.ApplyResources(this.button_selectAll, "button_selectAll");
            this.button_selectAll.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("button_selectAll.Appearance.BackColor")));
            this.button_selectAll.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("button_selectAll.Appearance.BackColor2")));
            this.button_selectAll.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("button_selectAll.Appearance.BorderColor")));
            this.button_selectAll.Appearance.FontSizeDelta = ((int)(resources.GetObject("button_selectAll.Appearance.FontSizeDelta")));
            this.button_selectAll.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("button_selectAll.Appearance.FontStyleDelta")));
            this.button_selectAll.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("button_selectAll.Appearance.GradientMode")));
            this.button_selectAll.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("button_selectAll.Appearance.Image")));
            this.button_selectAll.Appearance.Options.UseBackColor = true;
            this.button_selectAll.Appearance.Options.UseBorderColor = true;
            this.button_selectAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.button_selectAll.ImageIndex = 0;
            this.button_selectAll.ImageList = this.imageList1;
            this.button_selectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.button_selectAll.Name = "button_selectAll";
            this.button_selectAll.Click += new System.EventHandler(this.button_selectAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "order_l.png");
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this._ToolTipController.SetAllowHtmlText(this.panelControl4, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("panelControl4.AllowHtmlText"))));
            this.panelControl4.Controls.Add(this.PartNumberCtrl);
            this.panelControl4.Name = "panelControl4";
            this._ToolTipController.SetTitle(this.panelControl4, resources.GetString("panelControl4.Title"));
            this._ToolTipController.SetToolTip(this.panelControl4, resources.GetString("panelControl4.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.panelControl4, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelControl4.ToolTipIconType"))));
            // 
            // PartNumberCtrl
            // 
            resources.ApplyResources(this.PartNumberCtrl, "PartNumberCtrl");
            this.PartNumberCtrl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PartNumberCtrl.MultiColumn = true;
            this.PartNumberCtrl.Name = "PartNumberCtrl";
            this.PartNumberCtrl.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // flyoutPanel
            // 
            resources.ApplyResources(this.flyoutPanel, "flyoutPanel");
            this._ToolTipController.SetAllowHtmlText(this.flyoutPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("flyoutPanel.AllowHtmlText"))));
            this.flyoutPanel.Controls.Add(this.flyoutPanelControl);
            this.flyoutPanel.Name = "flyoutPanel";
            this.flyoutPanel.Options.CloseOnOuterClick = true;
            this.flyoutPanel.OwnerControl = this;
            this._ToolTipController.SetTitle(this.flyoutPanel, resources.GetString("flyoutPanel.Title"));
            this._ToolTipController.SetToolTip(this.flyoutPanel, resources.GetString("flyoutPanel.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.flyoutPanel, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("flyoutPanel.ToolTipIconType"))));
            // 
            // flyoutPanelControl
            // 
            resources.ApplyResources(this.flyoutPanelControl, "flyoutPanelControl");
            this._ToolTipController.SetAllowHtmlText(this.flyoutPanelControl, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("flyoutPanelControl.AllowHtmlText"))));
            this.flyoutPanelControl.FlyoutPanel = this.flyoutPanel;
            this.flyoutPanelControl.Name = "flyoutPanelControl";
            this._ToolTipController.SetTitle(this.flyoutPanelControl, resources.GetString("flyoutPanelControl.Title"));
            this._ToolTipController.SetToolTip(this.flyoutPanelControl, resources.GetString("flyoutPanelControl.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this.flyoutPanelControl, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("flyoutPanelControl.ToolTipIconType"))));
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "application_side_list.png");
            // 
            // PnlMfgReport
            // 
            resources.ApplyResources(this, "$this");
            this._ToolTipController.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlMfgReport";
            this._ToolTipController.SetTitle(this, resources.GetString("$this.Title"));
            this._ToolTipController.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this._ToolTipController.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.che_recentLib.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_ReportsType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_Reports)).EndInit();
            this.Panel_Reports.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cb_Diagram.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pce.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PartNumberCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).EndInit();
            this.flyoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
