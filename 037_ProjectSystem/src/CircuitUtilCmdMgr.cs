/*
 * Implements the utility commands behind the application's menu and ribbon. Each public bool
 * method is one command: it reads the active design and its current selection, opens a dialog or
 * installs a tool as the presenter's controller, and returns true only when it got as far as doing
 * something. The three filter commands share one pattern. They look up the project's manager
 * document in the server database, show the candidate values in a dialog, turn the choice into
 * schematic ids, clear the selection and then run an OptionFilterTool. The text-editing commands
 * resolve a selected text figure to its owning connectivity and entity and hand them to
 * UpdateTextDialog, or record undoable actions directly. After such edits, in the Mfg module, they
 * clear that design's entry in MFGHelper.NodeLengthMap before rebuilding the MFG map and grid. The
 * part-number report loops over the chosen parts and writes drawings and spreadsheets, with a
 * two-bar progress window.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using Facet.Combinatorics;
using CircuitDesignPresentor.Gui;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;
// using WiringSystem.Presentor; (ProjectSystem does not reference WiringSystem.Presentor; nothing here uses it)
using LocalizationPackage;
using GuiLabs.Undo;
using ProjectSettingUI;
using DialogUI;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using NetDataPkg;
using MongoDB.Driver;
using ProjectSystem.Migration;
using Localization;
using DevExpress.XtraSplashScreen;
// using Lemonade.Utility; (no file declares this namespace)

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Gui.MFG.Component;
using AccessConfigService;
using CommPackage;
using System.Drawing;
using CircuitDesignPresentor.Gui.MFG.Topology;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using System.Data;
using CircuitDesignPresentor.Helper.Report;
using CircuitDesignPresentor.Sub;
// using WiringSystem.Logic.ChsIO; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// Command manager whose methods act through the application given to the base CmdMgr, which
    /// this code reaches as _app and CurrentDesign.
    /// </summary>
    public class CircuitUtilCmdMgr : CmdMgr
    {
        public CircuitUtilCmdMgr(AboveApp app)
            : base(app)
        {

        }

        /// <summary>
        /// Dock-panel closing handler: the close is cancelled whenever the panel holds more than
        /// one child control, so a panel with zero or one control closes normally.
        /// </summary>
        void PropertiesDockPanel_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            if (e.Panel.Controls.Count > 1) e.Cancel = true;
        }

        /// <summary>
        /// Shows every route between the selected contact and the other contacts with the same
        /// name: it prints lengths to the output window, zooms to the route, and installs a
        /// HilightTool. It returns false for no design, a selection that is not exactly one
        /// attachment figure, an unknown contact, a missing schematic layer, or fewer than two
        /// contacts sharing the name.
        /// </summary>
        public bool ViewRoute()
        {
            // The connector layer is taken from CurrentDesign, while everything below uses
            // _app.ActiveDesign; it supplies both the connector figures and the harness boundary
            // figures.
            ILayer cl = AppHelper.GetLayer(CurrentDesign, MfgLayerCategory.Connector);

            CircuitDesignPackage.Document.ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;

            // Only a single selected figure is handled, and its unique name doubles as the contact
            // entity id looked up below.
            List<IFigure> figs = design.Presentor.SelectionService.SelectionFigures.Select(fig => fig.Value).ToList();
            if (figs.Count != 1) return false;

            if (figs[0].Category != (int)EntityType.WireHarnessPartAttachement) return false;
            string figId = figs[0].UniqueName;

            WhpaContact contact = design.CDocument.EntityMgr.Find<WhpaContact>(figId);
            if (contact == null) return false;

            ILayer sl = AppHelper.GetLayer(design, MfgLayerCategory.Schematic.ToString());
            if (sl == null) return false;

            // 같은 이름 커넥터 찾기
            List<WhpaContact> wcs = design.CDocument.EntityMgr.Convert<WhpaContact>();

            // Name matching uses string.Equals, so it is case-sensitive and the selected contact
            // itself is always in this list.
            List<WhpaContact> wcs_samename = wcs.Where(wc=>wc.Name.Equals(contact.Name)).ToList();

            // A lone contact has nothing to route to, so the user gets the No_Route message
            // instead of a highlight.
            if( wcs_samename.Count < 2)
            {
                _app.AppendOutputTxt(MenuStrings.No_Route);
                return false;
            }
            
            List<string> cids = new List<string>();
            foreach( WhpaContact w in wcs_samename)
            {
                cids.Add(w.Id);
            }

            List<IFigure> figs_sc = new List<IFigure>();
            List<IFigure> figs_ctr = new List<IFigure>();

            List<IFigure> figs_bd = new List<IFigure>();

            // Every unordered pair of matching contact ids is visited once; for example 3 contacts
            // with the same name give 3 pairs and 4 give 6.
            Combinations<string> contact_pairs = new Combinations<string>(cids, 2);

            double route_len_total = 0;
            double contact_wire_len = 0;

            string cname1 = "";
            string cname2 = "";

            // Figures from all pairs accumulate in the three lists, so the highlight covers every
            // pairwise route at once.
            foreach (IList<string> pair in contact_pairs)
            {
                SchmConn fig1s = FindQueries.Schm(design, pair[0]);
                SchmConn fig2s = FindQueries.Schm(design, pair[1]);

                List<string> routeids = FindQueries.RouteSegments(design, fig1s, fig2s);

                WhpaContact wc1 = FindQueries.EntityById<WhpaContact>(design, fig1s.Id);
                WhpaContact wc2 = FindQueries.EntityById<WhpaContact>(design, fig2s.Id);

                // Route length, contact wire length and both connector names are overwritten on
                // each pair, so the message printed after the loop carries the values of the last
                // pair only.
                route_len_total = FindQueries.RouteLength(design, fig1s, fig2s);
                // Contact wire length is the sum of both contacts' AdjLen and keeps its previous
                // value when either entity is missing; for example AdjLen 50 and 30 give 80.
                if (wc1 != null && wc2 != null) contact_wire_len = wc1.AdjLen + wc2.AdjLen;

                cname1 = FindQueries.FindConnectorName(design, fig1s);
                cname2 = FindQueries.FindConnectorName(design, fig2s);

                Debug.Print(cname1 + " --> " + cname2 + " = " + route_len_total.ToString());

                foreach (string r in routeids)
                {
                    // Route segment ids are resolved on the schematic layer, not the connector
                    // layer.
                    figs_sc.Add(sl.FindFigure(r));
                }

                // The contact's own figure is looked up on the connector layer by the schematic
                // id; missing figures are skipped.
                IFigure fig_c1 = cl.FindFigure(fig1s.Id);
                IFigure fig_c2 = cl.FindFigure(fig2s.Id);
                if (fig_c1 != null) figs_ctr.Add(fig_c1);
                if (fig_c2 != null) figs_ctr.Add(fig_c2);

                // 하네스 경계선 찾기
                SchmConn st_box = FindQueries.Schm(design, fig1s.ParentId);
                SchmConn ed_box = FindQueries.Schm(design, fig2s.ParentId);

                // The harness boundary is the grandparent of each contact in the schematic tree
                // (contact, then parent box, then its parent); either side is added only when both
                // parent boxes exist.
                if (st_box != null && ed_box != null)
                {
                    SchmConn st_boxt = FindQueries.Schm(design, st_box.ParentId);
                    SchmConn ed_boxt = FindQueries.Schm(design, ed_box.ParentId);
                    if (st_boxt != null)
                    {
                        IFigure st_bf = cl.FindFigure(st_boxt.Id);
                        if (st_bf != null) figs_bd.Add(st_bf);
                    }
                    if (ed_boxt != null)
                    {
                        IFigure ed_bf = cl.FindFigure(ed_boxt.Id);
                        if (ed_bf != null) figs_bd.Add(ed_bf);
                    }
                }
            }

            Localization.MenuLocalizer resx = _app.Localizer;
            // Message layout is "[Route] len  [ConnectorWireLength] len  [Total] sum  [Start] name
            // [End] name"; for example a route of 1200 with 80 of contact wire gives a total of
            // 1280.
            string message = "[" + resx.GetCaption(MenuStrings.Route) +"] ";
            message += route_len_total;
            message += "  [" + resx.GetCaption(MenuStrings.ConnectorWireLength) + "] ";
            message += contact_wire_len;
            message += "  [" + resx.GetCaption(MenuStrings.Total) + "] ";
            message += (route_len_total + contact_wire_len);
            message += "  [" + resx.GetCaption(MenuStrings.Start) + "] ";
            message += cname1;
            message += "  [" + resx.GetCaption(MenuStrings.End) + "] ";
            message += cname2;

            if (design == null) return false;
            if (design.Project == null) return false;
            if (design.Project.App == null) return false;

            // Output goes to the project's app, reached through the design, after the chain
            // design, Project, App has been checked for null.
            design.Project.App.AppendOutputTxt(message);

            // Zooming frames only the route segments and connectors; the boundary figures are
            // highlighted but do not widen the view.
            List<IFigure> gui_figs = new List<IFigure>();
            gui_figs.AddRange(figs_sc);
            gui_figs.AddRange(figs_ctr);

            ZoomArea(design.Presentor.View, gui_figs);
            // Installing the HilightTool replaces the current controller, which is how the three
            // figure lists get drawn as highlighted.
            design.Presentor.Controller = new HilightTool(design, figs_sc, figs_ctr, figs_bd, "", false);
            return true;
        }

        /// <summary>
        /// Zooms the view to the smallest rectangle that encloses the fit boxes of all given
        /// figures.
        /// </summary>
        private void ZoomArea(IView view, List<IFigure> fs)
        {
            // compute rectangle size first
            double xmin = double.MaxValue;
            double xmax = double.MinValue;

            double ymax = double.MinValue;
            double ymin = double.MaxValue;

            // With an empty list the extremes stay at double.MaxValue and double.MinValue, so the
            // width below is negative and the method returns without zooming.
            foreach (IFigure figure in fs)
            {
                IRectangle2D bounds = figure.FitBox;

                if (bounds.Left < xmin) xmin = bounds.Left;
                if (bounds.Right > xmax) xmax = bounds.Right;

                // Top is treated as the larger y value and Bottom as the smaller, so the rectangle
                // is built in a y-up coordinate system.
                if (bounds.Top > ymax) ymax = bounds.Top;
                if (bounds.Bottom < ymin) ymin = bounds.Bottom;
            }

            // Example: boxes spanning x 0..10, y 0..5 and x 20..30, y 10..15 give a 30 by 15
            // rectangle centred at (15, 7.5).
            Rectangle2D rectSelArea = new Rectangle2D(xmin, ymin, xmax - xmin, ymax - ymin);

            // A rectangle thinner than 0.001 in either direction (a single point, a straight line,
            // or no figures) is not zoomed to.
            if (rectSelArea.Width < 0.001 || rectSelArea.Height < 0.001) return;
            ZoomAreaAction area = new ZoomAreaAction(view, new PointD(rectSelArea.CenterX, rectSelArea.CenterY), rectSelArea.Width, rectSelArea.Height);
            area.Run();
        }

        /// <summary>
        /// Replaces the active design's controller with a GripAddTool; grips are added by that
        /// tool, not here.
        /// </summary>
        public bool AddGrip()
        {
            if (CurrentDesign == null) return false;

            GripAddTool tool = new GripAddTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }

        /// <summary>
        /// Same as AddGrip but installs a GripDelTool for removing grips.
        /// </summary>
        public bool RmvGrip()
        {
            if (CurrentDesign == null) return false;

            GripDelTool tool = new GripDelTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;
            return true;
        }

        /// <summary>
        /// Lets the user tick which options in use stay visible and then runs an OptionFilterTool
        /// on the schematic ids the filter returns. It returns false on a missing project or option
        /// manager document, a cancelled dialog, or a null or empty id list.
        /// </summary>
        public bool SelectionOptionFilter()
        {
            if (CurrentDesign == null) return false;

            //SelectionOptionFilter 창 띄우기
            OptionSelectionFilterDialog openDialog = new OptionSelectionFilterDialog();

            // Database name built from the configured domain and the active module; all three
            // filter commands read through it.
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            // 프로젝트에 들어있는 OptionMgr Id 가저옴
            ProjectDB pd = NetObjGetter.FindDocument<ProjectDB>(domain, CollectionNames.Project, CurrentDesign.Project.Id, null);
            // The project document only stores the option manager's id; the options themselves
            // live in a separate EntityManager document.
            if (pd == null) return false;
            string optionMgrId = pd.OptionMgrId;

            // OptionMgr에 들어있는 모든 옵션 가져옴.
            EntityManager em = NetObjGetter.FindDocument<EntityManager>(domain, CollectionNames.EntityManager, optionMgrId, null);
            if (em == null) return false;
            // All options of the project are loaded, but only those the design currently uses are
            // offered in the dialog.
            List<Option> opts = em.Convert<Option>();

            // 식 사용하는 옵션 그룹 생성
            List<string> tempUsage = FindQueries.CurrentUsageOptions(CurrentDesign, opts);
            // Sorted in ordinal-aware default string order so the grid lists options
            // alphabetically.
            tempUsage.Sort();

            // 데이터 바인딩 할 데이터에블 생성
            DataTable dt = new DataTable();

            Localization.MenuLocalizer r = CurrentDesign.App.Localizer;
            string opts_header = r.GetCaption(MenuStrings._Option);
            string show_header = r.GetCaption(MenuStrings._Show);
            
            // Column names are the localized captions, and the grid shows them as headers.
            dt.Columns.Add(opts_header, typeof(string));
            dt.Columns.Add(show_header, typeof(bool));

            foreach (string tt in tempUsage)
            {
                // Each option starts with Show checked, so confirming the dialog at once keeps
                // every option visible.
                dt.Rows.Add(new object[] { tt, true });
            }

            // Binding the DataTable lets the dialog edit the Show column directly;
            // GetFilteredOptions reads the result back from the grid.
            openDialog.gridOptionFilter.DataSource = dt;

            // option values 는 수정 할 수 없도록 하는 것
            openDialog.gridView1.Columns[0].OptionsColumn.AllowEdit = false;

            // 다이얼로그 띄우기

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // 그리드정보로 필터되어있는 옵션을 filteredOptions에 담는다
                List<string> filteredOptions = openDialog.GetFilteredOptions();

                // The filter result is a list of schematic ids, computed from the options left
                // visible.
                List<string> filteredSchmIds = FindQueries.GetSelectionOptionUnfilteredSchmIds(CurrentDesign, filteredOptions);
                // A null or empty result ends the command without clearing the selection or
                // replacing the controller.
                if (filteredSchmIds == null) return false;
                if (filteredSchmIds.Count == 0) return false;

                // 필터되지 않은 옵션의 SchmID를 그룹으로 만들어서 넘김

                //선택옵션을 하느 경후에 다시 실행될 경우 fromOpionFilter가 계속 추가가 되면서 똑같을 Note figureGraphics가 그려지게 됨..방지하고자 이전에 Tool이 있을 경우는 지우는 일을 해줘야함
                ClearSelections();

                // Notes are built from the project setting and handed to the tool together with
                // the ids.
                List<NoteGraphics> notes = NoteCreator.SelectionOptionFilter(CurrentDesign.Project.Setting);
                CircuitDesignPresentor.Tool.OptionFilterTool tool = new CircuitDesignPresentor.Tool.OptionFilterTool(CurrentDesign, filteredSchmIds, notes);
                CurrentDesign.Presentor.Controller = tool;
                
                // The tool is installed as the controller first and only then run, so Do works
                // with the design whose controller it already is.
                tool.Do();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Harness-code version of SelectionOptionFilter: the dialog lists every harness code of
        /// the project, not only the ones in use, and the chosen codes are turned into schematic
        /// ids for the OptionFilterTool.
        /// </summary>
        public bool SelectionHarnessCodeFilter()
        {
            if (CurrentDesign == null) return false;

            //HarnessCodeSelectionFilter 창 띄우기
            HarnessCodeSelectionFilterDialog openDialog = new HarnessCodeSelectionFilterDialog();

            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

            // 프로젝트에 들어있는 HarnessCodeMgr Id 가져옴
            ProjectDB pd = NetObjGetter.FindDocument<ProjectDB>(domain, CollectionNames.Project, CurrentDesign.Project.Id, null);
            if (pd == null) return false;
            string harnessCodeMgrId = pd.HarnessCodeMgrId;

            // HarnessCodeMgr에 들어있는 모든 하네스 코드 가져옴.
            EntityManager em = NetObjGetter.FindDocument<EntityManager>(domain, CollectionNames.EntityManager, harnessCodeMgrId, null);
            if (em == null) return false;
            List<HarnessCode> allHarnessCodes = em.Convert<HarnessCode>();
            // Rows are ordered by Description, which is also the first grid column.
            var allHarnessCodes_ordered = allHarnessCodes.OrderBy(d => d.Description);

            // 데이터 바인딩 할 데이터에블 생성
            DataTable dt = new DataTable();

            Localization.MenuLocalizer r = CurrentDesign.App.Localizer;
            string harnessCode_name_header = r.GetCaption(MenuStrings._Name);
            string harnessCode_desc_header = r.GetCaption(MenuStrings._Description);
            string show_header = r.GetCaption(MenuStrings._Show);

            // Columns are addressed by their localized caption below, so the three captions must
            // differ; DataTable rejects a duplicate column name with an exception.
            dt.Columns.Add(harnessCode_desc_header, typeof(string));
            dt.Columns.Add(harnessCode_name_header, typeof(string));
            dt.Columns.Add(show_header, typeof(bool));

            foreach (HarnessCode hc in allHarnessCodes_ordered)
            {
                // Cells are set by caption name, so the column order above and the field order
                // here are independent.
                DataRow dataRow = dt.NewRow(); //inserting rows in the table
                dataRow[harnessCode_name_header] = hc.Name;
                dataRow[harnessCode_desc_header] = hc.Description;
                dataRow[show_header] = true;
                dt.Rows.Add(dataRow);
            }

            openDialog.gridHarnessCodeFilter.DataSource = dt;

            // option values 는 수정 할 수 없도록 하는 것
            openDialog.gridView1.Columns[harnessCode_name_header].OptionsColumn.AllowEdit = false;
            openDialog.gridView1.Columns[harnessCode_desc_header].OptionsColumn.AllowEdit = false;

            // 다이얼로그 띄우기

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // 그리드정보로 필터되어있는 하네스 코드를 filteredHarnessCodes에 담는다
                List<string> filteredHarnessCodes = openDialog.GetFilteredHarnessCode();

                // The chosen codes are passed to a different FindQueries call than the option
                // filter uses, but the result is handled the same way.
                List<string> filteredSchmIds = 
                    FindQueries.GetSelectionHarnessCodeUsefilteredSchmIds(CurrentDesign, filteredHarnessCodes);
                if (filteredSchmIds == null) return false;
                if (filteredSchmIds.Count == 0) return false;

                //선택옵션을 하느 경후에 다시 실행될 경우 fromOpionFilter가 계속 추가가 되면서 똑같을 Note figureGraphics가 그려지게 됨..방지하고자 이전에 Tool이 있을 경우는 지우는 일을 해줘야함
                ClearSelections();

                // Notes come from the harness-code note factory, so the drawn notes differ from
                // the option filter even though the tool class is the same.
                List<NoteGraphics> notes = NoteCreator.SelectionHarnessCodeFilter(CurrentDesign.Project.Setting);
                CircuitDesignPresentor.Tool.OptionFilterTool tool = new CircuitDesignPresentor.Tool.OptionFilterTool(CurrentDesign, filteredSchmIds, notes);
                CurrentDesign.Presentor.Controller = tool;
                tool.Do();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Variant in which the user types an option expression in FrmOptionFilter instead of
        /// ticking rows; the dialog receives the sorted in-use options and returns the expression
        /// text.
        /// </summary>
        public bool InputOptionFilter()
        {
            if (CurrentDesign == null) return false;

            // 프로젝트에 들어있는 OptionMgr 가저옴
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            ProjectDB pd = NetObjGetter.FindDocument<ProjectDB>(domain, CollectionNames.Project, CurrentDesign.Project.Id, null);
            if (pd == null) return false;
            string optionMgrId = pd.OptionMgrId;

            // OptionMgr에 들어있는 모든 옵션 가져옴.
            EntityManager em = NetObjGetter.FindDocument<EntityManager>(domain, CollectionNames.EntityManager, optionMgrId, null);
            if (em == null) return false;
            List<Option> opts = em.Convert<Option>();

            // 식 사용하는 옵션 그룹 생성
            List<string> tempUsage = FindQueries.CurrentUsageOptions(CurrentDesign, opts);
            tempUsage.Sort();

            // frmOptionFilter 창 띄우기
            FrmOptionFilter openDialog = new FrmOptionFilter(tempUsage);

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // The raw expression string is handed to FindQueries, which turns it into the
                // schematic ids to keep.
                string exp = openDialog.OptionExpression;

                List<string> filteredSchmIds = FindQueries.GetInputOptionUnfilteredSchmIds(CurrentDesign, exp);
                if (filteredSchmIds == null) return false;
                if (filteredSchmIds.Count == 0) return false;

                // 필터되지 않은 옵션의 SchmID를 그룹으로 만들어서 넘김

                //선택옵션을 하느 경후에 다시 실행될 경우 fromOpionFilter가 계속 추가가 되면서 똑같을 Note figureGraphics가 그려지게 됨..방지하고자 이전에 Tool이 있을 경우는 지우는 일을 해줘야함
                ClearSelections();

                List<NoteGraphics> notes = NoteCreator.InputOptionFilter(CurrentDesign.Project.Setting);
                CircuitDesignPresentor.Tool.OptionFilterTool tool = new CircuitDesignPresentor.Tool.OptionFilterTool(CurrentDesign, filteredSchmIds, notes);
                CurrentDesign.Presentor.Controller = tool;
                tool.Do();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Refreshes the local library cache from the server behind a splash progress form and
        /// returns true whatever the update call reports.
        /// </summary>
        public bool UpdateLibrary()
        {
            //프로그레스 스타트
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            // Any splash form still open is closed first, because the shared SplashScreenManager
            // shows only one form at a time.
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));
            bool ret = LocalCacheDB.UpdateLibraryFromServer(true);

            // Closing is skipped when no splash form is registered as Default.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
            //프로그레스 스탑
            return true;
        }

        /// <summary>
        /// Runs the wire migration on the active design's project: the migration document is filled
        /// by SetDocument and then handed to MigrationWire.
        /// </summary>
        public bool ExcuteWireMigration()
        {
            if (CurrentDesign == null) return false;
            MigrationDocument migDoc = new MigrationDocument(_app.ActiveDesign.Project);
            migDoc.SetDocument();

            MigrationWire wm = new MigrationWire(migDoc);
            wm.Do();

            return true;
        }

        /// <summary>
        /// Writes the "can't rename text" message to the design's output window and returns
        /// false, for the text dialogs to return.
        /// </summary>
        private bool CantRenameText(ICircuitDesign design)
        {
            string message = _app.Localizer.GetCaption(MenuStrings.Message) + ": ";
            message += _app.Localizer.GetCaption(MenuStrings.Can_t_rename_text);
            design.App.AppendOutputTxt(message);
            return false;
        }

        /// <summary>
        /// Edits the single selected text figure. An OptionExpression text opens FrmInputOption and
        /// records its actions as one undo transaction; any other text goes through
        /// UpdateTextDialog with annotation info for its owning entity. It returns false when the
        /// selection is not exactly one text figure with a parent figure.
        /// </summary>
        public bool UpdateEntityNameDialog()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;

            List<IFigure> figs = design.Presentor.SelectionService.SelectionFigures.Select(fig => fig.Value).ToList();
            if (figs.Count != 1) return false;

            // Reads the same single figure again straight from the selection dictionary's values.
            IFigure fig = new List<IFigure>(design.Presentor.SelectionService.SelectionFigures.Values)[0];
            if (fig.Category != (int)FigureCategory.Text) return false;

            // The parent figure is the drawing object the text is attached to; its unique name is
            // the schematic id resolved below.
            IFigure parentfig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(design, fig);
            if (parentfig == null) return false;

            string message = string.Empty;

            // Update Text할 EntityPack 찾기
            design.ObjectTree.SelectNodeBySchemId(parentfig.UniqueName, false, out message);
            // Selecting the node in the object tree keeps the tree in step with the entity being
            // edited; its message output is not used.
            SchmConn conn = FindQueries.Schm(design, parentfig.UniqueName);
            if (conn == null) return CantRenameText(design);
            // The edited connectivity depends on the parent type: a matched subcircuit uses its
            // first match id, while schematic connectors and sheet device symbols use their
            // parent.
            if (conn.ExistMatchs && parentfig.Category == (int)EntityType.WSubCircuit)
                //serviceloop의 경우 SchmConn의 ParentId와 SchmConn.MatchIds에서 가지고 있는 값이 다르다..이를 해결하고자 한내용..맥치되어 있는 것을 찾아서 그 정보를 업데이트시킴
                conn = FindQueries.Schm(design, conn.MatchIds.Keys.First());
            else if (conn.ExistParent && parentfig.Category == (int)EntityType.SchmConnector)
                conn = FindQueries.Schm(design, conn.ParentId);
            else if (conn.ExistParent && parentfig.Category == (int)EntityType.SheetDeviceSymble)
                conn = FindQueries.Schm(design, conn.ParentId);
            EntityConn eConn = FindQueries.Cvty(design, conn);
            // Entity id from the schematic; when none exists the connectivity's own id is used as
            // the entity id.
            string entityId = FindQueries.EntityIdBySchm(design, conn);
            // Entity가 없는 클러스터, 인풋바리언틀를 위함 2018.05.08
            if (string.IsNullOrEmpty(entityId))
                entityId = ((Connectivity)conn).Id;
            EntityPack entity = FindQueries.EntityById<EntityPack>(design, entityId);

            // Either missing piece ends in the shared can't-rename message rather than a silent
            // false.
            if (conn == null || entity == null) return CantRenameText(design);

            // Annotation page defaults to Name, wires default to Length, and a key the
            // connectivity returns for this text figure's id overrides both.
            string page = "Name";
            if (conn.Type == (int)EntityType.Wire) page = "Length";
            string desc = conn.GetFollowTextAttrKey(fig.UniqueName); // 업데이트한 key를 찾음.
            if (!string.IsNullOrEmpty(desc))
                page = desc;
            ObjectCreationManager objectCreationMgr = design.Project.ObjectCreationMgrFromDB;
            // AnnotationInfo bundles design, creation manager, schematic, connectivity, entity and
            // page so the text dialog can write the change back to the right attribute.
            AnnotationInfo ai = new AnnotationInfo(design, objectCreationMgr, conn, eConn, entity, page);

            // Option일 경우에 옵션에 표현되는 텍스트값 입력
            if (fig.Tag != null && fig.Tag.Equals("OptionExpression"))
            {
                // Only a TextFigure can carry an option expression; any other figure class returns
                // false here.
                if (fig as TextFigure == null) 
                    return false;

                FrmInputOption frmInputOption = new FrmInputOption(this._app.ActiveDesign, fig as TextFigure);
                if (frmInputOption.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The new expression becomes a list of actions, and nothing is changed until
                    // they are recorded below.
                    List<AbstractAction> actions = CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateOptionFigureAction(this._app.ActiveDesign, fig as TextFigure, frmInputOption.te_OptionBox.Text).ToList();

                    //do action..
                    ActionManager am = this._app.ActiveDesign.ActionManager;
                    // Recording inside one GuiLabs.Undo transaction groups all actions into a
                    // single undo step.
                    using (Transaction.Create(am))
                    {
                        foreach (AbstractAction action in actions)
                        {
                            am.RecordAction(action);
                        }
                    }
                }
                // Returns true even when the option dialog is cancelled.
                return true;
            }
            else //text, subcircuit, servieLlop, cluster
            {
                // UpdateTextDialog returns true only when the text actually changed and the change
                // command ran.
                if (UpdateTextDialog(fig, ai))
                {
                    // The MFG map and grid are rebuilt only in the Mfg module, and only after a
                    // real change.
                    if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // TextFigure나 연결성이 변할 것이기 때문에 _nodeLength Clear
                        if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                            MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                        // The cached node lengths for this design are cleared first, so the
                        // rebuild does not reuse lengths from before the edit.
                        MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign);
                        Cursor.Current = Cursors.Default;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// MFG counterpart of UpdateEntityNameDialog, chosen by the single selected figure's tag.
        /// OptionExpression opens the option editor, SegmentLength or TapeMatMet opens the segment
        /// form for a bundle, and an untagged text goes through UpdateTextDialog. A tag outside
        /// these three does nothing and returns true.
        /// </summary>
        public bool UpdateEntityNameDialog_MFG()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;

            List<IFigure> figs = design.Presentor.SelectionService.SelectionFigures.Select(fig => fig.Value).ToList();
            if (figs.Count != 1) return false;

            IFigure fig = new List<IFigure>(design.Presentor.SelectionService.SelectionFigures.Values)[0];

            //mfg의 경우는 matchshcq이면 호출 안되게..mfg는 text에 matchshcm가 없기때문에 위에 코드써서는 안됨
            if (fig.Tag != null)
            {
                // Each tagged branch rechecks that the figure is a text figure with a parent,
                // because the category test is not done before the tag switch.
                if (fig.Tag.Equals("OptionExpression"))
                {
                    if (fig.Category != (int)FigureCategory.Text) return false;

                    IFigure parentfig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(design, fig);
                    if (parentfig == null) return false;

                    if (fig as TextFigure == null) return false;

                    FrmInputOption frmInputOption = new FrmInputOption(this._app.ActiveDesign, fig as TextFigure);
                    if (frmInputOption.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        List<AbstractAction> actions = CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateOptionFigureAction(this._app.ActiveDesign, fig as TextFigure, frmInputOption.te_OptionBox.Text).ToList();

                        //do action..
                        ActionManager am = this._app.ActiveDesign.ActionManager;
                        using (Transaction.Create(am))
                        {
                            foreach (AbstractAction action in actions)
                            {
                                am.RecordAction(action);
                            }
                        }
                    }
                }
                else if (fig.Tag.Equals("SegmentLength") || fig.Tag.Equals("TapeMatMet"))
                {
                    // Segment texts resolve to their entity the same way as plain texts, but this
                    // branch needs that entity to be a WhtBundle.
                    if (fig.Category != (int)FigureCategory.Text) return false;
                    IFigure parentfig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(design, fig);
                    if (parentfig == null) return false;

                    SchmConn conn = FindQueries.Schm(design, parentfig.UniqueName);
                    if (conn == null) return CantRenameText(design);
                    EntityConn eConn = FindQueries.Cvty(design, conn);
                    string entityId = FindQueries.EntityIdBySchm(design, conn);

                    if (string.IsNullOrEmpty(entityId)) entityId = ((Connectivity)conn).Id;
                    EntityPack entity = FindQueries.EntityById<EntityPack>(design, entityId);
                    if (entity == null) return CantRenameText(design);

                    WhtBundle wire = entity as WhtBundle;
                    if (wire == null) return false;

                    // The length is truncated to an integer for the form, and later compared with
                    // the form's value to decide whether lengths must be recomputed.
                    int len = (int)wire.Length;
                    string mat = "";
                    string met = "";
                    // Dummy holds material and method as "mat|met"; only a string that splits into
                    // exactly two parts fills them, so "A|B" gives A and B while "A" or "A|B|C"
                    // leave both empty.
                    List<string> t = wire.Dummy.Split(new char[] { '|' }).ToList();
                    if (t.Count == 2)
                    {
                        mat = t[0];
                        met = t[1];
                    }

                    // The form is prefilled with the current length, material and method.
                    FrmSegment fs = new FrmSegment(len, mat, met);

                    if (fs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Length and tape text figures are looked up on the MFG data-text layer
                        // through the connectivity's FollowTexts keys; an absent key leaves that
                        // figure null.
                        ILayer mfglayer = AppHelper.GetLayer(design, MfgLayerCategory.MfgDataText);

                        TextFigure lenfig = null;
                        if (conn.FollowTexts.ContainsKey("Length"))
                        {
                            string lenid = conn.FollowTexts["Length"];
                            lenfig = mfglayer.FindFigure(lenid) as TextFigure;
                        }

                        TextFigure matfig = null;
                        if (conn.FollowTexts.ContainsKey("TapeMatMet"))
                        {
                            string tapematmet_id = conn.FollowTexts["TapeMatMet"];
                            matfig = mfglayer.FindFigure(tapematmet_id) as TextFigure;
                        }

                        // update lenght / mat 
                        List<AbstractAction> actions = CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateLengthAndTapeMatMetFigureAction(this._app.ActiveDesign, lenfig, fs._length.ToString(), matfig, fs._mat + "|" + fs._met).ToList();

                        //do action..
                        ActionManager am = this._app.ActiveDesign.ActionManager;
                        // All length and tape updates go into one undo transaction.
                        using (Transaction.Create(am))
                        {
                            foreach (AbstractAction action in actions)
                            {
                                am.RecordAction(action);
                            }
                        }

                        // Lengths and the map are recomputed only when the integer length actually
                        // changed; a tape-only edit just repaints.
                        if (len != fs._length)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // TextFigure나 연결성이 변할 것이기 때문에 _nodeLength Clear
                            if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                                MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                            // This call passes extra arguments that the plain-text branches do not
                            // pass.
                            MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 3, true, true);
                            Cursor.Current = Cursors.Default;
                        }

                        // The view is repainted on every confirmed segment edit, whether or not
                        // the length changed.
                        _app.ActiveDesign.Presentor.View.RenderAll(true);
                    }
                }
            }
            else
            {
                // Untagged selections must still be text figures; the entity lookup mirrors the
                // segment branch.
                if (fig.Category != (int)FigureCategory.Text) return false;

                IFigure parentfig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(design, fig);
                if (parentfig == null) return false;

                SchmConn conn = FindQueries.Schm(design, parentfig.UniqueName);
                if (conn == null) return CantRenameText(design);
                EntityConn eConn = FindQueries.Cvty(design, conn);
                string entityId = FindQueries.EntityIdBySchm(design, conn);

                if (string.IsNullOrEmpty(entityId)) entityId = ((Connectivity)conn).Id;
                EntityPack entity = FindQueries.EntityById<EntityPack>(design, entityId);
                if (entity == null) return CantRenameText(design);

                string page = "Name";
                if (conn.Type == (int)EntityType.Wire) page = "Length";
                string desc = conn.GetFollowTextAttrKey(fig.UniqueName); // 업데이트한 key를 찾음.
                if (!string.IsNullOrEmpty(desc))
                    page = desc;
                ObjectCreationManager objectCreationMgr = design.Project.ObjectCreationMgrFromDB;
                AnnotationInfo ai = new AnnotationInfo(design, objectCreationMgr, conn, eConn, entity, page);

                // The text dialog is reached through the AboveApp's UtilCmds rather than this
                // instance.
                bool ret = (this._app as AboveApp).UtilCmds.UpdateTextDialog(fig as TextFigure, ai);
                if (!ret) return false;

                // Unlike the non-MFG command, this branch does not check the active module before
                // rebuilding the MFG map.
                Cursor.Current = Cursors.WaitCursor;
                // TextFigure나 연결성이 변할 것이기 때문에 _nodeLength Clear
                if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                    MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign);
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// 심볼 전용.
        /// </summary>
        /// <returns></returns>
        public bool UpdateSymbolEntityNameDialog()
        {
            ICircuitDesign design = _app.ActiveDesign;
            // Symbol editing requires the design to carry a symbol document; the work is delegated
            // to a text dialog built for the symbol app.
            if (design == null || design.SymDocument == null) return false;

            ProjectSystem.CommandManager.Dialog.TextDialogCmdMgrToSymbolApp dialog = new CommandManager.Dialog.TextDialogCmdMgrToSymbolApp(_app);
            return dialog.ShowTextEditor();
        }

        /// <summary>
        /// Opens the single-line text dialog on a text figure and, if the user changed anything,
        /// applies it with ChangeTextAllCommand. It returns false when there is no design, the
        /// figure is not an IText, the dialog is cancelled, or the properties come back unchanged.
        /// </summary>
        public bool UpdateTextDialog(IFigure t, AnnotationInfo ai = null)
        {
            if (CurrentDesign == null) return false;

            CurrentDesign.Presentor.View.RenderAll(false); // Text Update시의 Dialog 표시 문제로 RenderAll 호출

            // The original properties are captured before the dialog so the comparison after it
            // can detect a no-op edit.
            TextProperties dOriginTp = new TextProperties(t);
            AlignBoxTextFigure abTextFigure = t as AlignBoxTextFigure;
            if (abTextFigure != null)
                dOriginTp.AlignCatg = abTextFigure.AlignCategory;

        // default settings
        Color dSurfaceColor = CurrentDesign.Presentor.View.SurfaceColor;
            // Whether the dialog shows its bottom section depends on the figure's category.
            bool dShowBottom = BoolQueries.GeneralText(t.Category);

            // single line dialog
            DlgSinglelineText dSinglelineText = new DlgSinglelineText(t.Tag as string, dShowBottom, dSurfaceColor, ai);

            // With annotation info, a Name page shows the owning entity's name, while any other
            // page shows the figure's own text; without it the content captured from the figure is
            // kept.
            if (ai != null)
            {
                if (ai._attriName == "Name")
                {
                    dOriginTp.Content = ai._parentEntity.Name;
                }
                else
                {
                    IText text = t as IText;
                    dOriginTp.Content = text.Text;
                }
            }            

            // The dialog controls are filled from the original properties, which are also the
            // baseline for the change test.
            SetInpuTextDlg(dSinglelineText, dOriginTp);

            // update UI 
            AlignBoxTextFigure align = t as AlignBoxTextFigure;
            // Figures without an alignment box are shown as upper-right aligned.
            if (align != null)
            {
                dSinglelineText.UpdateUI(align.AlignCategory);
            }
            else
            {
                dSinglelineText.UpdateUI((int)AlignTextCategory.UpperRight);
            }

            // exec dialog
            IText tt = t as IText;
            if (tt == null) return false;

            if (dSinglelineText.ShowDialog() == DialogResult.OK)
            {
                TextProperties curTp = CircuitDesignPresentor.Util.GUIUtil.GetTextProperties(dSinglelineText);
                // An unchanged result skips the command entirely, so nothing is recorded and no
                // toolbar refresh happens.
                if (dOriginTp.Equals(curTp))
                {
                    return false;
                }

                AppGuis onAs = (this._app as AboveApp).Guis;
                // The command receives the annotation info, so a Name change is written to the
                // entity as well as to the figure.
                ChangeTextAllCommand cmd = new ChangeTextAllCommand(_app.ActiveDesign, tt, curTp, ai);
                bool ret = cmd.Run();
                // Toolbars are refreshed with the figure the command reports as changed.
                _app.UpdateToolbarUIs(new List<IFigure>() { cmd.Changed });
               
                return ret;
            }

            return false;
        }

        /// <summary>
        /// Copies text properties into an InsertSinglelineTextDialog: style flags become
        /// toggle-button states, plus font family, height, color and content.
        /// </summary>
        private void SetInpuTextDlg(InsertSinglelineTextDialog dlg, TextProperties tp)
        {
            // Style
            dlg.bar_btn_bold.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Bold);
            dlg.bar_btn_italic.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Italic);
            dlg.bar_btn_strike.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Strikeout);
            dlg.bar_btn_underline.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Underline);

            // FontFamily
            dlg.bar_edit_font.EditValue = tp.FontFamily;

            // Height
            dlg.bar_edit_height.EditValue = tp.Height;

            // Color
            dlg.bar_edit_color.EditValue = tp.Color;

            // Content
            dlg.te_string.Text = tp.Content;
        }

        // for mfg
        private void SetInpuTextDlg(DlgSinglelineText dlg, TextProperties tp)
        {
            // Style
            dlg.chb_bold.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Bold);
            dlg.chb_italic.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Italic);
            dlg.chb_underline.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Underline);
            dlg.chb_strikeout.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Strikeout);

            // FontFamily
            dlg.edit_font.EditValue = tp.FontFamily;

            // Color
            dlg.edit_color.EditValue = tp.Color;

            // Height
            dlg.te_height.EditValue = tp.Height;

            // Content
            dlg.me_content.Text = tp.Content;
            dlg.comboBoxEdit_tag.Text = tp.Tag;

            // The content box's font is rebuilt from the checkbox states and the text's font
            // family while keeping the box's current size, so the box previews the style.
            FontDecorations fd = new FontDecorations
            {
                Bold = dlg.chb_bold.Checked,
                Italic = dlg.chb_italic.Checked,
                Underline = dlg.chb_underline.Checked,
                Strikeout = dlg.chb_strikeout.Checked,
                FontFamily = tp.FontFamily,
                Size = dlg.me_content.Font.Size
            };
            dlg.me_content.Font = fd.NewFont;

            // 텍스트박스의 엔터수에 따른 UI 크기 조절
            string searchContent = tp.Content;
            string delimiter = Environment.NewLine;
            string[] splitContent = searchContent.Split(new string[] { delimiter }, System.StringSplitOptions.None);
            // The line count is the number of newline separators, so single-line text leaves the
            // dialog height as it is.
            int lineCount = splitContent.Length - 1;
            if (lineCount > 0)
            {
                // Each extra line adds 1.6875 times the font's point size, truncated; for example
                // an 8 pt font adds 13 pixels per line, and two newlines add 26.
                int fontHeight = (int)(dlg.me_content.Font.SizeInPoints * 1.6875);
                int addHeight = lineCount * fontHeight;
                dlg.Height += addHeight;
            }
        }

        /// <summary>
        /// WireCommand - OptionFilter 축으로 부터 클리어 명령어를 실행 -> 즉 마우스업 등을..
        /// </summary>
        private void ClearSelections()
        {
            // Clears the current selection and resets the side panels before a filter tool is
            // installed; it does nothing when nothing is selected.
            if (CurrentDesign == null) return;
            ISelectionService selService = CurrentDesign.Presentor.SelectionService;

            //이전 명령이 없었을 경우 MouseMoveController가 실행되면 WireTool이 계속 만들어지기 때문에 예외처리
            int figCnt = selService.SelectionFigures.Count;
            if (figCnt == 0) return;
            // The selection is cleared before the two controllers run, so both see an empty
            // selection.
            selService.ClearAllSelections();


            AboveApp aboveApp = CurrentDesign.App as AboveApp;
            // ClearSelController runs before MouseUpController, and the property panel is
            // deactivated last.
            ClearSelController ccontroller = new ClearSelController(aboveApp); //SelectionFilter인 경우를 제외한 모든 경우에서 맵 클리어
            ccontroller.Do();

            MouseUpController controller = new MouseUpController(aboveApp);
            controller.Do(null);

            aboveApp.ActivateProperty(false);
        }

        /// <summary>
        /// 필터툴.. 선택된 피겨들이 커넥터일 경우에 대한 데이터패널 선택
        /// </summary>
        public bool SetMfgDataPanels()
        {
            // Syncs the MFG connector data panel with a single selected figure and reports whether
            // the grid row was found.
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return false;
            // Outside the Mfg module the command is refused.
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Mfg.ToString()) return false;

            List<IFigure> figs = design.Presentor.SelectionService.SelectionFigures.Select(fig => fig.Value).ToList();
            // Zero or several selected figures, and a compound figure with no matching entity,
            // fall through to true without touching the panel.
            if (figs.Count == 1)
            {
                TextFigure txt = figs[0] as TextFigure;
                CompoundFigure ctr = figs[0] as CompoundFigure;
                // A text figure selects the grid row by its text; a compound figure selects it by
                // its entity's name; an empty string in either case returns false.
                if (txt != null)
                {
                    string txtString = txt.Text;
                    if (string.IsNullOrEmpty(txtString)) return false;
                    return (this._app as AboveApp).Guis.ConnectorDataPanel.SelectConnectorGrid(txtString);
                }
                else if (ctr != null)
                {
                    if (design.CDocument == null) return false;
                    if (design.CDocument.EntityMgr.Entities.ContainsKey(ctr.UniqueName))
                    {
                        EntityPack entity = design.CDocument.EntityMgr.Entities[ctr.UniqueName] as EntityPack;
                        string txtString = entity.Name;
                        if (string.IsNullOrEmpty(txtString)) return false;
                        return (this._app as AboveApp).Guis.ConnectorDataPanel.SelectConnectorGrid(txtString);
                    }
                }
                else
                {
                    // empty condition
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Logic 리포팅
        /// </summary>
        /// <returns></returns>
        public bool ViewLogicReport()
        {
            // Opens the logic report table without blocking, owned by the ribbon's parent window.
            if (_app == null) return false;
            if (_app.ActiveDesign == null) return false;

            FrmECDTable ecdtable = new FrmECDTable(_app, true);
            AppGuis onAs = (this._app as AboveApp).Guis;
            ecdtable.Show(onAs.Ribbon.Parent);
            return true;
        }

        public bool ViewMfgBom()
        {
            if (_app == null) return false;
            if (_app.ActiveDesign == null) return false;

            // Opens the MFG sub-list window without blocking, owned by the ribbon's parent.
            AppGuis AppGuis = (this._app as AboveApp).Guis;
            FrmMFGSubList mfgsublist = new FrmMFGSubList(_app.ActiveDesign, null);
            mfgsublist.Show(AppGuis.Ribbon.Parent);
            return true;
        }
        public bool ImportExcelTable()
        {
            if (_app == null) return false;
            if (_app.ActiveDesign == null) return false;

            AppGuis AppGuis = (this._app as AboveApp).Guis;
            // Opens the spreadsheet window for importing a table, again without blocking.
            FrmSpreadSheet mfgsublist = new FrmSpreadSheet(_app, null);
            mfgsublist.Show(AppGuis.Ribbon.Parent);
            return true;
        }

        /// <summary>
        /// Batch-exports, for each part chosen in FrmPartNumberReport, the checked outputs (DXF,
        /// PDF, material BOM, wire BOM, sub-list) into the chosen folder. Two progress bars track
        /// parts and outputs, and the folder opens in Explorer when done.
        /// </summary>
        public bool MFGPartNumberReport()
        {
            //report ui gui..
            if (_app == null) return false;
            if (_app.ActiveDesign == null) return false;
            FrmPartNumberReport frm = new FrmPartNumberReport(_app.ActiveDesign);
            if (frm.ShowDialog() != DialogResult.OK) return false;
            // A confirmed form with no part map exports nothing.
            if (frm._partMap == null) return false;

            //1. counting
            int subcnt = 0;
            // The number of checked outputs sets the maximum of the per-part progress bar; for
            // example DWG, PDF and sub-list checked give 3.
            if (frm.ce_partdrawing_dwg.Checked) subcnt++;
            if (frm.ce_partdrawing_pdf.Checked) subcnt++;
            if (frm.ce_matbom.Checked) subcnt++;
            if (frm.ce_wirebom.Checked) subcnt++;
            if (frm.ce_sublist.Checked) subcnt++;

            //2. stopwatch.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            //2. popup form -> scheduler..
            FrmMFGProgressDual dlg = new FrmMFGProgressDual();
            dlg.labelControl2.Text = "0 / " + frm._partMap.Count().ToString();
            dlg.labelControl4.Text = "0 / " + subcnt.ToString();

            dlg.progressBarControl1.EditValue = 0;
            dlg.progressBarControl2.EditValue = 0;

            dlg.progressBarControl1.Properties.Step = 1;
            dlg.progressBarControl2.Properties.Step = 1;

            dlg.progressBarControl1.Properties.Minimum = 0;
            dlg.progressBarControl2.Properties.Minimum = 0;

            // The outer bar counts parts, and the inner bar is reset to zero for each part.
            dlg.progressBarControl1.Properties.Maximum = frm._partMap.Count();
            dlg.progressBarControl2.Properties.Maximum = subcnt;
            dlg.Update();
            //popup slide processing form.
            dlg.Show();

            //3. popup progress dialog(nonmodal)
            int cnt = 0;
            // The dialog is updated by hand after each step because all the work runs on the UI
            // thread.
            foreach (var item in frm._partMap)
            {
                dlg.labelControl1.Text = item.Key;
                dlg.labelControl3.Text = "Creating part drawing..";
                dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                dlg.progressBarControl2.EditValue = 0;
                dlg.Update();

                int subprogress = 0;

                // Dashes in the part number become underscores in file names; for example part
                // AB-12 with material BOM checked writes Material_AB_12.xlsx.
                string pn = item.Key.Replace("-","_");
                PartDrawingCreator pdc = new PartDrawingCreator(_app.ActiveDesign);
                // A separate part-drawing design is generated per part and is the source for every
                // output of that part.
                ICircuitDesign pcd = pdc.GetCircuitDesign(item.Value);
                MFGPartNumberData pdata = item.Value;

                //4. saving process
                if(frm.ce_partdrawing_dwg.Checked)
                {
                    dlg.labelControl3.Text = "DWG..";
                    dlg.Update();

                    // dwg..
                    ExportToCadFile j = new ExportToCadFile();
                    // Drawing exports need the part design's presenter as a CadControl.
                    CadControl cc = pcd.Presentor as CadControl;
                    j.Excute(cc, frm._savePath, pn + ".dxf");

                    subprogress++;
                    dlg.progressBarControl2.PerformStep();
                    dlg.labelControl4.Text = subprogress.ToString() + " / " + subcnt.ToString();
                    dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    dlg.Update();
                }

                if (frm.ce_partdrawing_pdf.Checked)
                {
                    dlg.labelControl3.Text = "PDF..";
                    dlg.Update();

                    // pdf
                    CadControl cc = pcd.Presentor as CadControl;
                    // The PDF is written by constructing the exporter; no separate run call
                    // follows.
                    ExportToPdfFile_Sub j = new ExportToPdfFile_Sub(cc, frm._savePath, pn + ".pdf");

                    subprogress++;
                    dlg.progressBarControl2.PerformStep();
                    dlg.labelControl4.Text = subprogress.ToString() + " / " + subcnt.ToString();
                    dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    dlg.Update();
                }

                if (frm.ce_matbom.Checked)
                {
                    dlg.labelControl3.Text = "Material BOM..";
                    dlg.Update();

                    // mat..
                    List<MFGBom> mb = MFGHelper.GetMfgBom(pcd, pdata);
                    SaveExcelByGrid(mb, frm._savePath, "Material", pn);

                    subprogress++;
                    dlg.progressBarControl2.PerformStep();
                    dlg.labelControl4.Text = subprogress.ToString() + " / " + subcnt.ToString();
                    dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    dlg.Update();
                }

                if (frm.ce_wirebom.Checked)
                {
                    dlg.labelControl3.Text = "Wire BOM..";
                    dlg.Update();

                    // wire..
                    List<MFGWireBOM> wbom = MFGHelper.GetMfgWireBom(pcd, pdata);
                    SaveExcelByGrid(wbom, frm._savePath, "Wire", pn);

                    subprogress++;
                    dlg.progressBarControl2.PerformStep();
                    dlg.labelControl4.Text = subprogress.ToString() + " / " + subcnt.ToString();
                    dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    dlg.Update();
                }

                if (frm.ce_sublist.Checked)
                {
                    dlg.labelControl3.Text = "SubList..";
                    dlg.Update();

                    // sublist
                    List<WireSublistRecord> wslist = MFGHelper.GetMfgSubList(pcd, pdata);
                    SaveExcelByGrid(wslist, frm._savePath, "Sublist", pn);

                    subprogress++;
                    dlg.progressBarControl2.PerformStep();
                    dlg.labelControl4.Text = subprogress.ToString() + " / " + subcnt.ToString();
                    dlg.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    dlg.Update();
                }

                // Pauses 100 ms between parts.
                Thread.Sleep(100);

                cnt++;
                dlg.progressBarControl1.PerformStep();
                dlg.labelControl2.Text = cnt.ToString() + " / " + frm._partMap.Count().ToString();
            }
            dlg.Update();
            Thread.Sleep(100);
            sw.Stop();
            sw = null;

            // The progress window is closed after the timer stops, just before the output folder
            // is opened in Explorer.
            dlg.Close();
            dlg = null;

            // explorer.exe load path..
            Process.Start("explorer.exe", "\"" + frm._savePath + "\"");

            return true;
        }

        /// <summary>
        /// Writes any grid-bindable list to "&lt;path&gt;\&lt;type&gt;_&lt;pn&gt;.xlsx" through a
        /// throwaway 10x10 form hosting a DevExpress grid.
        /// </summary>
        private void SaveExcelByGrid(object data,string path,string type, string pn)
        {
            //3. popup(invisible) hidden xtragrids..
            XtraForm f = new XtraForm() { Size = new Size(10, 10) };
            GridControl grid = new GridControl();
            GridView gridView = new GridView();
            gridView.OptionsPrint.ShowPrintExportProgress = false;
            grid.MainView = gridView;
            f.Controls.Add(grid);

            // The grid is bound and the form shown before the export; the form is closed and
            // disposed right after, so the grid lives for this one file only.
            grid.DataSource = data; grid.RefreshDataSource(); f.Show();
            grid.ExportToXlsx(path + "\\" + type + "_" + pn + ".xlsx");
            f.Close();
            f.Dispose();
        }

        /// <summary>
        /// Formats elapsed time for the progress window with hundredths of a second, taken as
        /// milliseconds divided by 10.
        /// </summary>
        private string GetTimeStr(TimeSpan t)
        {
            // Under one hour the hours are omitted: 1 min 5.23 s gives "01:05.23 sec", while 1 h 2
            // min 3.45 s gives "01:02:03.45 sec".
            if (t.Hours == 0) return string.Format("{0:00}:{1:00}.{2:00}", t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
            else return string.Format("{0:00}:{1:00}:{2:00}.{3:00}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
        }
    }
}
