/*
 * Runs a set of utility commands against the open circuit design. The commands cover highlighting
 * the route between same-named contacts, grip tools, option filters, library refresh, wire
 * migration, editing annotation and text, selecting rows in the manufacturing data panel, and
 * exporting per-part reports. Most commands follow the same path: check for an active design, read
 * the current selection, resolve schematic, connectivity and entity records through FindQueries,
 * show a dialog, and then either install a tool as the presentor's Controller or record undoable
 * actions. The annotation editors build an AnnotationInfo and hand it to UpdateTextDialog, which
 * fills the editor through SetInpuTextDlg and applies the change with ChangeTextAllCommand. After
 * a manufacturing edit, the per-design entry in MFGHelper.NodeLengthMap is cleared before
 * UpdateMfgMapAndGrid recomputes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;

using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

using System.Threading;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using AccessConfigService;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Actions;
using CircuitDesignPackage.Attributes;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.EDIF;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Geometry;
using CircuitDesignPackage.Routing;
using CircuitDesignPackage.Joints;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Rules.DRC;
using CircuitDesignPackage.Timing;
using CircuitDesignCommands;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Common;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Gui.MFG.Dialog;
using CircuitDesignPresentor.Gui.MFG.Parts;
using CircuitDesignPresentor.Gui.MFG.Topology;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper.Report;
using CircuitDesignPresentor.Helper.Route;
using CircuitDesignPresentor.Helper.WebService;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.ProjectExplorer;
using CircuitDesignPresentor.Tool;
using CircuitDesignPresentor.Tool.MultipleMove;
using CircuitDesignPresentor.Util;
using DialogUI;
using Localization;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem.Migration;
using Simulation.Command;
using Simulation.Gui;
using Simulation.Gui.Output;
using Simulation.Gui.Toolbar;
using WiringSystem.Edit;
using WiringSystem.Gui;
using WiringSystem.Logic;
using WiringSystem.Logic.ChsIO;
using WiringSystem.Presentor.Tool;

using ProjectSystem.CommandManager.Dialog;

using Microsoft.Win32;

using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;


using Facet.Combinatorics;

namespace ProjectSystem
{
    /// <summary>
    /// Command manager whose public commands return true when they ran and false when a
    /// precondition or lookup fails or the user cancels. It holds no fields of its own and relies
    /// on _app and CurrentDesign from the base class.
    /// </summary>
    public class CircuitUtilCmdMgr : CmdMgr
    {
        #region ViewRoute

        /// <summary>
        /// Only hands the application to the base class; the commands read _app and CurrentDesign
        /// from there.
        /// </summary>
        public CircuitUtilCmdMgr(AboveApp app)
            : base(app)
        {
        }

        /// <summary>
        /// Vetoes closing of a dock panel while the panel still hosts more than one control; a
        /// panel with zero or one control closes normally.
        /// </summary>
        private void PropertiesDockPanel_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            if (e.Panel.Controls.Count > 1) e.Cancel = true;
        }

        /// <summary>
        /// Requires exactly one selected WhpaContact and gathers every contact with the same name,
        /// the selected one included. It visits every unordered pair of those contacts and collects
        /// route segments, contact figures and grandparent symbol figures across all pairs. The
        /// length and connector values in the report are overwritten per pair, so they describe
        /// only the last pair enumerated. It then zooms to the collected figures and installs a
        /// highlight tool.
        /// </summary>
        public bool ViewRoute()
        {
            // Looked up from CurrentDesign, not from ckt. It is used both for contact figures and
            // for the grandparent symbol figures further down.
            ILayer contactLayer = AppHelper.GetLayer(
                CurrentDesign, MfgLayerCategory.Contact_MFG);

            ICircuitDesign ckt = this._app.ActiveDesign;
            if (ckt == null) return false;

            // SelectionFigures is keyed, so only its values are taken; a single selected figure is
            // required for the route to be unambiguous.
            List<IFigure> figs = (from temp in ckt.Presentor.SelectionService.SelectionFigures select temp.Value).ToList();
            if (figs.Count != 1) return false;

            if (figs[0].Category != (int)MfgFigCategory.WhpaContact) return false;

            // The figure's UniqueName doubles as the entity key, so the contact entity is found by
            // the same id.
            string schmId = figs[0].UniqueName;
            WhpaContact selContact = ckt.CDocument.EntityMgr.Find<WhpaContact>(schmId);
            if (selContact == null) return false;

            // This overload takes the layer category as a string, unlike the enum overload used
            // for the contact layer.
            ILayer wrLayer = AppHelper.GetLayer(ckt, MfgLayerCategory.WireRouteSegment_MFG.ToString());

            if (wrLayer == null) return false;

            List<WhpaContact> contacts = ckt.CDocument.EntityMgr.Convert<WhpaContact>();

            // Uses exact, case-sensitive string equality on Name, so "J1" and "j1" are treated as
            // different contacts.
            List<WhpaContact> fileterdContacts = (from t in contacts
                                                  where t.Name.Equals(selContact.Name)
                                                  select t).ToList();

            // One match means only the selected contact carries the name, so there is nothing to
            // route between.
            if (fileterdContacts.Count < 2)
            {
                this._app.AppendOutputTxt(MenuStrings.PROJECT_VIEW_ROUTE_INSUFFICIENT);
                return false;
            }

            List<string> waypointSchemIds = new List<string>();

            foreach (WhpaContact contact in fileterdContacts)
            {
                // Contact ids are also used as schematic ids; each pair element is later passed to
                // FindQueries.Schm.
                waypointSchemIds.Add(contact.Id);
            }

            // These lists keep growing across all pairs, and a contact taking part in several
            // pairs is added each time. With three contacts, each contact figure is added twice.
            List<IFigure> vsegs = new List<IFigure>(); // viewable segments
            List<IFigure> vctrs = new List<IFigure>(); // viewable contacts

            List<IFigure> vshms = new List<IFigure>(); // viewable schematic symbols

            // Without repetition, n ids yield n*(n-1)/2 pairs, each ordered as in the input list.
            // For example, 4 same-named contacts give 6 pairs.
            Combinations<string> combinations = new Combinations<string>(waypointSchemIds, 2);

            double litri = 0d;
            double purpleLen = 0d;

            string wp1_connector_name = string.Empty;
            string wp2_connector_name = string.Empty;

            foreach (IList<string> pair in combinations)
            {
                // Both ends are used without a null check, so each contact id is expected to have
                // a schematic record.
                SchmConn start = FindQueries.Schm(ckt, pair[0]);
                SchmConn end = FindQueries.Schm(ckt, pair[1]);

                List<string> segments = FindQueries.RouteSegments(ckt, start, end);

                WhpaContact startSchmEntity = 
                    FindQueries.EntityById<WhpaContact>(ckt, start.Id);
                WhpaContact endSchmEntity = 
                    FindQueries.EntityById<WhpaContact>(ckt, end.Id);

                // Overwritten on every pair. purpleLen changes only when both entities resolve, so
                // for a pair without entities it keeps the previous pair's value, or 0 on the
                // first pair.
                litri = FindQueries.RouteLength(ckt, start, end);
                if (startSchmEntity != null && endSchmEntity != null)
                    purpleLen = startSchmEntity.AdjLen + endSchmEntity.AdjLen;

                wp1_connector_name = FindQueries.FindConnectorName(ckt, start);
                wp2_connector_name = FindQueries.FindConnectorName(ckt, end);

                // Every segment id returned for the pair is looked up on the wire route layer, and
                // the result is added as found.
                foreach (string seg in segments)
                {
                    vsegs.Add(wrLayer.FindFigure(seg));
                }

                IFigure fig1 = contactLayer.FindFigure(start.Id);
                IFigure fig2 = contactLayer.FindFigure(end.Id);

                if (fig1 != null) vctrs.Add(fig1);
                if (fig2 != null) vctrs.Add(fig2);

                // Walks two levels up from each contact, first to its parent and then to that
                // parent's parent. The grandparent's figure on the contact layer is what gets
                // highlighted as a symbol, and only when both parents resolve.
                SchmConn sys1 = FindQueries.Schm(ckt, start.ParentId);
                SchmConn sys2 = FindQueries.Schm(ckt, end.ParentId);

                if (sys1 != null && sys2 != null)
                {
                    SchmConn prt1 = FindQueries.Schm(ckt, sys1.ParentId);
                    SchmConn prt2 = FindQueries.Schm(ckt, sys2.ParentId);

                    if (prt1 != null)
                    {
                        IFigure fig = contactLayer.FindFigure(prt1.Id);
                        if (fig != null) vshms.Add(fig);
                    }

                    if (prt2 != null)
                    {
                        IFigure fig = contactLayer.FindFigure(prt2.Id);
                        if (fig != null) vshms.Add(fig);
                    }
                }
            }

            // Builds one line of "[caption] value" pairs separated by two spaces. The total is
            // litri plus purpleLen; for example, a route length of 1200 and an added length of 35
            // report a total of 1235.
            MenuLocalizer localizer = this._app.Localizer;

            string report = "[" + localizer.GetCaption(MenuStrings.MFG_EWC_COMPONENT_LTI) + "] ";
            report += litri;
            report += "  [" + localizer.GetCaption(MenuStrings.MFG_SCHMTABLE_PURPLE) + "] ";
            report += purpleLen;
            report += "  [" + localizer.GetCaption(MenuStrings.GRIDCOLUMN_WHSAPCARD_ADJTOTLEN) + "] ";
            report += (litri + purpleLen);

            report += "  [" + localizer.GetCaption(MenuStrings.MFG_CONNECTOR_1) + "] ";
            report += wp1_connector_name;

            report += "  [" + localizer.GetCaption(MenuStrings.MFG_CONNECTOR_2) + "] ";
            report += wp2_connector_name;

            // The report goes to the project's app, reached through the design, rather than
            // through _app.
            if (ckt == null) return false;
            if (ckt.Project == null) return false;
            if (ckt.Project.App == null) return false;
            ckt.Project.App.AppendOutputTxt(report);

            // The zoom box covers segments and contacts only; symbol figures are highlighted but
            // do not widen the view.
            List<IFigure> viewables4ZoomArea = new List<IFigure>();
            viewables4ZoomArea.AddRange(vsegs);
            viewables4ZoomArea.AddRange(vctrs);
            ZoomArea(ckt.Presentor.View, viewables4ZoomArea);

            // The highlight tool becomes the active controller, so from here on it handles the
            // view's input.
            ckt.Presentor.Controller = new HilightTool(ckt, vsegs, vctrs, vshms, "", false) as IController;

            return true;
        }

        /// <summary>
        /// Computes the union of the figures' fit boxes and zooms the view to it. Y grows upward
        /// here: Top is treated as the larger Y and Bottom as the smaller. For example, boxes
        /// spanning x 0..10, y 0..5 and x 20..30, y 2..8 give a 30 by 8 box centred at (15, 4).
        /// </summary>
        private void ZoomArea(ZenbeNex.View.IView view, List<IFigure> fs)
        {
            // Sentinels that any real box replaces. With an empty list they stay put, the width
            // comes out negative, and the size check below returns before zooming.
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minY = double.MaxValue;

            foreach (IFigure fig in fs)
            {
                IRectangle2D rect = fig.FitBox;

                if (rect.Left < minX) minX = rect.Left;
                if (rect.Right > maxX) maxX = rect.Right;
                if (rect.Top > maxY) maxY = rect.Top;
                if (rect.Bottom < minY) minY = rect.Bottom;
            }

            // The arguments are origin X, origin Y, width and height, taken from the accumulated
            // extremes.
            Rectangle2D r = new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
            // A box thinner than 0.001 in either direction is not zoomed to. This covers a single
            // point or figures lying on one horizontal or vertical line.
            if (r.Width < 1e-3 || r.Height < 1e-3) return;

            // Zooms to a window centred on the box with the box's own size.
            ZoomAreaAction zaa = new ZoomAreaAction(view,
                new PointD(r.CenterX, r.CenterY), r.Width, r.Height);
            zaa.Run();
        }

        #endregion ViewRoute

        #region Other Functions
        
        /// <summary>
        /// Installs GripAddTool as the controller; the tool then handles the clicks that add grips.
        /// The method returns as soon as the tool is set.
        /// </summary>
        public bool AddGrip()
        {
            if (CurrentDesign == null) return false;

            GripAddTool gat = new GripAddTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = gat as IController;

            return true;
        }

        /// <summary>
        /// Mirror of AddGrip: installs GripDelTool as the controller, and grips are then removed
        /// through that tool's interaction.
        /// </summary>
        public bool RmvGrip()
        {
            if (CurrentDesign == null) return false;

            GripDelTool gdt = new GripDelTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = gdt as IController;

            return true;
        }
        
        /// <summary>
        /// Loads the project record, then its option manager, and lists the options currently used
        /// in the design in a two-column grid. The first column holds the option key and the second
        /// an inversion flag. The options the user picks are turned into schematic ids that the
        /// filter lets through, and an OptionFilterTool is installed and run on them. Returns false
        /// on missing data, on cancel, or when no ids result.
        /// </summary>
        public bool SelectionOptionFilter()
        {
            if (CurrentDesign == null) return false;

            OptionSelectionFilterDialog oft = new OptionSelectionFilterDialog();

            // Both the project record and the option manager are read through NetObjGetter under
            // the assembly app key. The second lookup uses the id stored on the first.
            ProjectDB prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECTDB, CurrentDesign.Project.Id, Apps.ASSEMBLY.ToString());
            if (prj == null) return false;
            string OptionMgrId = prj.OptionMgrId;

            EntityManager OptionMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.ENTITYMANAGERFROMDB, OptionMgrId, Apps.ASSEMBLY.ToString());
            if (OptionMgr == null) return false;
            
            List<Option> allOptions = OptionMgr.Convert<Option>();
            List<string> currUsages = FindQueries.CurrentUsageOptions(CurrentDesign, allOptions);

            // Sorted so the grid lists options in a stable order.
            currUsages.Sort();

            DataTable dt = new DataTable();
            MenuLocalizer localizer = CurrentDesign.App.Localizer;
            string filterOptionCaption = localizer.GetCaption(MenuStrings.COLUMN_CAPTION_FILTER_OPTION);
            string inversionCaption = localizer.GetCaption(MenuStrings.COLUMN_CAPTION_INVERSION);
            dt.Columns.Add(filterOptionCaption, typeof(String));
            dt.Columns.Add(inversionCaption, typeof(bool));


            foreach (string OptionKey in currUsages)
            {
                // Every row starts with the inversion flag set.
                dt.Rows.Add(new object[] { OptionKey, true });
            }
            oft.gridOptionFilter.DataSource = dt;
            // Makes the option key column read-only, so only the inversion flag can be edited.
            oft.gridView1.Columns[0].OptionsColumn.AllowEdit = false;

            if (oft.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<string> filteredOptions = oft.GetFilteredOptions();

                List<string> unfilteredSchmIds = FindQueries.GetSelectionOptionUnfilteredSchmIds(CurrentDesign, filteredOptions);

                // A null or empty result leaves the current selection and controller as they were.
                if (unfilteredSchmIds == null) return false;
                if (unfilteredSchmIds.Count == 0) return false;

                // Selections are cleared before the filter tool takes over, so highlights from the
                // previous selection do not mix with the filtered view.
                this.ClearSelections();
                List<NoteGraphics> ingNote = NoteCreator.SelectionOptionFilter(CurrentDesign.Project.Setting);
                OptionFilterTool oft2 = new OptionFilterTool(CurrentDesign, unfilteredSchmIds as IEnumerable<string>, ingNote);
                CurrentDesign.Presentor.Controller = oft2 as IController;
                oft2.Do();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same data loading as SelectionOptionFilter, but the user types a free option expression
        /// in FrmOptionFilter, which is seeded with the sorted used options. The expression is
        /// resolved to unfiltered schematic ids, and the same OptionFilterTool runs on them.
        /// </summary>
        public bool InputOptionFilter()
        {
            if (CurrentDesign == null) return false;

            ProjectDB prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.PROJECTDB, CurrentDesign.Project.Id, Apps.ASSEMBLY.ToString());
            if (prj == null) return false;
            string OptionMgrId = prj.OptionMgrId;

            EntityManager OptionMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.ENTITYMANAGERFROMDB, OptionMgrId, Apps.ASSEMBLY.ToString());
            if (OptionMgr == null) return false;
            
            List<Option> allOptions = OptionMgr.Convert<Option>();

            List<string> currUsages = FindQueries.CurrentUsageOptions(CurrentDesign, allOptions);
            currUsages.Sort();

            CircuitDesignPresentor.Gui.Editor.FrmOptionFilter inputOpt = 
                new CircuitDesignPresentor.Gui.Editor.FrmOptionFilter(currUsages);

            if (inputOpt.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string optionExp = inputOpt.OptionExpression;

                // A null or empty result returns false without clearing the selection or changing
                // the controller.
                List<string> unfilteredSchmIds = FindQueries.GetInputOptionUnfilteredSchmIds(CurrentDesign, optionExp);
                if (unfilteredSchmIds == null) return false;
                if (unfilteredSchmIds.Count == 0) return false;

                this.ClearSelections();
                List<NoteGraphics> ingNote = NoteCreator.InputOptionFilter(CurrentDesign.Project.Setting);
                OptionFilterTool oft = new OptionFilterTool(CurrentDesign, unfilteredSchmIds as IEnumerable<string>, ingNote);
                CurrentDesign.Presentor.Controller = oft as IController;
                oft.Do();
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Shows a progress splash while the local cache library is refreshed from the server,
        /// closing any splash already open first. The update result in `updated` is not passed on;
        /// the command returns true either way.
        /// </summary>
        public bool UpdateLibrary()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));
            bool updated = LocalCacheDB.UpdateLibraryFromServer(true);
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            return true;
        }

        #endregion Other Functions

        #region ExcuteWireMigration

        /// <summary>
        /// Builds a migration document from the active design's project; SetDocument is called
        /// before MigrationWire is built on it, and Do then runs the wire migration.
        /// </summary>
        public bool ExcuteWireMigration()
        {
            if (CurrentDesign == null) return false;

            MigrationDocument mDoc = new MigrationDocument(_app.ActiveDesign.Project);
            mDoc.SetDocument();
            MigrationWire mWire = new MigrationWire(mDoc);
            mWire.Do();

            return true;
        }

        #endregion ExcuteWireMigration

        #region Text Dialog Function

        #region MFGUtilCmdMgr

        /// <summary>
        /// Writes the incomplete-data project error to the design's output window and returns
        /// false, for the label editors to return.
        /// </summary>
        private bool IncompleteDataError(ICircuitDesign ckt)
        {
            // The message reads as the localized error caption, a colon and a space, and then the
            // localized incomplete-data warning.
            string msg = this._app.Localizer.GetCaption(MenuStrings.PROJECT_ERROR) + ": ";
            msg += this._app.Localizer.GetCaption(MenuStrings.MFG_WARNING_INCOMPLETEDATA);
            ckt.App.AppendOutputTxt(msg);
            return false;
        }

        /// <summary>
        /// Edits the attribute behind a single selected annotation. It finds the figure that owns
        /// the annotation and moves to the schematic record that holds the data: the first match
        /// for instances, or the parent for compound layers and systems. It then resolves the
        /// entity, falling back to the schematic id, and picks which attribute the text shows.
        /// Option-expression annotations go to the option form; all others go to UpdateTextDialog.
        /// </summary>
        public bool UpdateEntityNameDialog()
        {
            ICircuitDesign schmSheetDocument = _app.ActiveDesign;

            if (schmSheetDocument == null) return false;

            List<IFigure> selectedFigs = (from temp in schmSheetDocument.Presentor.SelectionService.SelectionFigures select temp.Value).ToList();
            if (selectedFigs.Count != 1) return false;

            // Takes the same single figure again, this time from the dictionary values.
            IFigure childFig = new List<IFigure>(schmSheetDocument.Presentor.SelectionService.SelectionFigures.Values)[0];
            if (childFig.Category != (int)MfgFigCategory.Annotation_MFG) return false;
            
            IFigure tree = CircuitFindHelper.FindParentFigure(schmSheetDocument, childFig);
            if (tree == null) return false;

            string logicId = string.Empty;
            // Syncs the object tree to the owning figure's schematic id before any lookup.
            schmSheetDocument.ObjectTree.SelectNodeBySchemId(tree.UniqueName, false, out logicId);

            SchmConn schm = FindQueries.Schm(schmSheetDocument, tree.UniqueName);
            if (schm == null) return IncompleteDataError(schmSheetDocument);

            // For an instance with matches, the first key in MatchIds is used, so which match is
            // taken follows the dictionary's key order.
            if (schm.ExistMatchs && tree.Category == (int)MfgFigCategory.Instance_MFG)
                schm = FindQueries.Schm(schmSheetDocument, schm.MatchIds.Keys.First());

            else if (schm.ExistParent && tree.Category == (int)MfgFigCategory.CompoundLayer_MFG)
                schm = FindQueries.Schm(schmSheetDocument, schm.ParentId);

            else if (schm.ExistParent && tree.Category == (int)MfgFigCategory.System_MFG)
                schm = FindQueries.Schm(schmSheetDocument, schm.ParentId);

            // The connectivity record is not checked here and is passed through to AnnotationInfo
            // as returned.
            EntityConn cvty = FindQueries.Cvty(schmSheetDocument, schm);

            string stringEntityId = FindQueries.EntityIdBySchm(schmSheetDocument, schm);
            // When no entity id is mapped to the schematic record, the record's own id is tried as
            // the entity id.
            if (string.IsNullOrEmpty(stringEntityId)) stringEntityId = schm.Id;

            EntityPack entity = FindQueries.EntityById<EntityPack>(schmSheetDocument, stringEntityId);

            if (entity == null) return IncompleteDataError(schmSheetDocument);

            string attrName = "Name";
            // The attribute defaults to "Name", or "Length" for a compound layer record. A
            // follow-text key registered for this figure overrides either default; for example, a
            // compound layer annotation registered under "TapeMatMet" edits that attribute instead
            // of "Length".
            if (schm.Type == (int)MfgConnCategory.CompoundLayer_MFG) attrName = "Length";

            string attrFromSchmFigure = schm.GetFollowTextAttrKey(childFig.UniqueName);
            if (!string.IsNullOrEmpty(attrFromSchmFigure)) attrName = attrFromSchmFigure;

            ObjectCreationManager mgr = schmSheetDocument.Project.ObjectCreationMgrFromDB;
            AnnotationInfo info = new AnnotationInfo(
                schmSheetDocument, mgr,
                schm, cvty,
                entity, attrName);

            // The Tag marks the annotation as an option expression, which is edited through
            // FrmInputOption instead of the text dialog.
            if (childFig.Tag != null && childFig.Tag.Equals("OptionExpression"))
            {
                TextFigure textFig = childFig as TextFigure;
                if (textFig == null) return false;

                CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption frmInputOption = new CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption(_app.ActiveDesign, textFig);

                if (frmInputOption.ShowDialog() == DialogResult.OK)
                {
                    // Recording every action inside one transaction groups them, so a single undo
                    // reverts the whole option change.
                    IEnumerable<GuiLabs.Undo.AbstractAction> actions = 
                        MFGHelper.UpdateOptionFigureAction(_app.ActiveDesign, textFig, frmInputOption.te_OptionBox.Text);

                    GuiLabs.Undo.ActionManager actManager = _app.ActiveDesign.ActionManager;
                    using (GuiLabs.Undo.Transaction t = GuiLabs.Undo.Transaction.Create(actManager))
                    {
                        foreach (GuiLabs.Undo.AbstractAction action in actions)
                        {
                            actManager.RecordAction(action);
                        }
                    }
                }
            }
            else
            {
                bool flag = UpdateTextDialog(childFig, info);
                // The manufacturing data is recomputed only after an applied change, and only in
                // the manufacturing module.
                if (flag && AccessConfigService.AccessConfiguration.ActiveModule == Apps.MANUFACTURING.ToString())
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // The design's cached node lengths are emptied first so that
                    // UpdateMfgMapAndGrid rebuilds them from the changed data.
                    if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                        MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                    MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 3, true);

                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }

            return true;
        }

        /// <summary>
        /// Manufacturing variant that branches on the annotation's Tag. "OptionExpression" opens
        /// the option form. "SegmentLength" or "TapeMatMet" open the segment form on a bundle. No
        /// tag goes through the general text dialog. Any other tag, and every path except the
        /// general one, ends with true even when the form is cancelled.
        /// </summary>
        public bool UpdateEntityNameDialog_MFG()
        {
            ICircuitDesign ckt = _app.ActiveDesign;

            if (ckt == null) return false;

            List<IFigure> figs = (from temp in ckt.Presentor.SelectionService.SelectionFigures select temp.Value).ToList();
            if (figs.Count != 1) return false;

            IFigure childFig = new List<IFigure>(ckt.Presentor.SelectionService.SelectionFigures.Values)[0];
            if (childFig.Tag != null)
            {
                if (childFig.Tag.Equals("OptionExpression"))
                {
                    if (childFig.Category != (int)MfgFigCategory.Annotation_MFG) return false;

                    IFigure parentFig = CircuitFindHelper.FindParentFigure(ckt, childFig);
                    if (parentFig == null) return false;

                    TextFigure textFig = childFig as TextFigure;
                    if (textFig == null) return false;

                    CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption frmInputOption = new CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption(_app.ActiveDesign, textFig);

                    // 화면에 폼 보이고 OK 버튼 클릭하면 아래 if문으로 들어감
                    if (frmInputOption.ShowDialog() == DialogResult.OK)
                    {                    
                        // Text
                        // 주어진 객체를 undo할 수 있는 액션으로 만들어 반환한다.
                        IEnumerable<GuiLabs.Undo.AbstractAction> actions = 
                            CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateOptionFigureAction(
                                _app.ActiveDesign, textFig, 
                                frmInputOption.te_OptionBox.Text);

                        GuiLabs.Undo.ActionManager actManager = _app.ActiveDesign.ActionManager;
                        using (GuiLabs.Undo.Transaction t = GuiLabs.Undo.Transaction.Create(actManager))
                        {
                            foreach (GuiLabs.Undo.AbstractAction action in actions)
                            {
                                actManager.RecordAction(action);
                            }
                        }
                    }
                }
                else if (childFig.Tag.Equals("SegmentLength") || childFig.Tag.Equals("TapeMatMet"))
                {
                    #region Legacy
                    // Same preconditions as the other branches: an annotation figure whose owning
                    // figure can be found.
                    if (childFig.Category != (int)MfgFigCategory.Annotation_MFG) return false;

                    IFigure parentFig = CircuitFindHelper.FindParentFigure(ckt, childFig);
                    if (parentFig == null) return false;

                    SchmConn schm = FindQueries.Schm(ckt, parentFig.UniqueName);
                    if (schm == null) return IncompleteDataError(ckt);
                    EntityConn cvty = FindQueries.Cvty(ckt, schm);

                    string stringEntityId = FindQueries.EntityIdBySchm(ckt, schm);
                    if (string.IsNullOrEmpty(stringEntityId)) stringEntityId = schm.Id;

                    EntityPack entity = FindQueries.EntityById<EntityPack>(ckt, stringEntityId);

                    if (entity == null) return IncompleteDataError(ckt);

                    // Only bundle entities carry the length and tape values this form edits; any
                    // other entity type returns false.
                    WhtBundle bundleEntity = entity as WhtBundle;
                    if (bundleEntity == null) return false;

                    // The length is truncated to an int for the form, so 152.7 is shown as 152.
                    int lengthAttrSegmentLength = (int)bundleEntity.Length;

                    string tapeMat = "";
                    string tapeMet = "";
                    // Dummy is read as two fields joined by '|'. "A|B" yields "A" and "B", while
                    // "A" or "A|B|C" leave both fields empty.
                    List<string> matMet_Array = bundleEntity.Dummy.Split(new Char[] { '|' }).ToList();
                    if (matMet_Array.Count == 2)
                    {
                        tapeMat = matMet_Array[0];
                        tapeMet = matMet_Array[1];
                    }

                    CircuitDesignPresentor.Gui.MFG.Topology.FrmSegment frmSegment = new CircuitDesignPresentor.Gui.MFG.Topology.FrmSegment(lengthAttrSegmentLength, tapeMat, tapeMet);

                    if (frmSegment.ShowDialog() == DialogResult.OK)
                    {
                        // Text 갱신
                        // 주어진 객체를 undo할 수 있는 액션으로 만들어 반환한다.

                        ILayer MFG_Annotation = AppHelper.GetLayer(ckt, MfgLayerCategory.Annotation_MFG);

                        // Each text figure is found through the schematic record's FollowTexts map
                        // and stays null when its key is absent; it is passed to the helper in
                        // that state.
                        TextFigure fig_Length = null;
                        if (schm.FollowTexts.ContainsKey("Length"))
                        {
                            string stringLengthTextFigureUniqueName = schm.FollowTexts["Length"];
                            fig_Length = MFG_Annotation.FindFigure(stringLengthTextFigureUniqueName) as TextFigure;
                        }

                        TextFigure fig_TapeMatMet = null;
                        if (schm.FollowTexts.ContainsKey("TapeMatMet"))
                        {
                            string stringTapeMatMetTextFigureUniqueName = schm.FollowTexts["TapeMatMet"];
                            fig_TapeMatMet = MFG_Annotation.FindFigure(stringTapeMatMetTextFigureUniqueName) as TextFigure;
                        }

                        // The tape fields are joined back with '|', matching the split above, so
                        // the stored value keeps the same two-field shape.
                        IEnumerable<GuiLabs.Undo.AbstractAction> actions = 
                            CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateLengthAndTapeMatMetFigureAction(
                                _app.ActiveDesign, fig_Length, 
                                frmSegment._length.ToString(), 
                                fig_TapeMatMet, frmSegment._mat + "|" + frmSegment._met);

                        GuiLabs.Undo.ActionManager actManager = _app.ActiveDesign.ActionManager;
                        using (GuiLabs.Undo.Transaction t = GuiLabs.Undo.Transaction.Create(actManager))
                        {
                            foreach (GuiLabs.Undo.AbstractAction action in actions)
                            {
                                actManager.RecordAction(action);
                            }
                        }
                        
                        // Only a change of the integer length triggers the manufacturing
                        // recompute; a change to the tape fields alone does not.
                        if (lengthAttrSegmentLength != frmSegment._length)
                        {
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                                MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                            MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 3, true);

                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }

                        // The view is redrawn after any confirmed edit, whether or not the length
                        // changed.
                        _app.ActiveDesign.Presentor.View.RenderAll(true);
                    }
                    #endregion Legacy
                }
            }

            else
            {
                // The no-tag path resolves the schematic record from the owning figure directly,
                // without the match or parent step used in UpdateEntityNameDialog.
                if (childFig.Category != (int)MfgFigCategory.Annotation_MFG) return false;

                IFigure parentFig = CircuitFindHelper.FindParentFigure(ckt, childFig);
                if (parentFig == null) return false;

                SchmConn schm = FindQueries.Schm(ckt, parentFig.UniqueName);
                if (schm == null) return IncompleteDataError(ckt);
                EntityConn cvty = FindQueries.Cvty(ckt, schm);

                string stringEntityId = FindQueries.EntityIdBySchm(ckt, schm);
                if (string.IsNullOrEmpty(stringEntityId)) stringEntityId = schm.Id;

                EntityPack entity = FindQueries.EntityById<EntityPack>(ckt, stringEntityId);

                if (entity == null) return IncompleteDataError(ckt);

                string attrName = "Name";
                if (schm.Type == (int)MfgConnCategory.CompoundLayer_MFG) attrName = "Length";

                string attrFromSchmFigure = schm.GetFollowTextAttrKey(childFig.UniqueName);
                if (!string.IsNullOrEmpty(attrFromSchmFigure)) attrName = attrFromSchmFigure;

                ObjectCreationManager mgr = ckt.Project.ObjectCreationMgrFromDB;
                AnnotationInfo info = new AnnotationInfo(
                    ckt, mgr,
                    schm, cvty,
                    entity, attrName);

                // The text dialog is reached through the application's UtilCmds instance rather
                // than through this one.
                bool flag = (_app as AboveApp).UtilCmds.UpdateTextDialog(childFig as TextFigure, info);
                // The text dialog returns false on cancel or when nothing changed, and in that
                // case no recompute is done.
                if (!flag) return false;

                // Unlike UpdateEntityNameDialog, this path recomputes without checking the active
                // module.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                    MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 3, true);

                Cursor.Current = System.Windows.Forms.Cursors.Default;

                return true;
            }
            return true;
        }

        #endregion MFGUtilCmdMgr

        #region SymbolUtilCmdMgr
        
        /// <summary>
        /// Requires a symbol document on the active design and defers the text editing to
        /// TextDialogCmdMgrToSymbolApp, returning whatever its editor reports.
        /// </summary>
        public bool UpdateSymbolEntityNameDialog()
        {
            ICircuitDesign ckt = _app.ActiveDesign;

            if (ckt == null || ckt.SymDocument == null) return false;
                        
            TextDialogCmdMgrToSymbolApp dlgMgr = new TextDialogCmdMgrToSymbolApp(this._app);
            return dlgMgr.ShowTextEditor();
        }
        #endregion SymbolUtilCmdMgr

        /// <summary>
        /// Opens the single-line text editor for a figure and applies the edit as a
        /// ChangeTextAllCommand. When AnnotationInfo is given and its attribute is "Name", the
        /// editor starts from the entity's name rather than from the figure's text. Returns false
        /// on cancel, when nothing changed, or when the figure has no IText; otherwise it returns
        /// the command's result.
        /// </summary>
        public bool UpdateTextDialog(IFigure t, AnnotationInfo ai = null)
        {
            if (CurrentDesign == null) return false;
            
            // The view is redrawn before the dialog opens.
            CurrentDesign.Presentor.View.RenderAll(false);

            // Snapshot of the current text properties, compared later with the dialog's result to
            // detect a real change.
            TextProperties oldText = new TextProperties(t);
            if (ai != null)
            {
                if (ai._attriName == "Name")
                {
                    oldText.Content = ai._parentEntity.Name;
                }
                else
                {
                    IText itxt = t as IText;
                    oldText.Content = itxt.Text;
                }
            }

            // Only align-box text figures carry an alignment; for other figures the snapshot keeps
            // its default.
            AlignBoxTextFigure abtf = t as AlignBoxTextFigure;
            if (abtf != null)
            {
                oldText.AlignCatg = abtf.AlignCategory;
            }

            System.Drawing.Color viewBackColor = CurrentDesign.Presentor.View.SurfaceColor;

            // Whether the category counts as general text is passed to the dialog together with
            // the figure's tag and the view's background colour.
            bool bGeneral = BoolQueries.GeneralText(t.Category);

            DlgSinglelineText textEditor = new DlgSinglelineText(t.Tag as string, bGeneral, viewBackColor, ai);
            SetInpuTextDlg(textEditor, oldText);

            // The dialog UI follows the figure's alignment; 0 is used for figures without one.
            AlignBoxTextFigure buf = t as AlignBoxTextFigure;
            if (buf != null)
            {
                textEditor.UpdateUI(buf.AlignCategory);
            }
            else
            {
                textEditor.UpdateUI(0);  //defalut center
            }

            // This check comes after the dialog is built but before it is shown, so a figure
            // without IText never opens the editor.
            IText it = t as IText;
            if (it == null) return false;

            if (textEditor.ShowDialog() == DialogResult.OK)
            {
                TextProperties newText = GUIUtil.GetTextProperties(textEditor);

                // Equal properties mean the user confirmed without editing, so no command runs and
                // false is returned.
                if (oldText.Equals(newText))
                {
                    return false;
                }

                ChangeTextAllCommand cmd = new ChangeTextAllCommand(_app.ActiveDesign, it, newText, ai);
                bool succeed = cmd.Run();

                // Toolbars are refreshed with the figure the command reports as changed.
                _app.UpdateToolbarUIs(new List<IFigure>() { cmd.Changed });
                return succeed;
            }
            return false;
        }

        /// <summary>
        /// Fills the toolbar style of the insert dialog: each style toggle is pressed when its flag
        /// is in the stored style. Font, height, colour and content are then copied across.
        /// </summary>
        private void SetInpuTextDlg(InsertSinglelineTextDialog dlg, TextProperties tp)
        {
            dlg.bar_btn_bold.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Bold);
            dlg.bar_btn_italic.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Italic);
            dlg.bar_btn_strike.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Strikeout);
            dlg.bar_btn_underline.Down = GUIUtil.ExistStyle(tp.Style, FontStyle.Underline);

            dlg.bar_edit_font.EditValue = tp.FontFamily;
            dlg.bar_edit_height.EditValue = tp.Height;
            dlg.bar_edit_color.EditValue = tp.Color;
            dlg.te_string.Text = tp.Content;
        }

        /// <summary>
        /// Fills the single-line editor from stored properties. It sets the style check boxes,
        /// font, colour, height, content and tag, and then restyles the content box with those
        /// decorations so it previews the text. The dialog grows taller for each extra line of
        /// content.
        /// </summary>
        private void SetInpuTextDlg(DlgSinglelineText dlg, TextProperties tp)
        {
            dlg.chb_bold.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Bold);
            dlg.chb_italic.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Italic);
            dlg.chb_underline.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Underline);
            dlg.chb_strikeout.Checked = GUIUtil.ExistStyle(tp.Style, FontStyle.Strikeout);

            dlg.edit_font.EditValue = tp.FontFamily;
            dlg.edit_color.EditValue = tp.Color;
            dlg.te_height.EditValue = tp.Height;
            dlg.me_content.Text = tp.Content;
            dlg.comboBoxEdit_tag.Text = tp.Tag;

            // The preview keeps the content box's current font size; the stored height goes only
            // to the height field.
            FontDecorations dc = new FontDecorations()
            {
                Bold = dlg.chb_bold.Checked,
                Italic = dlg.chb_italic.Checked,
                Underline = dlg.chb_underline.Checked,
                Strikeout = dlg.chb_strikeout.Checked,
                FontFamily = tp.FontFamily,
                Size = dlg.me_content.Font.Size
            };

            dlg.me_content.Font = dc.NewFont;

            string sourceContent = tp.Content;
            // Lines are split on Environment.NewLine only, so text that uses bare line feeds
            // counts as a single line.
            string[] sourceWords = sourceContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            int countNewLinekey = sourceWords.Length - 1;

            if (countNewLinekey > 0)
            {
                // The height per line is the font's point size times 1.6875, truncated. For 3
                // lines at 9 pt, 2 extra lines of 15 px add 30 px.
                int height = (int)(dlg.me_content.Font.SizeInPoints * 1.6875f);
                int lineHeight = countNewLinekey * height;

                dlg.Height = dlg.Height + lineHeight;
            }
        }

        #region Private Function

        /// <summary>
        /// Does nothing without a design or when nothing is selected. Otherwise it clears the
        /// selection, runs the clear-selection and mouse-up controllers, and deactivates the
        /// property panel.
        /// </summary>
        private void ClearSelections()
        {
            if (CurrentDesign == null) return;

            ISelectionService selSvc = CurrentDesign.Presentor.SelectionService;
            int sel_cnt = selSvc.SelectionFigures.Count;
            if (sel_cnt == 0) return;
            selSvc.ClearAllSelections();

            AboveApp app = CurrentDesign.App as AboveApp;

            ClearSelController clsCtrl = new ClearSelController(app);
            clsCtrl.Do();

            // to undo the right-click effect
            MouseUpController mcs = new MouseUpController(app);
            // Running the mouse-up controller as well undoes the state left by a right-click, as
            // the comment above says.
            mcs.Do();

            app.ActivateProperty(false);
        }

        #endregion Private Function

        /// <summary>
        /// Works only in the manufacturing module. For a single selected text figure it uses the
        /// figure's text as the search key; for a compound figure it uses the name of the entity
        /// stored under the figure's UniqueName. The connector data panel then selects the matching
        /// grid row, and that result is returned.
        /// </summary>
        public bool SetMfgDataPanels()
        {
            ICircuitDesign ckt = _app.ActiveDesign;
            
            if (ckt == null) return false;

            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.MANUFACTURING.ToString()) return false;

            List<IFigure> figs = (from temp in ckt.Presentor.SelectionService.SelectionFigures select temp.Value).ToList();
            // With no selection or with several figures, nothing is searched and the method still
            // returns true.
            if (figs.Count == 1)
            {
                TextFigure textFigure = figs[0] as TextFigure;
                CompoundFigure compFigure = figs[0] as CompoundFigure;
                string keyToSearch;
                if (textFigure != null)
                {
                    keyToSearch = textFigure.Text;
                    if (string.IsNullOrEmpty(keyToSearch)) return false;

                    return (this._app as AboveApp).Guis.ConnectorDataPanel.SelectConnectorGrid(keyToSearch);
                }
                else if (compFigure != null)
                {
                    if (CurrentDesign.CDocument == null) return false;
                    // A compound figure without an entry in the entity manager falls through to
                    // the final return and yields true.
                    if (CurrentDesign.CDocument.EntityMgr.Entities.ContainsKey(compFigure.UniqueName))
                    {
                        EntityPack _entity = CurrentDesign.CDocument.EntityMgr.Entities[compFigure.UniqueName] as EntityPack;
                        keyToSearch = _entity.Name;
                        if (string.IsNullOrEmpty(keyToSearch)) return false;

                        return (this._app as AboveApp).Guis.ConnectorDataPanel.SelectConnectorGrid(keyToSearch);
                    }
                }
                else
                    return false;
            }
            
            return true;
        }

        public bool ViewLogicReport()
        {
            if (this._app == null) return false;

            ICircuitDesign ckt = this._app.ActiveDesign;

            if (ckt == null) return false;

            // Opens the table window modelessly and keeps it above other windows; the command does
            // not wait for it to close.
            CircuitDesignPresentor.Gui.MFG.Component.FrmECDTable ecdform = new CircuitDesignPresentor.Gui.MFG.Component.FrmECDTable(this._app);
            ecdform.TopMost = true;
            ecdform.Show();
            return true;
        }

        public bool ViewMfgBom()
        {
            if (this._app == null) return false;

            ICircuitDesign ckt = this._app.ActiveDesign;

            if (ckt == null) return false;

            // Opens the manufacturing sub-list window modelessly on the active design, passing
            // null as its second argument.
            CircuitDesignPresentor.Gui.MFG.Component.FrmMFGSubList mfgsublist = new CircuitDesignPresentor.Gui.MFG.Component.FrmMFGSubList(this._app.ActiveDesign, null);
            mfgsublist.TopMost = true;
            mfgsublist.Show();
            return true;
        }

        public bool ImportExcelTable()
        {
            if (this._app == null) return false;

            ICircuitDesign ckt = this._app.ActiveDesign;

            if (ckt == null) return false;

            // Opens the spreadsheet window modelessly; unlike the report windows it is not set
            // topmost.
            CircuitDesignPresentor.Gui.MFG.Component.FrmSpreadSheet SpreadSheet = new CircuitDesignPresentor.Gui.MFG.Component.FrmSpreadSheet(this._app);
            SpreadSheet.Show();

            return true;
        }

        /// <summary>
        /// After the part-number dialog is confirmed, it builds a part design for each entry in the
        /// part map and writes the chosen outputs to the save path. The outputs are a DXF file and
        /// material, wire and sub-list BOM workbooks. A dual progress window tracks the progress,
        /// and Explorer opens on the save path at the end. Returns false on cancel or when no part
        /// map was produced.
        /// </summary>
        public bool MFGPartNumberReport()
        {
            if (this._app == null) return false;

            ICircuitDesign ckt = this._app.ActiveDesign;

            if (ckt == null) return false;

            CircuitDesignPresentor.Gui.MFG.Component.FrmPartNumberReport mPort = new CircuitDesignPresentor.Gui.MFG.Component.FrmPartNumberReport(this._app.ActiveDesign);
            if (mPort.ShowDialog() == DialogResult.OK)
            {
                if (mPort._partMap == null) return false;
                // The inner progress bar counts the checked outputs, from 0 to 5. With the drawing
                // and material BOM options checked it runs to 2 and starts as "0 / 2".
                int totalCount = 0;
                if (mPort.ce_partdrawing_dwg.Checked == true) totalCount = totalCount + 1;
                if (mPort.ce_partdrawing_pdf.Checked == true) totalCount = totalCount + 1;
                if (mPort.ce_matbom.Checked == true) totalCount = totalCount + 1;
                if (mPort.ce_wirebom.Checked == true) totalCount = totalCount + 1;
                if (mPort.ce_sublist.Checked == true) totalCount = totalCount + 1;

                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                FrmMFGProgressDual frmProgress = new FrmMFGProgressDual();
                frmProgress.labelControl2.Text = "0 / " + mPort._partMap.Count().ToString();
                frmProgress.labelControl4.Text = "0 / " + totalCount;
                frmProgress.progressBarControl1.EditValue = 0;
                frmProgress.progressBarControl2.EditValue = 0;
                frmProgress.progressBarControl1.Properties.Step = 1;
                frmProgress.progressBarControl2.Properties.Step = 1;
                frmProgress.progressBarControl1.Properties.Minimum = 0;
                frmProgress.progressBarControl2.Properties.Minimum = 0;
                // The outer bar advances once per part, and the inner bar is reset at the start of
                // each part.
                frmProgress.progressBarControl1.Properties.Maximum = mPort._partMap.Count();
                frmProgress.progressBarControl2.Properties.Maximum = totalCount;
                frmProgress.Update();
                frmProgress.Show();
                int count = 0;
                int singleCount = 0;

                foreach (KeyValuePair<string, CircuitDesignPackage.Report.MFGPartNumberData> pnData in mPort._partMap)
                {
                    frmProgress.labelControl1.Text = pnData.Key;
                    frmProgress.labelControl3.Text = "Creating part drawing..";
                    frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                    frmProgress.progressBarControl2.EditValue = 0;
                    frmProgress.Update();
                    singleCount = 0;
                    // Dashes become underscores in the output file names; for example, "AB-12-3"
                    // gives "AB_12_3".
                    string fileName = pnData.Key.Replace("-", "_");
                    PartDrawingCreator partDrawingCreator = new PartDrawingCreator(this._app.ActiveDesign);
                    // A part design is generated for every part, even when no output option is
                    // checked.
                    ICircuitDesign newckt = partDrawingCreator.GetCircuitDesign(pnData.Value) as ICircuitDesign;
                    MFGPartNumberData partnumberData = pnData.Value as MFGPartNumberData;
                    if (mPort.ce_partdrawing_dwg.Checked == true)
                    {
                        frmProgress.labelControl3.Text = "DWG..";
                        frmProgress.Update();
                        ExportToCadFile exportProcess = new ExportToCadFile();
                        ZenbeNex.CadControl cadDWG = newckt.Presentor as ZenbeNex.CadControl;
                        // The drawing is exported through the new design's presentor, cast to a
                        // CadControl, and written with a .dxf extension.
                        exportProcess.Excute(cadDWG, mPort._savePath, fileName + ".dxf");
                        singleCount++;
                        frmProgress.progressBarControl2.PerformStep();
                        frmProgress.labelControl4.Text = singleCount.ToString() + " / " + totalCount.ToString();
                        frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                        frmProgress.Update();
                    }

                    if (mPort.ce_partdrawing_pdf.Checked == true)
                    {
                        frmProgress.labelControl3.Text = "PDF..";
                        frmProgress.Update();
                        System.Threading.Thread.Sleep(300);
                        singleCount++;
                        frmProgress.progressBarControl2.PerformStep();
                        frmProgress.labelControl4.Text = singleCount.ToString() + " / " + totalCount.ToString();
                        frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                        frmProgress.Update();
                    }

                    if (mPort.ce_matbom.Checked == true)
                    {
                        frmProgress.labelControl3.Text = "Material BOM..";
                        frmProgress.Update();
                        // Each BOM list is computed from the generated part design and its
                        // part-number data, then saved as a workbook named after the output type
                        // and the part. For example, the material BOM of "AB-12-3" is saved as
                        // "Material_AB_12_3.xlsx".
                        List<MFGBom> matlist = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetMfgBom(newckt, partnumberData);
                        SaveExcelByGrid(matlist, mPort._savePath, "Material", fileName);
                        singleCount++;
                        frmProgress.progressBarControl2.PerformStep();
                        frmProgress.labelControl4.Text = singleCount.ToString() + " / " + totalCount.ToString();
                        frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                        frmProgress.Update();
                    }

                    if (mPort.ce_wirebom.Checked == true)
                    {
                        frmProgress.labelControl3.Text = "Wire BOM..";
                        frmProgress.Update();
                        List<MFGWireBOM> wirelist = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetMfgWireBom(newckt, partnumberData);
                        SaveExcelByGrid(wirelist, mPort._savePath, "Wire", fileName);
                        singleCount++;
                        frmProgress.progressBarControl2.PerformStep();
                        frmProgress.labelControl4.Text = singleCount.ToString() + " / " + totalCount.ToString();
                        frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                        frmProgress.Update();
                    }

                    if (mPort.ce_sublist.Checked == true)
                    {
                        frmProgress.labelControl3.Text = "SubList..";
                        frmProgress.Update();
                        List<WireSublistRecord> subList = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetMfgSubList(newckt, partnumberData);
                        SaveExcelByGrid(subList, mPort._savePath, "Sublist", fileName);
                        singleCount++;
                        frmProgress.progressBarControl2.PerformStep();
                        frmProgress.labelControl4.Text = singleCount.ToString() + " / " + totalCount.ToString();
                        frmProgress.labelControl5.Text = GetTimeStr(sw.Elapsed);
                        frmProgress.Update();
                    }

                    System.Threading.Thread.Sleep(100);
                    count++;
                    frmProgress.progressBarControl1.PerformStep();
                    frmProgress.labelControl2.Text = count.ToString() + " / " + mPort._partMap.Count().ToString();

                }
                frmProgress.Update();
                System.Threading.Thread.Sleep(100);
                sw.Stop();
                sw = null;
                // The progress window is closed after all parts are processed.
                frmProgress.Close();
                frmProgress = null;

                // Opens Windows Explorer on the save path so the produced files can be seen.
                System.Diagnostics.Process.Start("explorer.exe", mPort._savePath);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exports a list to an .xlsx file through a DevExpress grid. Each call builds a 10 by 10
        /// px form hosting a grid bound to the data, shows it, exports, and then closes and
        /// disposes it. The file is written as path\type_pn.xlsx.
        /// </summary>
        private void SaveExcelByGrid(object data, string path, string type, string pn)
        {
            DevExpress.XtraEditors.XtraForm tempF = new XtraForm();
            tempF.Size = new System.Drawing.Size(10, 10);
            DevExpress.XtraGrid.GridControl Subgc = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView Subgv = new GridView();
            // Hides the grid's own export progress window, so the per-file export shows no extra
            // window.
            Subgv.OptionsPrint.ShowPrintExportProgress = false;
            Subgc.MainView = Subgv;
            tempF.Controls.Add(Subgc);
            Subgc.DataSource = data;
            Subgc.RefreshDataSource();
            tempF.Show();
            Subgc.ExportToXlsx(path + @"\" + type + "_" + pn + ".xlsx");
            tempF.Close();
            tempF.Dispose();
        }

        /// <summary>
        /// Formats elapsed time as hh:mm:ss and hundredths; for example, 1 min 5.347 s gives
        /// "00:01:05.34 sec". Only the Hours component is shown, so any whole days are not
        /// included.
        /// </summary>
        private string GetTimeStr(TimeSpan t)
        {
            string ret = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
            t.Hours, t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
            return ret;
        }

        #endregion Text Dialog Function
    }
}
