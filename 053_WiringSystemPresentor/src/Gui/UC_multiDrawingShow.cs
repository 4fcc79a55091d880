/*
 * Shows a set of CAD drawings in tabs, one tab per circuit drawing. The drawings come either from
 * raw figure collections plus a title-block template, or from a dictionary of harness designs
 * whose presenters are the CAD controls. Menu items and single-key shortcuts act on the active
 * tab: they pick a drawing tool, run copy, paste, scale, rotate, mirror or grouping on the
 * selection, move between tabs, and export or print one tab or all of them. Most handlers first
 * turn the active tab into m_design and m_cadControl, so those two fields are shared state that
 * each handler overwrites. A two-step return-pack flow first converts the active drawing in place
 * into tables and labels, and only then allows the PDF and DSI export, which reuses the DSI_Export
 * object built during conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System.Windows.Forms;
using System.Drawing.Printing;
using GuiLabs.Undo;
using MongoDB.Bson;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Runtime.InteropServices;
using DevExpress.XtraSplashScreen;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Gui.Print;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;

namespace WiringSystem.Presentor.Gui
{
	/// <summary>
	/// A user control that holds one CadControl per tab inside a DevExpress tabbed view, with a
	/// menu strip above the tabs. Which constructor is used decides whether _designDic is filled,
	/// and that in turn decides how setCurrDocument finds the active design.
	/// </summary>
	public class UC_multiDrawingShow : UserControl
	{
		#region Fields

		/// <summary>
		/// The design the next command works on. setCurrDocument, the key handler and the settings
		/// handler reassign it, so its value always reflects the last handler that ran and not a
		/// fixed tab.
		/// </summary>
		public IHarnessDesign m_design;
        /// <summary>
        /// Design id given to the second constructor. BRATAVIK_Sett looks up the revision with it
        /// and DSI_Export receives it. When it is non-null, the return-pack menu is shown.
        /// </summary>
        private string orgDsnID;
        private string m_UserID = null;
        /// <summary>
        /// Cache handed on unchanged to DSI_Export when the drawing conversion runs.
        /// </summary>
        private CacheDB _casheDB;
        /// <summary>
        /// Revision loaded by BRATAVIK_Sett. Its WireList is the source of every wire row in the
        /// connector, joint and bill-of-material tables, so the conversion relies on it being
        /// loaded.
        /// </summary>
        private Revision m_rev = null;
        /// <summary>
        /// Created by the drawing conversion and read later by the PDF/DSI export and by
        /// layoutConversion's node-number lookup. While it is null, the export refuses to run.
        /// </summary>
        private DSI_Export disCmd = null;

        /// <summary>
        /// Figure sets for the first constructor, keyed by the tab caption that each set becomes.
        /// </summary>
        readonly Dictionary<string, IEnumerable<IFigure>> Allfigure = new Dictionary<string, IEnumerable<IFigure>>();
        /// <summary>
        /// The control most recently built by FormSetting or sequenceShow. After construction it
        /// still points at the last tab created, and dcMenuItem_Click renders through it.
        /// </summary>
        CadControl cadControl = new CadControl();
		/// <summary>
		/// Title-block figure that FormSetting scales and centres around each figure set. When it
		/// is null, no template is added.
		/// </summary>
		CompoundFigure m_template = new CompoundFigure();

        public List<CadControl> cadControlList = new List<CadControl>();
        /// <summary>
        /// Every tab's control, keyed by the same string used as the tab caption. Size changes,
        /// printing all drawings and exporting all drawings walk this map.
        /// </summary>
        public Dictionary<string, CadControl> cadControls = new Dictionary<string, CadControl>();
		/// <summary>
		/// Control of the tab currently being worked on. setCurrDocument and the key handler
		/// refresh it from the active document before use.
		/// </summary>
		CadControl m_cadControl = new CadControl();
        /// <summary>
        /// Designs keyed by tab caption. It is only assigned by the second constructor and stays
        /// null with the first, which sends setCurrDocument down its fallback path.
        /// </summary>
        readonly Dictionary<string, IHarnessDesign> _designDic;
        /// <summary>
        /// Connector assignments of the active design, captured at conversion time and passed to
        /// DSI_Export and connConversion.
        /// </summary>
        IList<ConnectorAssignment> _ConnModels;
        /// <summary>
        /// Set once the drawing conversion has started. One flag covers the whole control, not each
        /// tab, so the conversion runs at most once per control instance.
        /// </summary>
        bool dcConversion = false;
        /// <summary>
        /// Page settings kept across calls, so settings chosen in the page-setup dialog remain for
        /// later dialogs.
        /// </summary>
        PageSettings m_pageSetting;
        /// <summary>
        /// Copy buffer. It holds the selected figures themselves, and paste makes fresh copies from
        /// it each time, so one copy can be pasted many times.
        /// </summary>
        readonly List<IFigure> m_copyToSelectedFigures = new List<IFigure>();

        /// <summary>
        /// Fill colour handed to the filled polyline and filled circle tools.
        /// </summary>
        public Color m_fillColor { get; set; }
        /// <summary>
        /// Stroke colour handed to every drawing tool created here.
        /// </summary>
        public Color m_strokeColor { get; set; }
        public CadControl ActiveCadControl { get; set; }

        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        public DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dXFFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drawingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allDraingStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drawToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem spLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polyLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillPolyLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem circleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem circleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ellipseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillCircleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cenArcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pointArcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DrawingUtilStrip;
        private System.Windows.Forms.ToolStripMenuItem copyStrip;
        private System.Windows.Forms.ToolStripMenuItem pasteStrip;
        private System.Windows.Forms.ToolStripMenuItem ScaleStrip;
        private System.Windows.Forms.ToolStripMenuItem rotateStrip;
        private System.Windows.Forms.ToolStripMenuItem mirrorStrip;
        private System.Windows.Forms.ToolStripMenuItem blockStrip;
        private System.Windows.Forms.ToolStripMenuItem unblockStrip;
        private System.Windows.Forms.ToolStripMenuItem currentDesignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allDesignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentDesignPDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allDesignPDFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem brataVikMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dcMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFDSIExportToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Builds one tab per entry of allfigure. The template must be set before FormSetting runs,
		/// because FormSetting scales it into every tab. Colours are set after the tabs exist, and
		/// the tools read them only when a menu item is clicked.
		/// </summary>
		public UC_multiDrawingShow(Dictionary<string, IEnumerable<IFigure>> allfigure, CompoundFigure Template)
		{
			// Must come first: it creates tabbedView1, which FormSetting adds documents to.
			this.InitializeComponent();
			Allfigure = allfigure;
			m_template = Template;
			this.FormSetting();
			this.m_strokeColor = Color.White;
			this.m_fillColor = Color.LightGray;
		}

		/// <summary>
		/// 회로별 도면 View
		/// </summary>
		public UC_multiDrawingShow(Dictionary<string, IHarnessDesign> design, string _dsnID, string userID, CacheDB cacheDB)
		{
			// Must come before sequenceShow, which adds documents to tabbedView1, and before the
			// brataVikMenuItem visibility change.
			this.InitializeComponent();
            orgDsnID = _dsnID;
            m_UserID = userID;
            _casheDB = cacheDB;
            // The return-pack menu is shown only when an original design id is given. BRATAVIK_Sett
            // uses it to load the revision.
            if (orgDsnID != null)
                this.brataVikMenuItem.Visible = true;

            // Stored before sequenceShow so that the dictionary keys, later used as tab captions,
            // can be looked up again by setCurrDocument.
            _designDic = design;
            this.sequenceShow(_designDic);

            // Loads m_rev for orgDsnID. The conversion step reads m_rev's wire list, so this
            // happens here, before any menu item can run.
            BRATAVIK_Sett();

            // Documents[0] exists only if sequenceShow added at least one tab, so an empty design
            // dictionary fails here. The first tab is made active and remembered as the current
            // control.
            m_cadControl = tabbedView1.Documents[0].Control as CadControl;
            this.tabbedView1.ActivateDocument(m_cadControl);
            // The first dictionary entry becomes the starting design, and its Id is overwritten
            // with the first tab control's name.
            m_design = _designDic.First().Value;
            m_design.Id = m_cadControl.Name;
            this.m_strokeColor = Color.White;
            this.m_fillColor = Color.LightGray;
		}
        /// <summary>
        /// 회로별 도면 View - Tab order logic
        /// </summary>
        /// <param name="design"></param>
        private void sequenceShow(Dictionary<string, IHarnessDesign> design)
        {
            // Adds a tab for each design in the dictionary. The tab shows the design's own
            // presenter control and is captioned with the dictionary key. It also sets the grid
            // step to 12.5, attaches the part and code databases, installs the harness selection
            // mapping, controller factory and figure filter, and hooks the size and key handlers.
            Dictionary<string, HarnessDesign> cadDesign = new Dictionary<string, HarnessDesign>();
            List<string> naming = design.Select(keyname => keyname.Key.ToString()).ToList();

            foreach (var draws in design.Select(draws => new { draws, cadDesign = new CompoundFigure() }))
            {
                {
                    cadControl = new CadControl();
                    draws.draws.Value.SheetInformation.GridStepX = 12.5;
                    draws.draws.Value.SheetInformation.GridStepY = 12.5;
                    // Every design shares the application-wide part and code databases.
                    draws.draws.Value.Document.Parts = HarnessAppSettings.PartDB;
                    draws.draws.Value.Document.Codes = HarnessAppSettings.CodeDB;
                    // The control shown in the tab is the design's own presenter, so drawing on it
                    // edits that design directly.
                    cadControl = draws.draws.Value.Presentor as CadControl;

                    if (cadControl != null)
                    {
                        cadControl.Name = draws.draws.Value.Id;
                        // Creates a fresh figure-category-to-ghost-grip map and copies it into the
                        // control's own selection-service map rather than replacing that map.
                        IDictionary<int, int> map = new WiringSystem.Presentor.Controller.HarnessFigureToGhostGripDrawerMapCreator().Create();
                        IDictionary<int, int> m_map = cadControl.SelectionService.FigureCategoryToGhostGripDrawerMap;
                        DictionaryUtil.Copy(map, m_map);
                        // The controller factory is bound to this specific design, so each tab's
                        // controllers work on their own design.
                        cadControl.SelectionService.FigureControllerFactory = new WiringSystem.Presentor.Controller.HarnessControllerFactory(draws.draws.Value);
                    }

                    cadControl.View.RenderAll();
                    cadControl.RenderAll();

                    tabbedView1.BeginUpdate();
                    // Caption is the dictionary key. setCurrDocument later uses the active caption
                    // to index _designDic, so these two must stay identical.
                    var tab_Click = tabbedView1.AddDocument(draws.draws.Value.Presentor as CadControl);
                    tab_Click.Caption = draws.draws.Key;
                    cadControl.RenderAll();
                    tabbedView1.EndUpdate();
                    // Each newly added tab is activated in turn, so after the loop the last
                    // design's tab is active until the constructor activates Documents[0].
                    this.tabbedView1.ActivateDocument(tab_Click.Control);

                    this.Refresh();
                    this.Dock = DockStyle.Fill;
                    cadControl.BackColor = Color.Black;
                    cadControl.Dock = DockStyle.Fill;

                    // Every control shares one size handler, which re-zooms all controls and not
                    // only the one that was resized.
                    cadControl.SizeChanged += this.CadControl_SizeChanged;
                    // Shortcuts are handled per control, so keys work only while a drawing control
                    // has focus.
                    cadControl.KeyDown += this.m_cadControl_KeyDown;

                    cadControl.SelectionService.SelectFigureFilter = new WiringSystem.Presentor.Controller.HarnessSelectFigureFilter();

                    // Keyed by the same dictionary key, so Add cannot meet a duplicate key here.
                    cadControls.Add(draws.draws.Key, cadControl);
                    
                }
            }
        }

		#endregion

		#region Private Methods

		/// <summary>
		/// For each figure set it creates a new CadControl with a new HarnessDesign over it,
		/// applies the same grid, database and selection setup as sequenceShow, adds the figures,
		/// and fits the template around them. Each result becomes a captioned tab and an entry in
		/// cadControls.
		/// </summary>
		private void FormSetting()
		{
			foreach (var pair in Allfigure)
			{
				this.cadControl = new CadControl();

				// The design exists only to give the control's selection factory and the text
				// bound calculation a design to work with. It is not kept in _designDic.
				var Design = new HarnessDesign(cadControl as ICadPresentor);

				Design.SheetInformation.GridStepX = 12.5;
				Design.SheetInformation.GridStepY = 12.5;
				Design.Document.Parts = HarnessAppSettings.PartDB;
				Design.Document.Codes = HarnessAppSettings.CodeDB;
                if (cadControl != null)
                {
                    cadControl.Name = Design.Id;
                    IDictionary<int, int> map = new WiringSystem.Presentor.Controller.HarnessFigureToGhostGripDrawerMapCreator().Create();
                    IDictionary<int, int> m_map = cadControl.SelectionService.FigureCategoryToGhostGripDrawerMap;
                    DictionaryUtil.Copy(map, m_map);
                    cadControl.SelectionService.FigureControllerFactory = new WiringSystem.Presentor.Controller.HarnessControllerFactory(Design);
                }

				foreach (var figure in pair.Value)
				{
					this.cadControl.FigureContainer.AddFigure(figure);
				}

				// Merging the set into a CompoundFigure gives one FitBox spanning all its figures,
				// which sizes and positions the template below.
				var merge = new CompoundFigure(pair.Value);

				if (cadControl != null)
				{
					if (m_template != null)
					{
						// The scale is the larger of the set's width over 316 and its height over
						// 192, with a floor of 0.3. Example: a 632 by 192 box gives Width_R 2 and
						// Height_R 1, so result is 2. A 60 by 30 box gives 0.19 and 0.16, so the
						// floor of 0.3 is used.
						var Width_R = merge.FitBox.Width / 316d;
						var Height_R = merge.FitBox.Height / 192d;
						var result = 0d;
						result = (Width_R > Height_R) ? Width_R : Height_R;
						if (result < 0.3)
							result = 0.3;

						// Scaling about the origin moves the template as well as resizing it, so
						// the centring move below is computed from the scaled copy's own FitBox.
						var rotatetemp = m_template.ScaleAt(result, new PointD(0, 0)) as CompoundFigure;
						var moveWidth = merge.FitBox.CenterX - rotatetemp.FitBox.CenterX;
						// Vertical centring is shifted by 14 units times the scale. With result 2,
						// the template centre lands 28 units off the merged centre in Y, while the
						// X centres match exactly.
						var moveHeight = merge.FitBox.CenterY - (rotatetemp.FitBox.CenterY + (2 * 7) * result);

						rotatetemp.Move(new Vector2D(moveWidth, moveHeight));

						// After scaling, text bounding boxes are recomputed through the view
						// handler, because their stored boxes do not follow the scale.
						foreach (var textFigure in rotatetemp.Figures.OfType<TextFigure>())
						{
							var bounds = FigureItemUtil.GetTextBoundBox(textFigure, Design.Presentor.View.ViewHandler);
							textFigure.SetBoundBoxes(bounds);
						}

						// The template is added last, so it sits after the drawing's figures in
						// the container.
						cadControl.FigureContainer.AddFigure(rotatetemp);
					}

					cadControl.View.RenderAll();
					cadControl.RenderAll();

					tabbedView1.BeginUpdate();
					// Caption is the figure-set key, and cadControls uses the same key below. A
					// key already present in cadControls makes Dictionary.Add throw.
					var tab_Click = this.tabbedView1.AddDocument(cadControl);
					tab_Click.Caption = pair.Key;
					cadControl.RenderAll();
					tabbedView1.EndUpdate();

					this.tabbedView1.ActivateDocument(tab_Click.Control);
					this.Refresh();
					this.Dock = DockStyle.Fill;
					cadControl.BackColor = Color.Black;
					cadControl.Dock = DockStyle.Fill;

					cadControl.SizeChanged += this.CadControl_SizeChanged;
					cadControl.KeyDown += m_cadControl_KeyDown;

                    cadControl.SelectionService.SelectFigureFilter = new WiringSystem.Presentor.Controller.HarnessSelectFigureFilter();

					cadControls.Add(pair.Key, cadControl);
				}
			}
		}

		/// <summary>
		/// Re-zooms every control that has a figure container whenever any one of them changes
		/// size, so hidden tabs are also fitted to their document area.
		/// </summary>
		private void CadControl_SizeChanged(object sender, EventArgs e)
		{
			foreach (var cad in cadControls.Where(cad => cad.Value.FigureContainer != null))
			{
				cad.Value.ZoomDocumentArea();
			}
		}

        /// <summary>
        /// Keyboard shortcuts for the active tab. With Ctrl held, C and V click the copy and paste
        /// items. Without Ctrl, single letters click the matching drawing or editing menu items,
        /// PageUp and PageDown step between tabs, Delete removes the selection, Insert starts the
        /// segment bundle tool, and plus or minus resize the first selected figure.
        /// </summary>
        void m_cadControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Before any key is dispatched, the active tab is rewrapped in a new HarnessDesign,
            // even for keys that are then ignored.
            m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
            m_design = new HarnessDesign(m_cadControl as ICadPresentor);
            m_design.Id = m_cadControl.Name;
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        this.copyStrip.PerformClick();
                        break;
                    case Keys.V:
                        this.pasteStrip.PerformClick();
                        break;
					default :
						break;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Delete takes figures straight out of the container rather than through a
                    // recorded action, then clears the selection and redraws.
                    IDictionary<string, IFigure> m_selectFigure = m_cadControl.SelectionService.SelectionFigures;
                    foreach (IFigure fig in m_selectFigure.Values)
                    {
                        m_cadControl.FigureContainer.DeleteFigure(fig);
                    }

                    m_cadControl.SelectionService.SelectionFigures.Clear();
                    m_cadControl.RenderAll();
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    // Only works in design-dictionary mode. The tool is built on the dictionary's
                    // design for the active caption but is installed on the controller of the
                    // wrapper created at the top of this method.
                    if (this._designDic != null)
                    {
                        var design = this._designDic[tabbedView1.ActiveDocument.Caption];
                        m_design.Presentor.Controller = new WiringSystem.Presentor.CreationTool.ViewSegmentBudleTool(design, false);
                    }
                }
                else if (e.KeyCode == Keys.T)
                {
                    this.textToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.L)
                {
                    this.lineToolStripMenuItem1.PerformClick();
                }
                else if (e.KeyCode == Keys.N)
                {
                    this.spLineToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.P)
                {
                    this.polyLineToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.O)
                {
                    this.fillPolyLineToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.C)
                {
                    this.circleToolStripMenuItem1.PerformClick();
                }
                else if (e.KeyCode == Keys.E)
                {
                    this.ellipseToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.I)
                {
                    this.fillCircleToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.A)
                {
                    this.cenArcToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.D3)
                {
                    this.pointArcToolStripMenuItem.PerformClick();
                }
                else if (e.KeyCode == Keys.R)
                {
                    this.rotateStrip.PerformClick();
                }
                else if (e.KeyCode == Keys.S)
                {
                    this.ScaleStrip.PerformClick();
                }
                else if (e.KeyCode == Keys.M)
                {
                    this.mirrorStrip.PerformClick();
                }
                else if (e.KeyCode == Keys.B)
                {
                    this.blockStrip.PerformClick();
                }
                else if (e.KeyCode == Keys.U)
                {
                    this.unblockStrip.PerformClick();
                }
				else if (e.KeyCode == Keys.PageUp)
				{
					goto_PrevTabPage();
				}
				else if (e.KeyCode == Keys.PageDown)
				{
					goto_NextTabPage();
				}
                else if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
                {
                    // Plus only affects the first selected figure. It is scaled by 1.02 about its
                    // own FitBox corner (X, Y). Example: a 50-wide figure at (10, 20) becomes 51
                    // wide and keeps its corner at (10, 20).
                    m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
                    m_cadControl.Select();

                    IDictionary<string, IFigure> selectFigure = m_cadControl.SelectionService.SelectionFigures;

                    if (selectFigure.Count > 0)
                    {

                        m_design = new HarnessDesign(m_cadControl as ICadPresentor);
                        m_design.Id = m_cadControl.Name;

                        IDictionary<String, IFigure> beforePair = new Dictionary<String, IFigure>();
                        IDictionary<String, IFigure> afterPair = new Dictionary<String, IFigure>();

                        IList<IAction> Action = new List<IAction>();

                        double minX = selectFigure.First().Value.FitBox.X;
                        double minY = selectFigure.First().Value.FitBox.Y;

                        beforePair.Add(selectFigure.First().Key, selectFigure.First().Value);

                        // ScaleAt gives a new figure. The original stays untouched until the
                        // ChangeGeometryAction swaps old for new geometry.
                        IFigure temp = selectFigure.First().Value.ScaleAt(1.02, new PointD(minX, minY));

                        afterPair.Add(selectFigure.First().Key, temp);

                        selectFigure = afterPair;

                        ChangeGeometryAction chAction = new ChangeGeometryAction(beforePair.First().Value, selectFigure[beforePair.First().Key]);

                        Action.Add(chAction);

                        // The action is recorded inside a transaction on the design's
                        // ActionManager, so the resize goes through the undo framework as one
                        // unit.
                        using (Transaction.Create(m_design.ActionManager))
                        {
                            foreach (IAction actionSub in Action)
                            {
                                m_design.ActionManager.RecordAction(actionSub);
                            }
                        }
                        m_design.Presentor.View.RenderAll(true);
                    }
                }
                else if (e.KeyCode == Keys.OemMinus ||e.KeyCode == Keys.Subtract)
                {
                    // Minus is the mirror of plus: it shrinks the first selected figure by 0.98
                    // about its FitBox corner and records the change the same way.
                    m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
                    IDictionary<string, IFigure> selectFigure = m_cadControl.SelectionService.SelectionFigures;
                    if (selectFigure.Count > 0)
                    {
                        m_design = new HarnessDesign(m_cadControl as ICadPresentor);
                        m_design.Id = m_cadControl.Name;

                        IDictionary<String, IFigure> beforePair = new Dictionary<String, IFigure>();
                        IDictionary<String, IFigure> afterPair = new Dictionary<String, IFigure>();

                        IList<IAction> Action = new List<IAction>();

                        double minX = selectFigure.First().Value.FitBox.X;
                        double minY = selectFigure.First().Value.FitBox.Y;

                        beforePair.Add(selectFigure.First().Key, selectFigure.First().Value);
                        IFigure temp = selectFigure.First().Value.ScaleAt(0.98, new PointD(minX, minY));

                        afterPair.Add(selectFigure.First().Key, temp);
               
                        selectFigure = afterPair;

                        ChangeGeometryAction chAction = new ChangeGeometryAction(beforePair.First().Value, selectFigure[beforePair.First().Key]);

                        Action.Add(chAction);

                        using (Transaction.Create(m_design.ActionManager))
                        {
                            foreach (IAction actionSub in Action)
                            {
                                m_design.ActionManager.RecordAction(actionSub);
                            }
                        }
                        m_design.Presentor.View.RenderAll(true);
                    }
                }
            }
        }
        /// <summary>
        /// Switches the active tab to the multi-line text tool. The tool receives the design, not
        /// the control, so setCurrDocument must have set m_design first.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();

            var multiTool = new MultiLineTextTool(m_design);
            m_design.Presentor.Controller = multiTool;
        }
        private void lineToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Each drawing tool item follows the same pattern: resolve the active tab, create the
            // tool on its control with the current stroke colour, and make it the control's
            // controller.
            this.setCurrDocument();
            SegmentDrawTool tool = new SegmentDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;
        }

        private void spLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            BezierSplineDrawTool tool = new BezierSplineDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;
        }

        private void polyLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            PolylineDrawTool tool = new PolylineDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;
        }

        /// <summary>
        /// Same polyline tool as the plain polyline item, switched to fill mode with the current
        /// fill colour.
        /// </summary>
        private void fillPolyLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            PolylineDrawTool tool = new PolylineDrawTool(m_cadControl, m_strokeColor);
            tool.FillColor = m_fillColor;
            tool.DrawType = PolylineDrawType.Fill;
            m_cadControl.Controller = tool;

        }

        private void circleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            CircleDrawTool tool = new CircleDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;

        }

        private void ellipseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            EllipseDrawTool tool = new EllipseDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;

        }

        /// <summary>
        /// Same circle tool as the plain circle item, switched to fill mode with the current fill
        /// colour.
        /// </summary>
        private void fillCircleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            CircleDrawTool tool = new CircleDrawTool(m_cadControl, m_strokeColor);
            tool.FillColor = m_fillColor;
            tool.DrawType = CircleDrawType.Fill;
            m_cadControl.Controller = tool;

        }

        private void cenArcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            CenterArcDrawTool tool = new CenterArcDrawTool(m_cadControl, m_strokeColor);
            m_cadControl.Controller = tool;

        }

        private void pointArcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            // Three-point arc whose points are given in the order start, end, middle.
            Point3ArcDrawTool tool = new Point3ArcDrawTool(m_cadControl, m_strokeColor,ArcCreationType.StartEndMiddle);
            m_cadControl.Controller = tool;
        }

        /// <summary>
        /// Copies the active tab's selection into the shared copy buffer. With an empty selection
        /// the buffer keeps its previous content, so an earlier copy can still be pasted.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            CadControl cadControl = new CadControl();
            // The control is read from the active document directly. The new CadControl created on
            // the line above is immediately replaced.
            cadControl = tabbedView1.ActiveDocument.Control as CadControl;
            IDictionary<string, IFigure> selectFigures = cadControl.SelectionService.SelectionFigures;
            var selectFigureList = new List<IFigure>(selectFigures.Values);
            if (selectFigureList.Count > 0)
            {
                m_copyToSelectedFigures.Clear();
                foreach (IFigure copyFigure in selectFigureList)
                {
                    m_copyToSelectedFigures.Add(copyFigure);

                }
            }

        }

        /// <summary>
        /// Pastes into whatever tab is active now, which may differ from the tab the figures were
        /// copied from. Each paste copies the buffered figures afresh, so the PasteDrawTool never
        /// gets the originals.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            if (m_copyToSelectedFigures.Count > 0)
            {
                List<IFigure> figures = m_copyToSelectedFigures.Select(copyFigure => copyFigure.Copy()).ToList();
                m_cadControl.Controller = new PasteDrawTool(m_cadControl, figures);
            }
        }

        /// <summary>
        /// Rotate, scale and mirror only install their tool when something is selected. Otherwise
        /// the click does nothing.
        /// </summary>
        private void rotateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            IDictionary<string, IFigure> selectFigure = m_cadControl.SelectionService.SelectionFigures;
            if (selectFigure.Count > 0)
            {
                m_cadControl.Controller = new FigureRotateTool(m_design, selectFigure);
            }

        }

        private void scaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            IDictionary<string, IFigure> selectFigure = m_cadControl.SelectionService.SelectionFigures;
            if (selectFigure.Count > 0)
            {
                m_cadControl.Controller = new FigureScaleTool(m_design, selectFigure);
            }

        }

        private void mirrorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            IDictionary<string, IFigure> selectFigure = m_cadControl.SelectionService.SelectionFigures;
            if (selectFigure.Count > 0)
            {
                m_cadControl.Controller = new FigureMirrorTool(m_design, selectFigure);
            }
        }

        /// <summary>
        /// Groups the whole current selection into one block through GroupAction.
        /// </summary>
        private void blockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            GroupAction Group = new GroupAction(m_cadControl.View, m_cadControl.SelectionService, null, m_cadControl.SelectionService.SelectionFigures.Values);
            Group.Run();
        }

        /// <summary>
        /// Ungroups the single selected figure. GetSingleSelectedFigure decides what counts when
        /// several or no figures are selected.
        /// </summary>
        private void unBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            IFigure linkFigure = m_cadControl.SelectionService.GetSingleSelectedFigure();
            UnGroupAction UnGroup = new UnGroupAction(m_cadControl.View, m_cadControl.SelectionService, linkFigure);
            UnGroup.Run();
        }

        /// <summary>
        /// Resolves the active tab into m_design and m_cadControl. In dictionary mode the design is
        /// looked up by tab caption and its presenter is used as the control. Otherwise the active
        /// control is wrapped in a new HarnessDesign whose Id is the control's name. Nearly every
        /// handler calls this first.
        /// </summary>
        private void setCurrDocument()
        {
            if (this._designDic != null)
            {
                // Relies on each tab caption being a key of _designDic, which sequenceShow
                // guarantees by using the key as the caption.
                m_design = _designDic[tabbedView1.ActiveDocument.Caption];
                m_cadControl = m_design.Presentor as CadControl;
            }
            else
            {
                m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
                m_design = new HarnessDesign(m_cadControl as ICadPresentor);
                m_design.Id = m_cadControl.Name;
            }
        }

        /// <summary>
        /// Exports the active tab as a DWG named after its caption. The success message appears
        /// only when the exporter reports a non-empty path.
        /// </summary>
        private void dXFFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCurrDocument();
            ExportToCadFile cadFile = new ExportToCadFile(m_design, tabbedView1.ActiveDocument.Caption + ".DWG");
            if (!string.IsNullOrEmpty(cadFile.m_path))
                DevExpress.XtraEditors.XtraMessageBox.Show("DWG 저장 완료");
        }

        /// <summary>
        /// Asks for a folder and writes one DWG per tab into it, each named after its cadControls
        /// key. Cancelling the folder dialog returns before anything is written.
        /// </summary>
        private void allDesignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new CommonOpenFileDialog { IsFolderPicker = true };
            dialog.Title = "Select Folder";
            // Display the file dialog.
            CommonFileDialogResult result = dialog.ShowDialog();
            if (result != CommonFileDialogResult.Ok)
                return;
            string path = dialog.FileName;
            
            foreach (var keyname in this.cadControls)
            {
                // Each export uses a fresh HarnessDesign around the tab's control, so in
                // dictionary mode the stored design object is not the one passed to the exporter.
                HarnessDesign design = new HarnessDesign(keyname.Value as ICadPresentor);
                if (design == null)
                    continue;

                ExportToCadFile cadFile = new ExportToCadFile(design, path, keyname.Key + ".DWG", "");
            }
            // This message is shown after the loop whatever the individual exporters did.
            DevExpress.XtraEditors.XtraMessageBox.Show("DWG 저장 완료");
        }

        /// <summary>
        /// Exports the active tab as a PDF named after its caption, passing the control rather than
        /// the design.
        /// </summary>
        private void currentDesignPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();

            ExportToPdfFile pdfToolFile = new ExportToPdfFile(m_cadControl, tabbedView1.ActiveDocument.Caption + ".PDF");
            if (!string.IsNullOrEmpty(pdfToolFile.m_path))
                DevExpress.XtraEditors.XtraMessageBox.Show("PDF 저장 완료");
        }

        /// <summary>
        /// Asks for a folder and writes one PDF per tab, named after its cadControls key, while a
        /// wait form is shown.
        /// </summary>
        private void allDesignPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new CommonOpenFileDialog { IsFolderPicker = true };
            dialog.Title = "Select Folder";
            // Display the file dialog.
            CommonFileDialogResult result = dialog.ShowDialog();
            if (result != CommonFileDialogResult.Ok)
                return;
            String path = dialog.FileName;

            // Any splash form already open is closed first, so that only one wait form is shown at
            // a time.
            var splash = SplashScreenManager.Default;
            if (splash != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("PDF file export");

            foreach (var keyname in this.cadControls)
            {
                HarnessDesign design = new HarnessDesign(keyname.Value as ICadPresentor);
                if (design == null)
                    continue;

				ExportToPdfFile pdfToolFile = new ExportToPdfFile(design, path, keyname.Key + ".PDF", "");
            }

            SplashScreenManager.CloseForm();
            DevExpress.XtraEditors.XtraMessageBox.Show("PDF 저장 완료");
        }

        /// <summary>
        /// Activates the tab before the active one, found by matching captions. The first tab with
        /// a matching caption decides the position. On the first tab nothing happens.
        /// </summary>
        private void goto_PrevTabPage()
        {
			DevExpress.XtraBars.Docking2010.Views.BaseDocument BeforePage = null;

            string curPage = tabbedView1.ActiveDocument.Caption;

            for (int i = 0; i < tabbedView1.Documents.Count; i++)
            {
                if ( tabbedView1.Documents[i].Caption.Equals(curPage))
                {
                    if (i.Equals(0))
                        return;

                    BeforePage = tabbedView1.Documents[i - 1];
                    break;
                }
            }

            tabbedView1.ActivateDocument(BeforePage.Control);
        }

        /// <summary>
        /// Activates the tab after the active one, found by caption like goto_PrevTabPage. On the
        /// last tab nothing happens.
        /// </summary>
        private void goto_NextTabPage()
        {
			DevExpress.XtraBars.Docking2010.Views.BaseDocument NextPage = null;

            string curPage = tabbedView1.ActiveDocument.Caption;

            for (int i = 0; i < tabbedView1.Documents.Count; i++)
            {
                if (tabbedView1.Documents[i].Caption.Equals(curPage))
                {
                    // Count equal to i + 1 means the match is the last tab, so there is no next
                    // tab to go to.
                    if(tabbedView1.Documents.Count.Equals(i + 1))
                        return;

                    NextPage = tabbedView1.Documents[i + 1];
                    break;
                }
            }

            tabbedView1.ActivateDocument(NextPage.Control);
        }

        /// <summary>
        /// Opens the page-setup dialog on the shared m_pageSetting. The first call creates it in
        /// landscape. Later calls reuse whatever the user chose before.
        /// </summary>
        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
            m_design = new HarnessDesign(m_cadControl as ICadPresentor);
            m_design.Id = m_cadControl.Name;

            PageSetupDialog dialog = new PageSetupDialog();
            if (m_pageSetting == null)
            {
                m_pageSetting = new PageSettings();
                m_pageSetting.Landscape = true;
            }
            dialog.PageSettings = m_pageSetting;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Opens the print form for the active tab's control only, and does nothing if the active
        /// document is not a CadControl.
        /// </summary>
        private void drawingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_cadControl = tabbedView1.ActiveDocument.Control as CadControl;
            if (m_cadControl == null)
                return;

            PrintCmdMgr.OpenFormShow(m_cadControl);

        }

        /// <summary>
        /// Opens the print form for every tab whose control has a figure container.
        /// </summary>
        private void allDraingStripMenuItem_Click(object sender, EventArgs e)
        {
            List<CadControl> cads = this.cadControls.Where(cad => cad.Value.FigureContainer != null).Select(cad => cad.Value).ToList();
            PrintCmdMgr.OpenFormShow(cads);
        }
        /// <summary>
        /// Loads the revision for the original design id into m_rev. It runs in the second
        /// constructor even when that id is null.
        /// </summary>
        private void BRATAVIK_Sett()
        {
            m_rev = HarnessProjectHelper.GetRevisionByDesignId(this.orgDsnID);

        }

        /// <summary>
        /// Builds a white text figure with its box set from the design's view handler. Text height
        /// is GridStepX times fSize: with the grid step of 12.5 set during construction, fSize 0.4
        /// gives 5 units, the same as the table row height used below.
        /// </summary>
        private TextFigure CreateTextFigure(PointD inPt, string text, double fSize, string font, double ratio)
        {
            // Depends on m_design being set, so callers must run setCurrDocument before using
            // this.
            double gizmoSize = m_design.SheetInformation.GridStepX * fSize;
            TextFigure tFig = new TextFigure(text, font, inPt, gizmoSize)
            {
                FontWidthRatio = (float) ratio,
                FillColor = System.Drawing.Color.White
            };
            // Bounds come from the view handler, so the later centring moves can rely on an
            // accurate FitBox.
            Rectangle2D rectD = FigureItemUtil.GetTextBoundBox(tFig,
                                                                          this.m_design.Presentor.View.ViewHandler);
            tFig.SetBoundBoxes(rectD);
            return tFig;
        }

        /// <summary>
        /// Step one of the return pack. It converts the active drawing in place: option and key
        /// annotations are deleted, connectors and joints get wire tables, nodes and clips get
        /// number labels, and the template is replaced by a border grid and a wire bill of
        /// materials. The flag makes a second click only show a message.
        /// </summary>
        private void dcMenuItem_Click(object sender, EventArgs e)
        {
            if (dcConversion)
                DevExpress.XtraEditors.XtraMessageBox.Show("이미 변환된 도면입니다. \n다음 단계를 진행하세요.");
            else
            {
                // Set before any work, so a click during or after the conversion sees it as
                // already done.
                dcConversion = true;

                var splash = SplashScreenManager.Default;
                if (splash != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Drawing conversion");
                // The conversion works on the active tab, resolved here after the wait form is
                // shown.
                this.setCurrDocument();
                _ConnModels = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();
                // Created before layoutConversion, which reads node numbers from it, and kept for
                // the export step.
                disCmd = new DSI_Export(m_design, this.orgDsnID, m_UserID, this._casheDB, this._ConnModels);


                //주석 삭제 콜렉션 생성
                var annoDeletion = this.annoDeletion();
                //커넥터 변환 콜렉션 생성
                var connDeletion = this.connConversion(_ConnModels);
                //조인트 변환 콜렉션 생성
                var jntModels = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
                // The three collection methods already add their replacement figures to the
                // control while they build the deletions. Only the deletion of the old figures
                // waits for Execute.
                var jntDeletion = this.jntConversion(jntModels);

                CollectedCompositeAction collect = new CollectedCompositeAction(m_design);
                collect.AddCompositeActions(annoDeletion.Values);
                collect.AddCompositeActions(connDeletion.Values);
                collect.AddCompositeActions(jntDeletion.Values);
                // Annotation, connector and joint deletions run as one collected composite action
                // on the design.
                collect.Execute();

                cadControl.View.RenderAll(true);

                //클립 및 템플릿 제거
                collect = new CollectedCompositeAction(m_design);
                // The second phase runs after the first has executed. Clip and template deletions
                // are collected into a new composite action.
                var clipDeletion = this.layoutConversion();
                var tempDeletion = this.templateConversion();
                collect.AddCompositeActions(clipDeletion.Values);
                collect.AddCompositeActions(tempDeletion.Values);
                collect.Execute();
                cadControl.View.RenderAll(true);

                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("도면 변환 완료");
            }

        }

        /// <summary>
        /// Step two of the return pack. It needs the DSI_Export from the conversion, writes the DSI
        /// data into the chosen folder, then writes a PDF of the current design named from the
        /// exporter's fileName into the same folder.
        /// </summary>
        private void pDFDSIExport_Click(object sender, EventArgs e)
        {
            this.setCurrDocument();
            if (disCmd == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("도면 변환을 먼저 진행하세요.");
                return;
            }


            var dialog = new CommonOpenFileDialog { IsFolderPicker = true };
            dialog.Title = "Select Folder";
            // Display the file dialog.
            CommonFileDialogResult result = dialog.ShowDialog();
            if (result != CommonFileDialogResult.Ok)
                return;

            // The DSI export runs before the wait form appears.
            disCmd.Export(dialog.FileName);

            var splash = SplashScreenManager.Default;
            if (splash != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("PDF file export");

            ExportToPdfFile pdfToolFile = new ExportToPdfFile(m_design, dialog.FileName, disCmd.fileName + ".PDF", "");

            SplashScreenManager.CloseForm();
            if (!String.IsNullOrEmpty(pdfToolFile.m_path))
                DevExpress.XtraEditors.XtraMessageBox.Show("PDF & DSI return pack 생성 완료");
        }

        #region Convert to DC Figure
        /// <summary>
        /// Collects a deletion for every annotation-layer figure whose unique name is exactly
        /// "ptnOption" or contains "R-Key". Names are dictionary keys, so two matching figures with
        /// the same name make Add throw.
        /// </summary>
        private Dictionary<string, AnnotationDeletion> annoDeletion()
        {
            var allDeletion = new Dictionary<string, AnnotationDeletion>();
            var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            //remove Option & R-Knot Number
            foreach (var fig in annoLayer.Figures)
            {
                if (fig.UniqueName == "ptnOption" || fig.UniqueName.Contains("R-Key"))
                {
                    allDeletion.Add(fig.UniqueName, new AnnotationDeletion(m_design, fig));
                }
            }
            return allDeletion;
        }
        /// <summary>
        /// For each connector assignment whose reference figure is on the Others layer, it builds a
        /// compact connector picture and a wire table. The picture holds the copied reference
        /// figure, the left and right cavity labels moved beside it, and the connector name above
        /// it. The table is placed to the picture's right. Each original reference figure is queued
        /// for deletion under the connector Id.
        /// </summary>
        private Dictionary<string, ConnectorDeletion> connConversion(IList<ConnectorAssignment> connModels)
        {
            var allDeletion = new Dictionary<string, ConnectorDeletion>();
            var othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            int boxHeight = 50;
            foreach (var connModel in connModels)
            {
                //cavity map
                var cavityList = FindHelper.GetCavityModelMapByConnectorModel(m_design, connModel);
                var leftCavity = getLeftCavity(cavityList);
                var rightCavity = getRightCavity(cavityList, leftCavity);

                //Declaration box fig
                var refnoFigure = othersLayer.FindFigure(connModel.Id);
                if (refnoFigure == null)
                    continue;
                // Figures taller than 50 are shrunk to height 50, and smaller ones keep scale 1.
                // Example: height 100 gives sizeRate 0.5 and dnSizeRate 2. Cavity labels and the
                // name are enlarged by 2 first, then the whole picture is scaled by 0.5 about the
                // reference centre.
                double sizeRate = (refnoFigure.FitBox.Height < boxHeight) ? 1 : boxHeight / refnoFigure.FitBox.Height;

                //Move Figure
                var dnFigure = new CompoundFigure();
                dnFigure.Figures = new List<IFigure>();
                dnFigure.Figures.Add(refnoFigure.Copy());
                double dnSizeRate = 1 / sizeRate;

                //Left Cavity / Right Cavity / Connector Name Size adjust
                foreach (var single in leftCavity)
                {
                    // Moves each left cavity label so its right edge sits 4 times dnSizeRate left
                    // of the reference figure's left edge. Move changes the label stored in
                    // leftCavity itself, and the scaled copy is what joins the picture.
                    var move = new Vector2D((refnoFigure.FitBox.Left - (single.Value.FitBox.Right + (4 * dnSizeRate))), 0);
                    single.Value.Move(move);

                    var cavitySize = single.Value.ScaleAt(dnSizeRate, new PointD(single.Value.FitBox.CenterX, single.Value.FitBox.CenterY));
                    dnFigure.Figures.Add(cavitySize);
                }
                foreach (var single in rightCavity)
                {
                    // Right cavity labels are placed the same way, so their left edge sits 4 times
                    // dnSizeRate right of the reference figure's right edge.
                    var move = new Vector2D((refnoFigure.FitBox.Right - (single.Value.FitBox.Left - (4 * dnSizeRate))), 0);
                    single.Value.Move(move);

                    var cavitySize = single.Value.ScaleAt(dnSizeRate, new PointD(single.Value.FitBox.CenterX, single.Value.FitBox.CenterY));
                    dnFigure.Figures.Add(cavitySize);
                }


                var refText = CreateTextFigure(new PointD(0, 0), connModel.Name, 0.7 * dnSizeRate, "Arial", 0.65);
                // The name text is centred on the reference figure in X, and its bottom edge ends
                // 1 unit above the reference top value.
                var sptv = new Vector2D(refnoFigure.FitBox.CenterX - refText.FitBox.CenterX, refnoFigure.FitBox.Top - (refText.FitBox.Bottom - 1));
                refText.Move(sptv);
                m_design.Presentor.View.AddVisibleFigure(refText, (int)HarnessLayerType.Others);
                dnFigure.Figures.Add(refText);

                dnFigure.SetBoundBoxes();
                // Scaling the whole picture about the reference centre keeps that centre fixed
                // while bringing the picture back to the reduced size.
                var connFigure = dnFigure.ScaleAt(sizeRate, new PointD(refnoFigure.FitBox.CenterX, refnoFigure.FitBox.CenterY));

                m_cadControl.FigureContainer.AddFigure(connFigure);
                allDeletion.Add(connModel.Id, new ConnectorDeletion(m_design, refnoFigure, null));




                //wire infomation table

                var cavityWirelist = getCirMapbyCavity(cavityList);

                //Box table creation
                var tableFigures = new List<IFigure>();
                // Table layout: 5-unit rows growing toward negative Y. The caption sits in the
                // band from 0 to 5 above a top line at y 0, the header row fills 0 to −5, and the
                // data rows follow at −5, −10 and so on.
                double lineHeight = 5;
                double Ypos = 0; //height

                var cavityTxt = CreateTextFigure(new PointD(0, 0), connModel.Name, 0.4, "Arial", 0.65); //refnumber
                cavityTxt.SetBoundBoxes();
                tableFigures.Add(moveCenter(cavityTxt, GeometryUtil.GetCenterPoint(0, 0, 83.25, lineHeight)));
                var topLine = new SegmentFigure(new PointD(0, 0), new PointD(83.25, 0));
                tableFigures.Add(topLine);

                var headTitle = new WireTreeItem() { WireName = "Wire ID", Color = "Colour", Material = "Option", CSA = "Size", PairId ="Finish"};
                tableFigures.AddRange(con_CircuitRowFigures("Cavity", headTitle, 0, lineHeight));

                Ypos -= lineHeight;

                // Cavities are ordered by name as strings, so names "1", "2", "10" come out as 1,
                // 10, 2. Within a cavity, wires keep the order the circuit map gave them.
                foreach (var single in cavityWirelist.OrderBy(i => i.Key))
                {
                    foreach (var cirData in single.Value)
                    {
                        tableFigures.AddRange(con_CircuitRowFigures(single.Key, cirData, Ypos, lineHeight));
                        Ypos -= lineHeight;
                    }
                }

                var dn2Figure = new CompoundFigure(tableFigures);
                dn2Figure.SetBoundBoxes();
                // Places the table so its left edge touches the connector picture's right edge and
                // the two tops line up.
                var secBoxMv = new Vector2D(connFigure.FitBox.Right - dn2Figure.FitBox.Left, connFigure.FitBox.Top - dn2Figure.FitBox.Top);
                dn2Figure.Move(secBoxMv);
                m_cadControl.FigureContainer.AddFigure(dn2Figure);
            }

            return allDeletion;
        }
        /// <summary>
        /// Builds a wire table for each strip-split joint whose figure is on the Others layer,
        /// centres it on the joint figure, and queues the joint figure for deletion under the joint
        /// Id. Joints with no figure are skipped with no table.
        /// </summary>
        private Dictionary<string, ConnectorDeletion> jntConversion(IList<StripSplitJointAssignment> jntModels)
        {
            var allDeletion = new Dictionary<string, ConnectorDeletion>();
            var othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            foreach (var jntModel in jntModels)
            {

                //Declaration box fig
                var jntFigure = othersLayer.FindFigure(jntModel.Id);
                if (jntFigure == null)
                    continue;

                //table creation
                var virtCirMap = getCirMapbyCavity(jntModel);

                //Box table creation
                var tableFigures = new List<IFigure>();
                double lineHeight = 5;
                double Ypos = 0; //height

                var cavityTxt = CreateTextFigure(new PointD(0, 0), jntModel.Name, 0.4, "Arial", 0.65); //refnumber
                cavityTxt.SetBoundBoxes();
                tableFigures.Add(moveCenter(cavityTxt, GeometryUtil.GetCenterPoint(0, 0, 70, lineHeight)));
                var topLine = new SegmentFigure(new PointD(0, 0), new PointD(70, 0));
                tableFigures.Add(topLine);

                // The joint table has five columns, 70 wide, with a separate header set from the
                // connector table's six columns.
                var headTitle = new WireTreeItem() { WireName = "Name", Color = "Color", CSA = "CSA", Material ="Option" };
                tableFigures.AddRange(jnt_CircuitRowFigures("Cav.", headTitle, 0, lineHeight));

                Ypos -= lineHeight;

                // Rows follow the map's insertion order: the main circuit "M" if present, then
                // "L", then "R". There is no sorting as in the connector table.
                foreach (var single in virtCirMap)
                {
                    foreach (var cirData in single.Value)
                    {
                        tableFigures.AddRange(jnt_CircuitRowFigures(single.Key, cirData, Ypos, lineHeight));
                        Ypos -= lineHeight;
                    }
                }

                var dn2Figure = new CompoundFigure(tableFigures);
                dn2Figure.SetBoundBoxes();
                // The table is centred on the joint figure, so it covers the spot where that
                // figure is later deleted.
                var secBoxMv = new Vector2D(jntFigure.FitBox.CenterX - dn2Figure.FitBox.CenterX, jntFigure.FitBox.CenterY - dn2Figure.FitBox.CenterY);
                dn2Figure.Move(secBoxMv);
                m_cadControl.FigureContainer.AddFigure(dn2Figure);

                allDeletion.Add(jntModel.Id, new ConnectorDeletion(m_design, jntFigure, null));
            }

            return allDeletion;
        }
        /// <summary>
        /// Adds node-number labels and clip labels, and returns the clip figures to be deleted.
        /// Node labels come only for nodes that disCmd.nodeNameMap knows and that have a figure on
        /// the Node layer. Each clip gets a compound of its copied figure, a manufacturer line and
        /// its clip code.
        /// </summary>
        private Dictionary<string, ClipDeletion> layoutConversion()
        {
            //Split ground에 따라 merge 되어 표기 됨.

            //node number declare
            var othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            var allNodes = m_design.Document.Topologies.GetItems<Node>();

            foreach (var node in allNodes)
            {
                // Needs disCmd, so it only works after DSI_Export has been created in
                // dcMenuItem_Click.
                if (!disCmd.nodeNameMap.ContainsKey(node.Id))
                    continue;

                var nodefig = nodeLayer.FindFigure(node.Id);
                if (nodefig == null)
                    continue;
                var mvfigs = new List<IFigure>();
                var nodeNumber = disCmd.nodeNameMap[node.Id];
                var NLabelTxt = CreateTextFigure(new PointD(0, 0), nodeNumber, 0.3, "Arial", 0.65);
                NLabelTxt.SetBoundBoxes();
                // Centres the label on the node in X and moves it so the label's top edge equals
                // the node's bottom value minus 1.
                var NMoveLabel = new Vector2D(nodefig.FitBox.CenterX - NLabelTxt.FitBox.CenterX, nodefig.FitBox.Bottom - (NLabelTxt.FitBox.Top + 1));
                NLabelTxt.Move(NMoveLabel);
                mvfigs.Add(NLabelTxt);

                var nodefigc = new CompoundFigure(mvfigs);
                nodefigc.SetBoundBoxes();
                m_cadControl.FigureContainer.AddFigure(nodefigc);

            }


            var allDeletion = new Dictionary<string, ClipDeletion>();
            var allClips = m_design.Document.PartAssignments.GetItems<ClipAssignment>();
            foreach (var clip in allClips)
            {
                //clip number declare
                var clipfig = othersLayer.FindFigure(clip.Id);
                if (clipfig == null)
                    continue;

                var mvfigs = new CompoundFigure();
                mvfigs.Figures = new List<IFigure>();
                mvfigs.Figures.Add(clipfig.Copy());

                // The manufacturer line is the library part's manufacturer and manufacturer number
                // joined by one space, found through the clip's internal part number.
                var partBase = PartLibHelper.GetLibraryPartbyInternalNumber(clip.PartNumber);
                var manuNumber = partBase.Manufacturer + " " + partBase.ManufacturerNumber;
                var manuTxt = CreateTextFigure(new PointD(0, 0), manuNumber, 0.5, "RomanS", 0.65);
                // Manufacturer text is centred over the clip with its bottom 1 unit above the
                // clip's top value. The clip code text is then stacked the same way over the
                // manufacturer text.
                var middle = new Vector2D(clipfig.FitBox.CenterX - manuTxt.FitBox.CenterX, clipfig.FitBox.Top - (manuTxt.FitBox.Bottom - 1));
                manuTxt.Move(middle);
                m_design.Presentor.View.AddVisibleFigure(manuTxt, 3);
                mvfigs.Figures.Add(manuTxt);

                var nodeNumber = clip.ClipCode;
                var partTxt = CreateTextFigure(new PointD(0, 0), nodeNumber, 0.7, "Arial", 0.65);
                var cItemMove = new Vector2D(manuTxt.FitBox.CenterX - partTxt.FitBox.CenterX, manuTxt.FitBox.Top - (partTxt.FitBox.Bottom - 1));
                partTxt.Move(cItemMove);
                m_design.Presentor.View.AddVisibleFigure(partTxt, 3);
                mvfigs.Figures.Add(partTxt);

                mvfigs.SetBoundBoxes();
                m_cadControl.FigureContainer.AddFigure(mvfigs);

                allDeletion.Add(clip.Id, new ClipDeletion(m_design, clipfig));
            }

            return allDeletion;
        }
        /// <summary>
        /// Queues the template, approval table and stamp figures for deletion where they exist,
        /// draws a plain border with zone labels in their place, and adds a bill-of-material table
        /// of the revision's wires above the border. The border corners come from the template's
        /// FitBox, so the drawing is framed around where the template was.
        /// </summary>
        private Dictionary<string, TemplateDeletion> templateConversion()
        {

            var allDeletion = new Dictionary<string, TemplateDeletion>();
            PointD templateLP = new PointD();
            PointD templateRP = new PointD();

            var tempfig = m_design.Presentor.FigureContainer.FindFigure("TemplateFigure");
            if (tempfig != null)
            {
                // LP is the (Left, Bottom) corner and RP the (Right, Top) corner. The four
                // segments below join them into a closed rectangle.
                templateLP = new PointD(tempfig.FitBox.Left, tempfig.FitBox.Bottom);
                templateRP = new PointD(tempfig.FitBox.Right, tempfig.FitBox.Top);
                allDeletion.Add(tempfig.UniqueName, new TemplateDeletion(m_design, tempfig));
            }

            var tbloption = m_design.Presentor.FigureContainer.FindFigure("_ApprovalTable");
            if (tbloption != null)
                allDeletion.Add(tbloption.UniqueName, new TemplateDeletion(m_design, tbloption));

            var stampFigure = m_design.Presentor.FigureContainer.FindFigure("StampFigure");
            if (stampFigure != null)
                allDeletion.Add(stampFigure.UniqueName, new TemplateDeletion(m_design, stampFigure));


            var segments = new List<IFigure>();
            var tVSegment = new SegmentFigure(new PointD(templateLP.X, templateLP.Y), new PointD(templateLP.X, templateRP.Y));
            segments.Add(tVSegment);
            var bVSegment = new SegmentFigure(new PointD(templateLP.X, templateRP.Y), new PointD(templateRP.X, templateRP.Y));
            segments.Add(bVSegment);
            var lHSegment = new SegmentFigure(new PointD(templateRP.X, templateRP.Y), new PointD(templateRP.X, templateLP.Y));
            segments.Add(lHSegment);
            var rHSegment = new SegmentFigure(new PointD(templateRP.X, templateLP.Y), new PointD(templateLP.X, templateLP.Y));
            segments.Add(rHSegment);

            // The segment list is passed in and appended to, so templateSub holds the four edges
            // plus the zone labels and ticks.
            var templateSub = templateDivision(templateLP, templateRP, segments);
            var templateComp = new CompoundFigure(templateSub);
            templateComp.SetBoundBoxes();

            m_cadControl.FigureContainer.AddFigure(templateComp);


            //Bom Add template
            var mergeSize = new List<WireList>();
            var revList = new List<IFigure>();

            // Each revision wire is wrapped in a new WireList before layout, so the table never
            // works on the revision's own entries.
            foreach (var rev in m_rev.WireList)
            {
                var revItem = new WireList(rev);
                mergeSize.Add(revItem);
            }

            var BOMTitle = new WireList()
            {
                WireName = "Wire",
                PairId = "Multicore",
                Color = "Color",
                Material = "Type",
                FerriteCore = "Length",
                OptionExpression = "Optiojn",
                FromConnectorId = "From",
                FromPinId = "Cavity1",
                FromJointId = "Loc1",
                ToConnectorId = "To",
                ToPinId = "Cavity2",
                ToJointId = "Loc2"
            };

            double lineHeight = 5;
            // Rows start at the border's RP.Y and grow by one row height each. When revCount
            // reaches 100, the column gets its header row and top line, X moves 282.5 to the
            // right, and Y returns to RP.Y.
            double Ypos = templateRP.Y;
            double Xpos = templateLP.X;
            int revCount = 0;


            foreach (var set in mergeSize)
            {
                revList.AddRange(BRATAVIK_CircuitRowFigures(set, Xpos, Ypos, lineHeight));
                Ypos += lineHeight;
                if (revCount.Equals(100))
                {
                    revList.AddRange(BRATAVIK_CircuitRowFigures(BOMTitle, Xpos, Ypos, lineHeight));
                    revList.Add(new SegmentFigure(
                    new PointD(Xpos + 0, Ypos + lineHeight),
                    new PointD(Xpos + 282, Ypos + lineHeight)));
                    revCount = 0;
                    Xpos += 282.5;
                    Ypos = templateRP.Y;
                }
                revCount++;
            }

            // The last column gets its header row and top line after the loop. Header rows always
            // sit after a column's data rows, at the highest Y of that column.
            revList.AddRange(BRATAVIK_CircuitRowFigures(BOMTitle, Xpos, Ypos, lineHeight));
            revList.Add(new SegmentFigure(
            new PointD(Xpos + 0, Ypos + lineHeight),
            new PointD(Xpos + 282, Ypos + lineHeight)));

            var revFigure = new CompoundFigure(revList);
            revFigure.SetBoundBoxes();
            // Moves the whole table so its left edge lines up with the border's left X and its
            // bottom sits 10 units beyond RP.Y.
            var revMovetemp = new Vector2D(templateLP.X - revFigure.FitBox.Left, (templateRP.Y + 10) - revFigure.FitBox.Bottom);

            revFigure.Move(revMovetemp);
            m_cadControl.FigureContainer.AddFigure(revFigure);

            return allDeletion;
        }

        /// <summary>
        /// Turns a revision wire found by name into a table row: name, colour, option expression,
        /// and cross-section area formatted with two decimals, e.g. 0.5 becomes "0.50". The first
        /// wire with that exact name is used.
        /// </summary>
        private WireTreeItem getCItem(string wireName)
        {
            var circuit = m_rev.WireList.FirstOrDefault(w => w.WireName.Equals(wireName));
            var cir = new WireTreeItem() { WireName = circuit.WireName, Color = circuit.Color, CSA = String.Format("{0:0.00}", circuit.CrossSectionAreaVal), Material = circuit.OptionExpression };
            return cir;
        }
        /// <summary>
        /// Rows for a joint table keyed by side: "M" holds the single main circuit when one is set,
        /// and "L" and "R" hold the left and right circuit lists. "L" and "R" are always present,
        /// even when empty.
        /// </summary>
        private Dictionary<string, List<WireTreeItem>> getCirMapbyCavity(StripSplitJointAssignment jnt)
        {
            var cirList = new Dictionary<string, List<WireTreeItem>>();

            if (!String.IsNullOrEmpty(jnt.MainCircuit))
            {

                var mList = new List<WireTreeItem>();
                var cirM = getCItem(jnt.MainCircuit);
                mList.Add(cirM);
                cirList.Add("M", mList);
            }

            var lList = new List<WireTreeItem>();
            foreach (var circuit in jnt.LeftJointInfo.CircuitNames)
            {
                var cir = getCItem(circuit);
                lList.Add(cir);
            }
            cirList.Add("L", lList);

            var rList = new List<WireTreeItem>();
            foreach (var circuit in jnt.RightJointInfo.CircuitNames)
            {
                var cir = getCItem(circuit);
                rList.Add(cir);
            }
            cirList.Add("R", rList);

            return cirList;
        }
        /// <summary>
        /// Rows for a connector table keyed by cavity name. Each cavity's circuits are matched to
        /// revision wires by name, and the plating code becomes a word: G Gold, V Silver, B Bronze,
        /// any other value Tin. That word goes into PairId, which the connector table shows under
        /// its Finish header.
        /// </summary>
        private Dictionary<string, List<WireTreeItem>> getCirMapbyCavity(Dictionary<string, CavityAssignment> cvtModelMap)
        {
            var allModel = new Dictionary<string, List<WireTreeItem>>();

            foreach (var cvt in cvtModelMap)
            {
                var cirDataLi = new List<WireTreeItem>();

                var circuitMap = FindHelper.GetCircuitModelMapByCavityModel(m_design, cvt.Value);
                foreach (CircuitReference cir in circuitMap.Values)
                {

                    var foundCircuit = m_rev.WireList.FirstOrDefault(w => w.WireName.Equals(cir.CircuitName));
                    var cirMｐ = cir.PlateMaterial == "G" ? "Gold" : cir.PlateMaterial == "V" ? "Silver" : cir.PlateMaterial == "B" ? "Bronze" : "Tin";
                    var cirData = new WireTreeItem() { WireName = foundCircuit.WireName, Color = foundCircuit.Color, Material = foundCircuit.OptionExpression, CSA = String.Format("{0:0.00}", foundCircuit.CrossSectionAreaVal), PairId = cirMｐ };

                    cirDataLi.Add(cirData);
                }
                // Keyed by cavity Name, so two cavities with the same name make Add throw.
                allModel.Add(cvt.Value.Name, cirDataLi);
            }

            return allModel;
        }

        /// <summary>
        /// One row of the connector table between y and y − lh, 83.25 wide. It draws the bottom
        /// line, vertical lines at 0, 10, 25, 37, 60, 70 and 83.25, and one centred text per cell:
        /// cavity, wire, colour, option, size and finish.
        /// </summary>
        private List<IFigure> con_CircuitRowFigures(string cavityNo, WireTreeItem wire, double y, double lh)
        {
            var figures = new List<IFigure>();

            //Row Create
            figures.Add(new SegmentFigure(
                new PointD(0, y - lh), new PointD(83.25, y - lh)));

            //Colume Create
            figures.Add(new SegmentFigure(
                new PointD(0, y), new PointD(0, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(10, y), new PointD(10, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(25, y), new PointD(25, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(37, y), new PointD(37, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(60, y), new PointD(60, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(70, y), new PointD(70, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(83.25, y), new PointD(83.25, y - lh)));

            //Create Text
            var cNum = CreateTextFigure(new PointD(0, y - lh), cavityNo, 0.4, "RomanS", 0.45);
            // Each cell's text is moved so its centre matches the point GetCenterPoint returns for
            // that cell's corner coordinates.
            figures.Add(moveCenter(cNum, GeometryUtil.GetCenterPoint(0, y, 10, y - lh)));

            var wireName = CreateTextFigure(new PointD(10, y - lh), wire.WireName, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(wireName, GeometryUtil.GetCenterPoint(10, y, 25, y - lh)));

            var color = CreateTextFigure(new PointD(25, y - lh), wire.Color, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(color, GeometryUtil.GetCenterPoint(25, y, 37, y - lh)));

            var mat = CreateTextFigure(new PointD(37, y - lh), wire.Material, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(mat, GeometryUtil.GetCenterPoint(37, y, 60, y - lh)));

            var csa = CreateTextFigure(new PointD(60, y - lh), wire.CSA, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(csa, GeometryUtil.GetCenterPoint(60, y, 70, y - lh)));

            var plate = CreateTextFigure(new PointD(70, y - lh), wire.PairId, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(plate, GeometryUtil.GetCenterPoint(70, y, 83.25, y - lh)));


            return figures;
        }

        /// <summary>
        /// One row of the joint table between y and y − lh, 70 wide, with verticals at 0, 10, 25,
        /// 37, 47 and 70 and centred texts for cavity, name, colour, CSA and option.
        /// </summary>
        private List<IFigure> jnt_CircuitRowFigures(string cavityNo, WireTreeItem wire, double y, double lh)
        {

            var figures = new List<IFigure>();

            //Row Create
            figures.Add(new SegmentFigure(
                new PointD(0, y - lh), new PointD(70, y - lh)));

            //Colume Create
            figures.Add(new SegmentFigure(
                new PointD(0, y), new PointD(0, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(10, y), new PointD(10, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(25, y), new PointD(25, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(37, y), new PointD(37, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(47, y), new PointD(47, y - lh)));
            figures.Add(new SegmentFigure(
                new PointD(70, y), new PointD(70, y - lh)));


            //Create Text
            var cNum = CreateTextFigure(new PointD(0, y - lh), cavityNo, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(cNum, GeometryUtil.GetCenterPoint(0, y, 10, y - lh)));

            var wireName = CreateTextFigure(new PointD(10, y - lh), wire.WireName, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(wireName, GeometryUtil.GetCenterPoint(10, y, 25, y - lh)));

            var color = CreateTextFigure(new PointD(25, y - lh), wire.Color, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(color, GeometryUtil.GetCenterPoint(25, y, 37, y - lh)));

            var csa = CreateTextFigure(new PointD(37, y - lh), wire.CSA, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(csa, GeometryUtil.GetCenterPoint(37, y, 47, y - lh)));

            var plate = CreateTextFigure(new PointD(47, y - lh), wire.Material, 0.4, "RomanS", 0.45);
            figures.Add(moveCenter(plate, GeometryUtil.GetCenterPoint(47, y, 70, y - lh)));


            return figures;
        }

        /// <summary>
        /// One bill-of-material row between y and y + lh, 282 wide with twelve columns. Unlike the
        /// connector and joint tables, each text is placed at its cell's lower-left corner instead
        /// of being centred, at height 0.4 grid steps.
        /// </summary>
        private List<IFigure> BRATAVIK_CircuitRowFigures(WireList wire, double x, double y, double lh)
        {
            // With the grid step of 12.5, 0.4 gives text 5 units high, the same as the 5-unit row
            // height used by templateConversion.
            double subHeight = 0.4;

            var figures = new List<IFigure>();

            //Row Create
            figures.Add(new SegmentFigure(
                new PointD(x + 0, y), new PointD(x + 282, y)));

            //Colume Create
            figures.Add(new SegmentFigure(
                new PointD(x + 0, y), new PointD(x + 0, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 27, y), new PointD(x + 27, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 61, y), new PointD(x + 61, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 75, y), new PointD(x + 75, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 105, y), new PointD(x + 105, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 127, y), new PointD(x + 127, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 144, y), new PointD(x + 144, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 175, y), new PointD(x + 175, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 198, y), new PointD(x + 198, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 214, y), new PointD(x + 214, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 243, y), new PointD(x + 243, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 265, y), new PointD(x + 265, y + lh)));
            figures.Add(new SegmentFigure(
                new PointD(x + 282, y), new PointD(x + 282, y + lh)));

            figures.Add(
                CreateTextFigure(
                    new PointD(x + 0, y), wire.WireName, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                    new PointD(x + 27, y), wire.PairId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 61, y), wire.Color, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                    new PointD(x + 75, y), wire.Material, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 105, y), wire.FerriteCore, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 127, y), wire.OptionExpression, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                    new PointD(x + 144, y), wire.FromConnectorId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 175, y), wire.FromPinId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 198, y), wire.FromJointId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                    new PointD(x + 214, y), wire.ToConnectorId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 243, y), wire.ToPinId, subHeight, "RomanS", 0.45));
            figures.Add(
                CreateTextFigure(
                new PointD(x + 265, y), wire.ToJointId, subHeight, "RomanS", 0.45));


            return figures;
        }

        /// <summary>
        /// Adds zone marks along the border every 100 units, alternating a label and a pair of
        /// 2.5-unit ticks. Along Y the labels are letters, both outside the left edge and outside
        /// the right edge. Along X they are numbers starting at 1, below and above. The list passed
        /// in is appended to and returned.
        /// </summary>
        private List<IFigure> templateDivision(PointD p1, PointD p2, List<IFigure> tempFigs)
        {
            List<IFigure> templateSub = tempFigs;
            double endh = p2.Y;
            int lineHeight = 100;
            int alpVar = 0;
            bool isalpabat = true;
            double fsize = 0.45;
            String str = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            String ss = "";

            //y
            double startH = p1.Y + lineHeight;
            // Example along Y with p1.Y 0 and p2.Y 450: height 100 gets label A, 200 ticks, 300
            // label B, 400 ticks. The loop stops before 500, because it requires height below
            // p2.Y.
            for (double height = startH; height < endh; height += lineHeight)
            {
                if (isalpabat)
                {
                    // After Z the index wraps to 0 with an "A" prefix, so the next letter labels
                    // are AA, AB and so on.
                    if (alpVar > 25)
                    {
                        alpVar = 0;
                        ss = "A";
                    }
                    var hdata = ss + str.Substring(alpVar, 1);
                    var alpData = CreateTextFigure(new PointD(p1.X - 4, height), hdata, fsize, "RomanS", 0.6);
                    var alpData0 = CreateTextFigure(new PointD(p2.X + 1, height), hdata, fsize, "RomanS", 0.6);

                    templateSub.Add(alpData);
                    templateSub.Add(alpData0);
                    alpVar++;
                }
                else
                {
                    SegmentFigure lseg = new SegmentFigure(
                    new PointD(p1.X, height), new PointD(p1.X - 2.5, height));
                    SegmentFigure rseg = new SegmentFigure(
                        new PointD(p2.X, height), new PointD(p2.X + 2.5, height));
                    templateSub.Add(lseg);
                    templateSub.Add(rseg);
                }
                isalpabat = !isalpabat;
            }
            //x
            endh = p2.X;
            isalpabat = true;
            // Column numbers start at 1. Example with p1.X 0 and p2.X 450: 100 gets "1", 200
            // ticks, 300 gets "2", 400 ticks.
            alpVar = 1;

            double startW = p1.X + lineHeight;
            for (double width = startW; width < endh; width += lineHeight)
            {
                if (isalpabat)
                {
                    var dupData = CreateTextFigure(new PointD(width - 1, p1.Y - 5), alpVar.ToString(), fsize, "RomanS", 0.6);
                    var dupData0 = CreateTextFigure(new PointD(width - 1, p2.Y + 1), alpVar.ToString(), fsize, "RomanS", 0.6);

                    templateSub.Add(dupData);
                    templateSub.Add(dupData0);

                    alpVar++;
                }
                else
                {
                    SegmentFigure tseg = new SegmentFigure(
                    new PointD(width, p1.Y), new PointD(width, p1.Y - 2.5));
                    SegmentFigure bseg = new SegmentFigure(
                        new PointD(width, p2.Y), new PointD(width, p2.Y + 2.5));
                    templateSub.Add(tseg);
                    templateSub.Add(bseg);
                }
                isalpabat = !isalpabat;
            }

            return templateSub;
        }

        /// <summary>
        /// Moves a text figure so its FitBox centre lands on pnt, and returns the same figure for
        /// inline use.
        /// </summary>
        private TextFigure moveCenter(TextFigure tf, PointD pnt)
        {
            var mv = new Vector2D(pnt.X - tf.FitBox.CenterX, pnt.Y - tf.FitBox.CenterY);
            tf.Move(mv);

            return tf;
        }

        /// <summary>
        /// Selects the cavity labels in the leftmost column: every annotation-layer figure, named
        /// by cavity key, whose Left lies within 0.2 of the smallest Left among them. Each is
        /// scaled about its centre to a height of 4 and keyed by its text. Example: a label 2 high
        /// scales by 2.
        /// </summary>
        private Dictionary<string, IFigure> getLeftCavity(Dictionary<string, CavityAssignment> cvtModelMap)
        {
            var cvtMap = new Dictionary<string, IFigure>();
            var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            double threshold = 0.001 * 200;
            double basicLo = double.MaxValue;
            foreach (var cvt in cvtModelMap)
            {
                var fig = annoLayer.FindFigure(cvt.Key);
                if (fig == null)
                    continue;
                if (fig.FitBox.Left < basicLo)
                    basicLo = fig.FitBox.Left;
            }

            foreach (var cvt in cvtModelMap)
            {
                var fig = annoLayer.FindFigure(cvt.Key);
                if (fig == null)
                    continue;

                var curLo = fig.FitBox.Left;
                if (basicLo + threshold > (curLo) && (basicLo - threshold) < curLo)
                {
                    var cvtTxtF = fig as TextFigure;
                    // Assumes every cavity figure found is a TextFigure. Its text is the key, so
                    // two labels with the same text in one column make Add throw.
                    string text = (cvtTxtF as TextFigure).Text;

                    var size = 4 / fig.FitBox.Height;
                    var figScale = fig.ScaleAt(size, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
                    cvtMap.Add(text, figScale);
                }
            }

            return cvtMap;
        }

        /// <summary>
        /// Same band test as getLeftCavity, but around the largest Left. Texts already taken as
        /// left cavities are skipped, so when all labels share one Left they all go left and this
        /// map stays empty.
        /// </summary>
        private Dictionary<string, IFigure> getRightCavity(Dictionary<string, CavityAssignment> cvtModelMap, Dictionary<string, IFigure> leftCvtMap)
        {
            var cvtMap = new Dictionary<string, IFigure>();
            var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            double threshold = 0.001 * 200;
            double basicLo = double.MinValue;
            foreach (var cvt in cvtModelMap)
            {
                var fig = annoLayer.FindFigure(cvt.Key);
                if (fig == null)
                    continue;
                if (fig.FitBox.Left > basicLo)
                    basicLo = fig.FitBox.Left;
            }

            foreach (var cvt in cvtModelMap)
            {
                var fig = annoLayer.FindFigure(cvt.Key);
                if (fig == null)
                    continue;

                var curLo = fig.FitBox.Left;
                if (basicLo + threshold > (curLo) && (basicLo - threshold) < curLo)
                {
                    var cvtTxtF = fig as TextFigure;
                    string text = (cvtTxtF as TextFigure).Text;
                    if (leftCvtMap.ContainsKey(text))
                        continue;


                    var size = 4 / fig.FitBox.Height;
                    var figScale = fig.ScaleAt(size, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
                    cvtMap.Add(text, figScale);
                }
            }

            return cvtMap;
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container holds the designer-created document manager, tabbed view
			// and dock manager, so disposing it releases them together.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Builds the menu strip with three top menus and wires each item's Click to its handler.
        /// File holds export and print, Draw holds the drawing tools and editing utilities, and the
        /// return-pack menu starts hidden. The item texts list the shortcut keys that
        /// m_cadControl_KeyDown handles.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dXFFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentDesignPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDesignPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allDraingStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.spLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polyLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillPolyLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.circleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.circleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ellipseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cenArcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pointArcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DrawingUtilStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.copyStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.ScaleStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.mirrorStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.blockStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.unblockStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.brataVikMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dcMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFDSIExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(897, 25);
            this.panel1.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.drawToolStripMenuItem,
            this.brataVikMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(897, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dXFFileToolStripMenuItem,
            this.printToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // dXFFileToolStripMenuItem
            // 
            this.dXFFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentDesignToolStripMenuItem,
            this.allDesignToolStripMenuItem,
            this.currentDesignPDFToolStripMenuItem,
            this.allDesignPDFToolStripMenuItem});
            this.dXFFileToolStripMenuItem.Name = "dXFFileToolStripMenuItem";
            this.dXFFileToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.dXFFileToolStripMenuItem.Text = "Export";
            // 
            // currentDesignToolStripMenuItem
            // 
            this.currentDesignToolStripMenuItem.Name = "currentDesignToolStripMenuItem";
            this.currentDesignToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.currentDesignToolStripMenuItem.Text = "Current Design (DWG)";
            this.currentDesignToolStripMenuItem.Click += new System.EventHandler(this.dXFFileToolStripMenuItem_Click);
            // 
            // allDesignToolStripMenuItem
            // 
            this.allDesignToolStripMenuItem.Name = "allDesignToolStripMenuItem";
            this.allDesignToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.allDesignToolStripMenuItem.Text = "All Design (DWG)";
            this.allDesignToolStripMenuItem.Click += new System.EventHandler(this.allDesignToolStripMenuItem_Click);
            // 
            // currentDesignPDFToolStripMenuItem
            // 
            this.currentDesignPDFToolStripMenuItem.Name = "currentDesignPDFToolStripMenuItem";
            this.currentDesignPDFToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.currentDesignPDFToolStripMenuItem.Text = "Current Design (PDF)";
            this.currentDesignPDFToolStripMenuItem.Click += new System.EventHandler(this.currentDesignPDFToolStripMenuItem_Click);
            // 
            // allDesignPDFToolStripMenuItem
            // 
            this.allDesignPDFToolStripMenuItem.Name = "allDesignPDFToolStripMenuItem";
            this.allDesignPDFToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.allDesignPDFToolStripMenuItem.Text = "All Design (PDF)";
            this.allDesignPDFToolStripMenuItem.Click += new System.EventHandler(this.allDesignPDFToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.drawingToolStripMenuItem,
            this.allDraingStripMenuItem});
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.printToolStripMenuItem.Text = "Print";
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.settingToolStripMenuItem.Text = "Setting";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // drawingToolStripMenuItem
            // 
            this.drawingToolStripMenuItem.Name = "drawingToolStripMenuItem";
            this.drawingToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.drawingToolStripMenuItem.Text = "Drawing";
            this.drawingToolStripMenuItem.Click += new System.EventHandler(this.drawingToolStripMenuItem_Click);
            // 
            // allDraingStripMenuItem
            // 
            this.allDraingStripMenuItem.Name = "allDraingStripMenuItem";
            this.allDraingStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.allDraingStripMenuItem.Text = "All Drawings";
            this.allDraingStripMenuItem.Click += new System.EventHandler(this.allDraingStripMenuItem_Click);
            // 
            // drawToolStripMenuItem
            // 
            this.drawToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textToolStripMenuItem,
            this.lineToolStripMenuItem,
            this.circleToolStripMenuItem,
            this.arcToolStripMenuItem,
            this.DrawingUtilStrip});
            this.drawToolStripMenuItem.Name = "drawToolStripMenuItem";
            this.drawToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.drawToolStripMenuItem.Text = "Draw";
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.textToolStripMenuItem.Text = "Text (T)";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // lineToolStripMenuItem
            // 
            this.lineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lineToolStripMenuItem1,
            this.spLineToolStripMenuItem,
            this.polyLineToolStripMenuItem,
            this.fillPolyLineToolStripMenuItem});
            this.lineToolStripMenuItem.Name = "lineToolStripMenuItem";
            this.lineToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.lineToolStripMenuItem.Text = "Line";
            // 
            // lineToolStripMenuItem1
            // 
            this.lineToolStripMenuItem1.Name = "lineToolStripMenuItem1";
            this.lineToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.lineToolStripMenuItem1.Text = "Line (L)";
            this.lineToolStripMenuItem1.Click += new System.EventHandler(this.lineToolStripMenuItem1_Click);
            // 
            // spLineToolStripMenuItem
            // 
            this.spLineToolStripMenuItem.Name = "spLineToolStripMenuItem";
            this.spLineToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.spLineToolStripMenuItem.Text = "SpLine (N)";
            this.spLineToolStripMenuItem.Click += new System.EventHandler(this.spLineToolStripMenuItem_Click);
            // 
            // polyLineToolStripMenuItem
            // 
            this.polyLineToolStripMenuItem.Name = "polyLineToolStripMenuItem";
            this.polyLineToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.polyLineToolStripMenuItem.Text = "PolyLine (P)";
            this.polyLineToolStripMenuItem.Click += new System.EventHandler(this.polyLineToolStripMenuItem_Click);
            // 
            // fillPolyLineToolStripMenuItem
            // 
            this.fillPolyLineToolStripMenuItem.Name = "fillPolyLineToolStripMenuItem";
            this.fillPolyLineToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.fillPolyLineToolStripMenuItem.Text = "FillPolyLine (O)";
            this.fillPolyLineToolStripMenuItem.Click += new System.EventHandler(this.fillPolyLineToolStripMenuItem_Click);
            // 
            // circleToolStripMenuItem
            // 
            this.circleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.circleToolStripMenuItem1,
            this.ellipseToolStripMenuItem,
            this.fillCircleToolStripMenuItem});
            this.circleToolStripMenuItem.Name = "circleToolStripMenuItem";
            this.circleToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.circleToolStripMenuItem.Text = "Circle";
            // 
            // circleToolStripMenuItem1
            // 
            this.circleToolStripMenuItem1.Name = "circleToolStripMenuItem1";
            this.circleToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.circleToolStripMenuItem1.Text = "Circle (C)";
            this.circleToolStripMenuItem1.Click += new System.EventHandler(this.circleToolStripMenuItem1_Click);
            // 
            // ellipseToolStripMenuItem
            // 
            this.ellipseToolStripMenuItem.Name = "ellipseToolStripMenuItem";
            this.ellipseToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.ellipseToolStripMenuItem.Text = "Ellipse (E)";
            this.ellipseToolStripMenuItem.Click += new System.EventHandler(this.ellipseToolStripMenuItem_Click);
            // 
            // fillCircleToolStripMenuItem
            // 
            this.fillCircleToolStripMenuItem.Name = "fillCircleToolStripMenuItem";
            this.fillCircleToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.fillCircleToolStripMenuItem.Text = "FillCircle (I)";
            this.fillCircleToolStripMenuItem.Click += new System.EventHandler(this.fillCircleToolStripMenuItem_Click);
            // 
            // arcToolStripMenuItem
            // 
            this.arcToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cenArcToolStripMenuItem,
            this.pointArcToolStripMenuItem});
            this.arcToolStripMenuItem.Name = "arcToolStripMenuItem";
            this.arcToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.arcToolStripMenuItem.Text = "Arc";
            // 
            // cenArcToolStripMenuItem
            // 
            this.cenArcToolStripMenuItem.Name = "cenArcToolStripMenuItem";
            this.cenArcToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.cenArcToolStripMenuItem.Text = "CenArc (A)";
            this.cenArcToolStripMenuItem.Click += new System.EventHandler(this.cenArcToolStripMenuItem_Click);
            // 
            // pointArcToolStripMenuItem
            // 
            this.pointArcToolStripMenuItem.Name = "pointArcToolStripMenuItem";
            this.pointArcToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.pointArcToolStripMenuItem.Text = "3PointArc (3)";
            this.pointArcToolStripMenuItem.Click += new System.EventHandler(this.pointArcToolStripMenuItem_Click);
            // 
            // DrawingUtilStrip
            // 
            this.DrawingUtilStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyStrip,
            this.pasteStrip,
            this.ScaleStrip,
            this.rotateStrip,
            this.mirrorStrip,
            this.blockStrip,
            this.unblockStrip});
            this.DrawingUtilStrip.Name = "DrawingUtilStrip";
            this.DrawingUtilStrip.Size = new System.Drawing.Size(141, 22);
            this.DrawingUtilStrip.Text = "Drawing Util";
            // 
            // copyStrip
            // 
            this.copyStrip.Name = "copyStrip";
            this.copyStrip.Size = new System.Drawing.Size(157, 22);
            this.copyStrip.Text = "Copy (Ctrl+C)";
            this.copyStrip.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteStrip
            // 
            this.pasteStrip.Name = "pasteStrip";
            this.pasteStrip.Size = new System.Drawing.Size(157, 22);
            this.pasteStrip.Text = "Paste (Ctrl + V)";
            this.pasteStrip.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // ScaleStrip
            // 
            this.ScaleStrip.Name = "ScaleStrip";
            this.ScaleStrip.Size = new System.Drawing.Size(157, 22);
            this.ScaleStrip.Text = "Scale (S)";
            this.ScaleStrip.Click += new System.EventHandler(this.scaleToolStripMenuItem_Click);
            // 
            // rotateStrip
            // 
            this.rotateStrip.Name = "rotateStrip";
            this.rotateStrip.Size = new System.Drawing.Size(157, 22);
            this.rotateStrip.Text = "Rotate (R)";
            this.rotateStrip.Click += new System.EventHandler(this.rotateToolStripMenuItem_Click);
            // 
            // mirrorStrip
            // 
            this.mirrorStrip.Name = "mirrorStrip";
            this.mirrorStrip.Size = new System.Drawing.Size(157, 22);
            this.mirrorStrip.Text = "Mirror (M)";
            this.mirrorStrip.Click += new System.EventHandler(this.mirrorToolStripMenuItem_Click);
            // 
            // blockStrip
            // 
            this.blockStrip.Name = "blockStrip";
            this.blockStrip.Size = new System.Drawing.Size(157, 22);
            this.blockStrip.Text = "Block (B)";
            this.blockStrip.Click += new System.EventHandler(this.blockToolStripMenuItem_Click);
            // 
            // unblockStrip
            // 
            this.unblockStrip.Name = "unblockStrip";
            this.unblockStrip.Size = new System.Drawing.Size(157, 22);
            this.unblockStrip.Text = "UnBlock (U)";
            this.unblockStrip.Click += new System.EventHandler(this.unBlockToolStripMenuItem_Click);
            // 
            // brataVikMenuItem
            // 
            this.brataVikMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dcMenuItem,
            this.pDFDSIExportToolStripMenuItem});
            this.brataVikMenuItem.Name = "brataVikMenuItem";
            this.brataVikMenuItem.Size = new System.Drawing.Size(101, 20);
            this.brataVikMenuItem.Text = "BRATAVIK return pack";
            this.brataVikMenuItem.Visible = false;
            // 
            // dcMenuItem
            // 
            this.dcMenuItem.Name = "dcMenuItem";
            this.dcMenuItem.Size = new System.Drawing.Size(206, 22);
            this.dcMenuItem.Text = "1. Drawing conversion";
            this.dcMenuItem.Click += new System.EventHandler(this.dcMenuItem_Click);
            // 
            // pDFDSIExportToolStripMenuItem
            // 
            this.pDFDSIExportToolStripMenuItem.Name = "pDFDSIExportToolStripMenuItem";
            this.pDFDSIExportToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.pDFDSIExportToolStripMenuItem.Text = "2. PDF & DSI export";
            this.pDFDSIExportToolStripMenuItem.Click += new System.EventHandler(this.pDFDSIExport_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(901, 27);
            this.panelControl1.TabIndex = 0;
            // 
            // UC_multiDrawingShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "UC_multiDrawingShow";
            this.Size = new System.Drawing.Size(901, 638);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#region DllImport
		/// <summary>
		/// Bmp파일 복사
		/// </summary>
		/// <param name="hdcDest">복사 대상DC</param>
		/// <param name="nXDest">복사 대상 X좌표</param>
		/// <param name="nYDest">복사 대상 Y좌표</param>
		/// <param name="nWidth">복사 대상 넓이</param>
		/// <param name="nHeight">복사 대상 높이</param>
		/// <param name="hdcScr">복사원본 DC핸들</param>
		/// <param name="nXSrc">복사원본 X좌표</param>
		/// <param name="nYSrc">복사원본 Y좌표</param>
		/// <param name="dwRop">복사방식</param>
		/// <returns></returns>
		[DllImport("gdi32.dll")]
		public static extern long BitBlt(System.IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, System.IntPtr hdcScr, int nXSrc, int nYSrc, int dwRop);

        #endregion
	}
}
