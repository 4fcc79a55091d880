/*
 * Maps the drawing editor's menu and toolbar actions onto design commands, interactive tools and
 * forms for the active design. Most creation entry points follow one path: check that a logic or
 * symbol document is open, build a command for CurrentDesign, call Run, and on success record the
 * matching RepeatType in _app.RepeatFactory. Other entry points install a tool as the presentor's
 * Controller and return at once, leaving the work to later mouse input. Symbol-library edits first
 * require the "Edit Symbol Library" permission. The only state kept between calls is the floating
 * connector window and the control its tree was taken from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

using ProjectSystem.Util;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignCommands;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands.DrawingCommand.Symbol;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Model;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

// using Lemonade.Utility; (no file declares this namespace)
using System.Linq;
using System.Diagnostics;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Gui.MFG.Analysis; (no file declares this namespace)
using PanelUI.ProjectMgr;
using LocalizationPackage;
using NLog;
using Logger = NLog.Logger;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Create.MFG;
// using ZenbeNex.Proxy; (no file declares this namespace)
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Sub;
using AccessConfigService;
using CommPackage;
using NetDataPkg;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Gui.Common.Component; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Symbol;
// using CircuitDesignPresentor.Helper.Symbol; (no file declares this namespace)
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Edit.Symbol; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.MFG.Component.Convert; (no file declares this namespace)

namespace ProjectSystem
{
	/// <summary>
	/// The return value of each entry point reports whether the action went ahead. It is false when
	/// a guard fails, the user declines a prompt or a command's Run fails. Otherwise it is true
	/// once a tool or form is in place, even if a dialog was later cancelled.
	/// </summary>
	public class DrawingCmdMgr : CmdMgr
	{
		/// <summary>
		/// Non-null only while the floating connector window is open. connForm_FormClosing sets it
		/// back to null so the next AddMfgConnector builds a new window.
		/// </summary>
		private DevExpress.XtraEditors.XtraForm connForm = null;
		/// <summary>
		/// Holds the control that owned MFGGuiHelper.Tree_GC_Conn before it was moved into
		/// connForm, so the tree can be handed back on close.
		/// </summary>
		private Control parentControl = null;

		/// <summary>
		/// The _app used throughout comes from the base class; this constructor only forwards the
		/// application object to it.
		/// </summary>
		public DrawingCmdMgr(AboveApp app)
			: base(app)
		{
		}

		/// <summary>
		/// Same as AddDevice with an empty request id.
		/// </summary>
		public bool AddDevice()
		{
			return this.AddDevice(string.Empty);
		}

		/// <summary>
		/// Needs an open logic document. On a successful CreateDeviceCommand run the repeat type
		/// becomes Relation, so a repeat action recreates a device.
		/// </summary>
		public bool AddDevice(string requestId)
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateDeviceCommand(CurrentDesign, requestId) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Relation;

			return result;
		}

		/// <summary>
		/// Acts only when the active module name equals Apps.Logic as a string; in any other module
		/// it returns false without running anything.
		/// </summary>
		public bool AddConnector()
		{
			if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
				return this.AddLogicConnector(string.Empty);
			else
				return false;
		}

		/// <summary>
		/// Creates a plain Connector entity for the given request id and, on success, makes
		/// Connector the repeat type.
		/// </summary>
		public bool AddLogicConnector(string requestId)
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector, requestId) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Connector;

			return result;
		}

		/* Start Mfg 관련 */
		public bool AddMfgConnector()
		{
			// While the window is open, further calls do nothing and still return true. The shared
			// connector tree control is moved into a new tool window rather than copied.
			if (connForm == null)
			{
				// The parent must be read before Controls.Add, because adding a WinForms control
				// to another container removes it from its old parent.
				parentControl = MFGGuiHelper.Tree_GC_Conn.Parent;

				connForm = new DevExpress.XtraEditors.XtraForm();
				connForm.Controls.Add(MFGGuiHelper.Tree_GC_Conn);
				connForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				connForm.StartPosition = FormStartPosition.CenterParent;
				connForm.Width = 300;
				connForm.Height = 500;
				connForm.TopMost = true;
				connForm.Text = "커넥터 입력";
				connForm.Show();
				// Removing the handler before adding it keeps exactly one subscription on this
				// form.
				connForm.FormClosing -= new FormClosingEventHandler(connForm_FormClosing);
				connForm.FormClosing += new FormClosingEventHandler(connForm_FormClosing);
			}
			return true;
		}

		/// <summary>
		/// Builds the MFG sub-material command on _app.ActiveDesign and returns its Run result; no
		/// document guard is applied here.
		/// </summary>
		public bool AddMfgSubMaterial()
		{
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateSubMaterialCommand(_app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		/// <summary>
		/// Removes cavity colouring through MFGHelper.ChangeConnectorCavityColor with flags (false,
		/// false). CreateCavityColor and ColorTextVisible pass (true, false) and (false, true); the
		/// 0 argument is the same in all three.
		/// </summary>
		public bool DeleteCavityColor()
		{
			MFGHelper.ChangeConnectorCavityColor(this._app, 0, false, false);
			return true;
		}

		public bool CreateCavityColor()
		{
			MFGHelper.ChangeConnectorCavityColor(this._app, 0, true, false);
			return true;
		}

		public bool ColorTextVisible()
		{
			MFGHelper.ChangeConnectorCavityColor(this._app, 0, false, true);
			return true;
		}

		/// <summary>
		/// The input-option command is not Run; FrmInputOption is called on it directly, and the
		/// result is true whatever the form does.
		/// </summary>
		public bool AddMfgInputOption()
		{			
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateInputOptionCommand(_app.ActiveDesign);
			cmd.FrmInputOption();
			return true;
		}
		
		/// <summary>
		/// Gives the tree control back to its saved parent before refreshing that parent, then
		/// clears connForm. This ordering lets AddMfgConnector open a fresh window next time.
		/// </summary>
		private void connForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			MFGGuiHelper.Tree_GC_Conn.Parent = parentControl;
			MFGGuiHelper.Tree_GC_Conn.Parent.Refresh();

			connForm = null;
		}
		/* End MFG 관련 */

		public bool AddTableConnector()
		{
			// Unlike the plain connector, the table connector is described by a
			// CreateConnectorInfo with type "Table" and entity Connector_MFG_Table, and the
			// command also receives _app.
			if (false == EnableLogicDocumentCommand)
				return false;

			CreateConnectorInfo info = new CreateConnectorInfo();
			info.CreateConnType = "Table";
			info.EntityType = EntityType.Connector_MFG_Table;

			var cmd = new CreateConnectorCommand(CurrentDesign, info,_app) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Connector;

			return result;
		}

		/// <summary>
		/// Creates a Connector_MFG_Ultrasonic entity with an empty request id; success makes JCP
		/// the repeat type.
		/// </summary>
		public bool AddUltraSonic()
		{	/* this.JCP */
			var cmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector_MFG_Ultrasonic, string.Empty) as CircuitCommand;
			var result = cmd.Run();
			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.JCP;

			return result;
		}

		/// <summary>
		/// Joints come from the MFG CreateObjectCommand with the Joint entity type, built on
		/// _app.ActiveDesign rather than CurrentDesign.
		/// </summary>
		public bool AddJoint()
		{   /* this.Joint */
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.Joint) as CircuitCommand;
			var result = cmd.Run();
			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Joint;

			return result;
		}

		/// <summary>
		/// Terminal connectors use the shared connector command with Connector_MFG_Terminal;
		/// success sets MFG_Term as the repeat type.
		/// </summary>
		public bool AddTerminal()
		{	/* this.Term, this.Footprint */
			var cmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector_MFG_Terminal, string.Empty) as CircuitCommand;
			var result = cmd.Run();
			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MFG_Term;

			return result;
		}

		/// <summary>
		/// Ring terminals use Connector_MFG_RingTerm and record RTerm for repeat.
		/// </summary>
		public bool AddRingTerminal()
		{	/* this.RingTermn */
			var cmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector_MFG_RingTerm, string.Empty) as CircuitCommand; ;
			var result = cmd.Run();
			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.RTerm;

			return result;
		}

		/* this.MFG.Inline */
		public bool AddInlineConnector()
		{
			// Needs a logic document; success makes Inline the repeat type.
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateInlineConnectorCommand(CurrentDesign) as CircuitCommand;
			var result = cmd.Run();
			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Inline;

			return result;
		}

		/// <summary>
		/// Needs a logic document; success makes Pin the repeat type.
		/// </summary>
		public bool AddPin()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreatePinCommand(CurrentDesign) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Pin;

			return result;			
		}

		/// <summary>
		/// Needs a logic document; success makes Wire the repeat type.
		/// </summary>
		public bool AddWire()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateWireCommand(CurrentDesign) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Wire;

			return result;
		}

		/// <summary>
		/// Needs a logic document; success makes Net the repeat type.
		/// </summary>
		public bool AddNet()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateNetCommand(CurrentDesign) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Net;

			return result;
		}

		public bool AddCenterStripSplice()
		{	/*this.MFG.Harness.Splice*/
			if (false == EnableLogicDocumentCommand)
				return false;

			// CreateSpliceTypeCommand gets 4002 here and 4001 in AddSplitSplice; those codes and
			// the repeat type are the only differences between the two.
			var cmd = new CreateSpliceTypeCommand(CurrentDesign, 4002) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.CSplice;

			return result;
		}

		public bool AddSplitSplice()
		{	/*this.MFG.Harness.Splice*/
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateSpliceTypeCommand(CurrentDesign, 4001) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.SSplice;

			return result;
		}

		public bool AddMulticoreShield()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			// The three multicore entry points build the same CreateMulticoreCommand and differ
			// only in entity type (Shield, Twist, Coax) and the matching repeat type.
			var cmd = new CreateMulticoreCommand(CurrentDesign, EntityType.MulticoreShield) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MCore_Shield;

			return result;
		}

		public bool AddMulticoreTwist()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateMulticoreCommand(CurrentDesign, EntityType.MulticoreTwist) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MCore_Twist;

			return result;
		}

		public bool AddMulticoreCoax()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreateMulticoreCommand(CurrentDesign, EntityType.MulticoreCoax) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.MCore_Coax;

			return result;
		}

		public bool AddPlateGold()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			// Gold and silver plating differ only in the marker string passed to
			// CreatePlateTypeCommand ("*" here, "@" in AddPlateSilver).
			var cmd = new CreatePlateTypeCommand(CurrentDesign, "*") as CircuitCommand;
			var result = cmd.Run();

			if (result)
			{
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.PlateGold;
				// Only the plating commands also call _app.ActivateProperty(true) after a
				// successful run.
				_app.ActivateProperty(true);
			}

			return result;
		}

		public bool AddPlateSilver()
		{
			if (false == EnableLogicDocumentCommand)
				return false;

			var cmd = new CreatePlateTypeCommand(CurrentDesign, "@") as CircuitCommand;
			var result = cmd.Run();

			if (result)
			{
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.PlateSilver;
				_app.ActivateProperty(true);
			}

			return result;
		}

		public bool AddSegment()
		{
			// The three single-segment tools differ only in NodeWithSegmentTool's two flags:
			// (true, false) here, (false, false) for AddFakeSegment and (false, true) for
			// AddNotInputLengthSegment.
			_app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.NodeWithSegmentTool(_app.ActiveDesign, true, false);
			return true;
		}

		public bool AddFakeSegment()
		{
			_app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.NodeWithSegmentTool(_app.ActiveDesign, false, false);
			return true;
		}

		public bool AddNotInputLengthSegment()
		{
			_app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.NodeWithSegmentTool(_app.ActiveDesign, false, true);
			return true;
		}

		public bool AddMultiSegment()
		{
			// Replaces the current controller with the poly-segment tool; drawing happens through
			// later mouse input on the view.
			_app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.NodeWithPolySegmentTool(_app.ActiveDesign);
			return true;
		}

		public bool AddTube()
		{	/* MFG.Harness.Part */
			// Tube, clip, jig and the harness part entry points below each run the MFG
			// CreateObjectCommand with one entity type and return its Run result, without touching
			// the repeat type.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.BundleTube) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddClip()
		{	/* this.Clip Text MFG.Harness.Part Tree_UC_MFG_Etc*/ 
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.Clip) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddJig()
		{	/*this.Jig MFG.Jig*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Jig) as CircuitCommand;
			return cmd.Run();
		}

		public bool EditJig()
		{	/*this.Jig MFG.Jig*/
			// Editing a jig also goes through the create command, selected by the MFG_EditJig
			// entity type.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_EditJig) as CircuitCommand;
			return cmd.Run();
		}
		public bool AddTape()
		{	/* MFG.Harness.Part 테이프,점착*/ 
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Tape) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddSleeving()
		{	/* MFG.Harness.Part 튜브,수축*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Sleeving) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddSprialwrap()
		{	/* MFG.Harness.Part 테이프,스파이_랄*/ 
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Sprialwrap) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddETC()
		{	/* MFG.Harness.Part */
			// AddETC, AddEtcOnNode and AddEtcOnSegment all build the same command with
			// EntityType.MFG_Etc.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Etc) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddProtector()
		{	/*MFG.Harness.Part*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_ProtectorGuard) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddGrommet()
		{	/*MFG.Clamping*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Grommet) as CircuitCommand;
			return cmd.Run();
		}
		
		public bool AddMarkingTape()
		{	/*MFG.Harness.Part*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_MarkingTape) as CircuitCommand;
			return cmd.Run();
		}
		
		public bool AddCrossTape()
		{	/*MFG.Harness.Part*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_CrossTape) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddBundleTape()
		{	/*MFG.Harness.Part*/
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_BundleTape) as CircuitCommand;
			return cmd.Run();
		}
		
		public bool AddEtcOnNode()
		{	/* MFG.Harness.ETC */
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Etc) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddEtcOnSegment()
		{	/* MFG.Harness.ETC */
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(this._app, this._app.ActiveDesign, EntityType.MFG_Etc) as CircuitCommand;
			return cmd.Run();
		}

		public bool AddDimensionLine()
		{	/*this.MFG.AddDiemnsion*/ 
			// Installs the linear aligned dimension tool; the dimension is placed by later clicks.
			this._app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.LinearAlignDimensionTool(this._app.ActiveDesign);
			return true;
		}

		/*MFG.GuideLine.AddLeaderLine*/ 
		public bool AddLeaderLine()
		{
			// Installs the leader line tool on the active design's presentor.
			this._app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.LeaderLineTool(this._app.ActiveDesign);
			return true;
		}


		/*MFG.Gui.Popup*/
		public bool InsertCavityInfoRow()
		{
			// Inserts a row into the multi-bound cavity info through a command and returns its Run
			// result.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.InsertMultibindedCavityInfoRowCommand(this._app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		/*MFG.Gui.Popup*/
		public bool RemoveCavityInfoRow()
		{
			// Removes a row from the multi-bound cavity info through a command and returns its Run
			// result.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.RemoveMultibindedCavityInfoRowCommand(this._app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		public bool InsertNode()
		{	/*this.MFG.Gui.Popup*/ 
			// Installs the node insertion tool as the controller and returns at once.
			this._app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.InsertNodeTool(this._app.ActiveDesign);
			return true;
		}


		public bool FindPathNodetoNode()
		{	/*MFG.Gui.Popup*/
			// Same command as FindPathAnalysis_MFG, but without the null check on the active
			// design.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand(this._app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		public bool FindPathAnalysis_MFG()
		{	/*MFG.Gui.Popup*/
			if (this._app.ActiveDesign == null)
				return false;

			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand(this._app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		public bool SegmentWire_MFG()
		{	/*MFG.Gui.Popup*/
			if (this._app.ActiveDesign == null)
				return false;

			// The segment-wire view tool replaces the current controller; returning true means
			// only that it was installed.
			var tool = new CircuitDesignPresentor.Edit.MFG.ViewSegmentWireTool(this._app.ActiveDesign);
			this._app.ActiveDesign.Presentor.Controller = tool;

			return true;
		}

		public bool ViewInline_MFG()
		{	/*this.MFG.Gui.Popup*/
			if (this._app.ActiveDesign == null)
				return false;
			// The inline-node view tool replaces the current controller in the same way.
			var tool = new CircuitDesignPresentor.Edit.MFG.ViewInlineNodeTool(this._app.ActiveDesign);
			this._app.ActiveDesign.Presentor.Controller = tool;

			return true;
		}

		public bool SwapConnector_MFG()
		{   /*px--MFG.Gui.Popup*/
			if (this._app.ActiveDesign == null)
				return false;

			// Connector swapping runs as a command on the active design once one exists.
			var cmd = new CircuitDesignCommands.DrawingCommand.MFG.SwapConnectorCommand(this._app.ActiveDesign) as CircuitCommand;
			return cmd.Run();
		}

		public bool WireConnection_MFG()
		{	/*MFG.group.Button_WireConnection_Click*/
			if (this._app.ActiveDesign == null)
				return false;

			// The wire-connection form opens modeless with Show, so this returns while the form
			// stays open.
			FrmMFGWireConnection form = new FrmMFGWireConnection(this._app.ActiveDesign);
			form.Show();

			return true;
		}

		public bool OptimalPathReport_MFG()
		{	/*MFG.SubMaterial_OpenForm_Click*/ 
			if (this._app.ActiveDesign == null)
				return false;

			// Select after Show gives the new modeless report window focus.
			FrmOptimalPathSpreadForm form = new FrmOptimalPathSpreadForm(_app, this._app.ActiveDesign);
			form.Show();
			form.Select();

			return true;
		}

		public bool ItemAnalysis_MFG()
		{	/*MFG.Gui.Analysis*/ 
			if (this._app.ActiveDesign == null)
				return false;

			// Declining the prompt returns false before any analysis runs.
			if (XtraMessageBox.Show("Analyze item information?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			// The analysis data is computed once and shared by the item panel and the dialog
			// below.
			var itemData = TopologyHelper.GetItemAnalysisData(this._app.ActiveDesign);

			// The panel is refreshed by hand: assign the data, update text and selection list,
			// then call the combo-box handler with null arguments as if the selection had changed.
			var tempPanel = MFGGuiHelper.Tree_UC_ItemPanel as PnlItemData;
			tempPanel._itemdata = itemData;
			tempPanel.SetRefreshText();
			tempPanel.SetSelectList();
			tempPanel.comboBoxEdit1_SelectedValueChanged(null, null);


			FrmMFGItemAnalysis form = new FrmMFGItemAnalysis(itemData);
			// ShowDialog blocks until the analysis dialog closes.
			form.ShowDialog();

			return true;
		}



		public bool SingleHarnessDesign_MFG()
		{	/*MFG.Gui.Analysis*/
			if (XtraMessageBox.Show("단품도면을 생성하시겠습니까?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			// The wait cursor covers only constructing and showing the modeless form; it is reset
			// as soon as Show returns.
			Cursor.Current = Cursors.WaitCursor;
			FrmSingleProductDesign form = new FrmSingleProductDesign(this._app);
			form.Show();
			Cursor.Current = Cursors.Default;

			return true;
		}

		public bool ChangeConnectorType_Text_MFG()
		{	/*MFG.Popup*/ 
			// The prompt text comes from the localizer. On confirmation,
			// MFGHelper.ChangeConnectorFigureType switches connectors to the "Text" figure type.
			string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.VIEW_CONNECTOR_TEXT);
			if (XtraMessageBox.Show(message, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			MFGHelper.ChangeConnectorFigureType(this._app, "Text", "");

			return true;
		}

		public bool ChangeConnectorType_Table_MFG()
		{	/*MFG.Popup*/
			// Same flow as the text variant, with the "Table" figure type.
			string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.VIEW_CONNECTOR_TABLE);
			if (XtraMessageBox.Show(message, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			MFGHelper.ChangeConnectorFigureType(this._app, "Table", "");

			return true;
		}

		public bool ChangeConnectorType_Symbol_MFG()
		{	/*MFG.Popup*/ 
			// Same flow as the text variant, with the "Symbol" figure type.
			string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.VIEW_CONNECTOR_SYMBOL);
			if (XtraMessageBox.Show(message, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			MFGHelper.ChangeConnectorFigureType(this._app, "Symbol", "");

			return true;
		}

		public bool AddSymbolDrawings()
		{	/*MFG.Popup*/ 
			// After a localized confirmation, MFGHelper.AddSymbolDrawings does the work on the
			// application object.
			string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.CONNECTOR_GENERATE_ADD_SYMBOL_DRAWINGS);
			if (XtraMessageBox.Show(message, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
				return false;

			MFGHelper.AddSymbolDrawings(_app);

			return true;
		}

		public bool OpenProperty()
		{
			if (_app.ActiveDesign == null)
				return false;

			// Opens the property panel through ContextMenuHelper when a design is active.
			ContextMenuHelper.PropertyPanelControl(this._app);

			return true;
		}

		public bool AddLabel()
		{
			// The label tool receives the application as well as the design.
			_app.ActiveDesign.Presentor.Controller = new CircuitDesignPresentor.CreationTool.LabelTool(this._app, _app.ActiveDesign);
			return true;
		}

		public bool CatiaIntegration()
		{
			// Delegates to MFGHelper.FlattingLayout and reports success unconditionally.
			MFGHelper.FlattingLayout(this._app);
			return true;
		}

		public bool SegmentLengthen()
		{
			// Delegates to MFGHelper.RedrawSegmentLength and reports success unconditionally.
			MFGHelper.RedrawSegmentLength(this._app);
			return true;
		}

		public bool ICS_sub()
		{
			// Delegates to SubHelper.Test.
			CircuitDesignPresentor.Sub.SubHelper.Test(this._app);
			return true;
		}

		public bool ICS_sub2()
		{
			// Copies the current selection into a new CAD control on its own form, laid out inside
			// a 20 by 10 box.
			var form = new Form();
			var cad = new CadControl();
			form.Controls.Add(cad);
			cad.Dock = DockStyle.Fill;

			var selection = CurrentDesign.Presentor.SelectionService.SelectionFigures;
			int w = 20;
			int h = 10;
			double x = 0, y = 0;
			foreach (var figure in selection)
			{
				var temp = figure.Value;
				// Moving by the negated fit-box centre puts the figure's centre at the origin, so
				// the scaling below about (0, 0) shrinks it in place.
				temp.Move(new Vector2D(-figure.Value.FitBox.CenterX, -figure.Value.FitBox.CenterY));
				double tw = temp.FitBox.Width;
				double th = temp.FitBox.Height;
				// Shrinks by 0.8 until the figure fits in half the box. A 30×12 figure becomes
				// 24×9.6, 19.2×7.68, 15.36×6.14, 12.29×4.92 and then 9.83×3.93, stopping after
				// five steps.
				while (tw > w / 2 || th > h / 2)
				{
					temp = temp.ScaleAt(0.8, new PointD(0, 0));
					tw = temp.FitBox.Width;
					th = temp.FitBox.Height;
				}

				// Once x passes 18 (0.9 × 20), the figure goes at x − 20, raised by y. Otherwise
				// its left edge sits at x on the bottom line. The 9.83×3.93 figure above lands
				// with its centre at (4.915, 1.965).
				if (x > w * 0.9)
					temp.Move(new Vector2D(x - w + temp.FitBox.Width / 2, y + temp.FitBox.Height / 2));
				else
					temp.Move(new Vector2D(x + temp.FitBox.Width / 2, temp.FitBox.Height / 2));

				var ttw = temp.FitBox.CenterX + temp.FitBox.HalfWidth;
				var tth = temp.FitBox.CenterY + temp.FitBox.HalfHeight;
				// A second shrink about the origin keeps the figure's right and top edges inside the w
				// by h box after placement.
				while (ttw > w || tth > h)
				{
					temp = temp.ScaleAt(0.8, new PointD(0, 0));
					ttw = temp.FitBox.CenterX + temp.FitBox.HalfWidth;
					tth = temp.FitBox.CenterY + temp.FitBox.HalfHeight;
				}

				// x advances by each placed width, and y tracks the tallest figure so far for the
				// raised placement. After the first figure, x = 9.83 and y = 3.93.
				x += temp.FitBox.Width;
				if (y < temp.FitBox.Height)
					y = temp.FitBox.Height;

				cad.FigureContainer.AddFigure(temp);
			}

			// A yellow rectangle outlines the 20×10 target area on the same canvas.
			var r1 = new RectangleFigure(0, 0, w, h);
			r1.StrokeColor = Color.Yellow;
			cad.FigureContainer.AddFigure(r1);
			form.Show();

			// SubHelper.Test2 runs after the preview form is shown.
			CircuitDesignPresentor.Sub.SubHelper.Test2(this._app);
			return true;
		}

		public bool SubECD()
		{
			if (_app.ActiveDesign == null)
				return false;

			// Opens the ECD table as a modeless topmost window titled "ECD Reference", passing
			// false as its second argument.
			var form = new FrmECDTable(this._app, false);
			form.Text = "ECD Reference";
			form.TopMost = true;
			form.Show();
			return true;
		}

		public bool SaveFile_Sub_Dxf()
		{
			if (_app.ActiveDesign == null)
				return false;

			// Every figure in the container is exported, not only the selection. The design name
			// plus ".dxf" is given to the exporter as the file name.
			var figures = _app.ActiveDesign.Presentor.FigureContainer.AllFigures.ToList();

			var exporter = new ExportToCadFile_Sub();
			exporter.ExcuteDlg(figures, this._app.ActiveDesign.Name + ".dxf");
			return true;
		}

		public bool SaveFile_Sub_Pdf()
		{
			if (_app.ActiveDesign == null)
				return false;

			// Constructing ExportToPdfFile_Sub with the CAD control and design name is the only
			// call made; the cast yields null if the presentor is not a CadControl.
			var cadControl = _app.ActiveDesign.Presentor as CadControl;

			var exporter = new ExportToPdfFile_Sub(cadControl, this._app.ActiveDesign.Name);
			return true;
		}

		public bool SaveGroup()
		{
			var form = new FrmSaveGroup(_app);
			// Only an OK result saves. The form's _result and its five text fields go to
			// SubHelper.SaveGroup, followed by a confirmation box; cancel still returns true.
			if (form.ShowDialog() == DialogResult.OK)
			{
				SubHelper.SaveGroup(_app
					, form._result
					, form.textEdit_info.Text
					, form.textEdit_user.Text
					, form.textEdit_cnt.Text
					, form.textEdit_name.Text
					, form.textEdit_des.Text);

				XtraMessageBox.Show("Save Group Complete");
			}

			return true;
		}

		public bool LoadGroup()
		{
			var form = new FrmLoadGroup(_app);
			if (form.ShowDialog() == DialogResult.OK)
			{
				// On OK, the group data carried in the form's _result is applied to the design.
				SubHelper.ApplyGroupByTxt(this._app, form._result.Data);

				XtraMessageBox.Show("Load Group Complete.");
			}

			return true;
		}

		public bool SaveGroupByTxt()
		{
			// SaveGroupByTxt, SaveGroupByExcel, LoadGroupByTxt and LoadGroupByExcel each hand the
			// application to the matching SubHelper method and return true.
			SubHelper.SaveGroupText(_app);

			return true;
		}

		public bool SaveGroupByExcel()
		{
			SubHelper.SaveGroupExcel(_app);

			return true;
		}

		public bool LoadGroupByTxt()
		{
			SubHelper.LoadGroupText(_app);
			return true;
		}

		public bool LoadGroupByExcel()
		{
			SubHelper.LoadGroupExcel(_app);

			return true;
		}

		public bool InsertGroup()
		{
			// InsertGroup and subGroupping both call SubHelper.Groupping.
			SubHelper.Groupping(_app);
			return true;
		}

		public bool ViewWireColor()
		{
			// Delegates wire colour display to SubHelper.ViewWireColor.
			SubHelper.ViewWireColor(_app);
			return true;
		}

		public bool ViewLayoutDrawing()
		{
			var form = new FrmViewLayoutDrawing(_app);
			// The layout drawing form is modal; the result is true whichever way it closes.
			form.ShowDialog();
			return true;
		}

		public bool ViewSubCheck()
		{
			var subData = new CreateSubCheckData(_app);
			// Builds the sub-check data for the application and runs it.
			subData.Run();

			return true;
		}

		public bool ViewSubDrawing()
		{
			var form = new FrmSelectSubPart_View(this._app);

			// Cancelling the part selection returns false; on OK, the two check boxes choose
			// layout drawing and QR code output for the selected part number.
			if (form.ShowDialog() != DialogResult.OK)
				return false;

			var subDrawing = new CreateSubDrawing(this._app
				, form.ce_layoutDrawing.Checked
				, form.ce_qrCode.Checked);

			subDrawing.Run_ViewPartnumber(form._selectPn);
			return true;
		}

		public bool SaveSubDrawing()
		{
			// Both options are off here, and RunDlg drives the save.
			var subDrawing = new CreateSubDrawing(this._app, false, false);
			subDrawing.RunDlg();
			return true;
		}

		public bool subGroupping()
		{
			SubHelper.Groupping(_app);
			return true;
		}

		public bool AddSymbolPin()
		{
			// Symbol-library edits need the "Edit Symbol Library" key in the user's permission
			// map. Without it, a localized message goes to the output pane and nothing runs.
			if (false == _app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
			{
				string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NO_PERMISSON_EDIT_SYMBOLLIBRARY);
				_app.AppendOutputTxt(message);
				return false;
			}

			if (false == EnableSymbolDocumentCommand)
				return false;

			// Success makes Symbol_Pin the repeat type.
			var cmd = new CreateSymbolPinCommand(CurrentDesign) as CircuitCommand;
			var result = cmd.Run();

			if (result)
				_app.RepeatFactory.repeatType = CircuitDesignPackage.RepeatType.Symbol_Pin;

			return result;
		}

		public bool AddHoleNumber()
		{
			if (false == _app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
			{
				string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NO_PERMISSON_EDIT_SYMBOLLIBRARY);
				_app.AppendOutputTxt(message);
				return false;
			}

			if (false == EnableSymbolDocumentCommand)
				return false;

			// Both values start at 0: the form gets a cavity count of 0 and the hole tool a start
			// number of 0.
			int holeStartNumber = 0;
			int holeCount = 0;

            string defaultHole = "Number";
            FrmHoleNumber frmHole = new FrmHoleNumber(defaultHole, "1");
            frmHole.CavityCount = holeCount;

            // The form's number is checked before the dialog opens. A negative value writes a
            // message to the output pane and stops with false.
            if (frmHole.GetHoleNumber() < 0)
            {
                _app.AppendOutputTxt(MenuStrings.SYMBOL_CANNOT_INPUT_MINUS_VALUE);
                return false;
            }

            // Only OK installs the hole drawing tool, which reads its settings from the form, and
            // records Symbol_Hole for repeat. A cancelled dialog still returns true.
            if (frmHole.ShowDialog() == DialogResult.OK)
            {
                var holeDraw = new SymbolHoleDrawTool(this.CurrentDesign, frmHole, holeStartNumber);
                CurrentDesign.Presentor.Controller = holeDraw;
                _app.RepeatFactory.repeatType = RepeatType.Symbol_Hole;
            }

            return true;
        }

        public bool ShowOrHideHoleBoundary()
        {
            if (false == _app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NO_PERMISSON_EDIT_SYMBOLLIBRARY);
                _app.AppendOutputTxt(message);
                return false;
            }

            if (false == EnableSymbolDocumentCommand)
                return false;

            // Hole boundaries live on the layer the hole tool (CSHoleBndCreator) puts them on. With
            // no such layer, the command returns false and nothing changes.
            string holeLayerName = SymbolLayerCategory.SymbolCavityArea.ToString();
            ILayer layer = CurrentDesign.Presentor.FigureContainer.GetLayer(holeLayerName);
            if (layer == null)
                return false;

            // Flips the layer's visibility; RenderAll redraws the view so the change shows.
            bool canVisible = layer.CanVisible;
            layer.CanVisible = !canVisible;
            CurrentDesign.Presentor.View.RenderAll();

            return true;
        }

        public bool AddSymbolTemplate()
        {
            if (false == _app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string message = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NO_PERMISSON_EDIT_SYMBOLLIBRARY);
                _app.AppendOutputTxt(message);
                return false;
            }

            // Only the permission is checked; the dialog must return OK before anything changes.
            FrmCSTemplateEditor frmTempEditor = new FrmCSTemplateEditor();
            if (frmTempEditor.ShowDialog() != DialogResult.OK)
                return false;

            // With auto size on, no minimum width or height is set; otherwise the dialog's
            // template width and height become the minimums.
            var option = new CSTemplateOptions();
            option.AutoSize = frmTempEditor.IsAutoSize;
            if (option.AutoSize == false)
            {
                option.MinWidth = frmTempEditor.TemplateWidth;
                option.MinHeight = frmTempEditor.TemplateHeight;
            }

            // The template creator builds a list of actions from the CAD control. UpdateActionInfo
            // then executes them against the current design, before a full redraw.
            var creator = new CSTemplateCreator(CAD as CadControl, option);
            List<AbstractAction> updateActions = creator.UpdateActions();
            var excuter = new UpdateActionInfo(CurrentDesign, updateActions);
            excuter.ExcuteActions();
            CurrentDesign.Presentor.View.RenderAll();
            return true;
        }

        public bool CheckHoleNumber()
        {
            if (false == _app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                _app.AppendOutputTxt(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.NO_PERMISSON_EDIT_SYMBOLLIBRARY));
                return false;
            }

            if (false == EnableSymbolDocumentCommand)
                return false;

            // Holes sharing a number are circled; the number table shows beside the drawing when
            // numbers repeat or the count differs from the linked part's cavity count (without a
            // linked part, from the symbol's own hole count).
            var doc = CurrentDesign.SymDocument;
            int cavities = doc.Holes.Count;
            // foreach with break reads at most the first key of LibraryIds, and that key's cached
            // part supplies the cavity count.
            foreach (var libId in doc.LibraryIds.Keys)
            {
                cavities = CircuitDesignPresentor.MemCachedPartLib.NumOfCavities(CircuitDesignPresentor.MemCachedPartLib.LstDtDr(libId));
                break;
            }
            // GeneratePreviewGraphics returns a pair, and both items are handed to the check tool,
            // which then becomes the controller.
            var graphics = CircuitDesignPresentor.Tool.DuplicatedHoleNumberCheckTool.GeneratePreviewGraphics(CurrentDesign, cavities);
            CurrentDesign.Presentor.Controller = new CircuitDesignPresentor.Tool.DuplicatedHoleNumberCheckTool(CurrentDesign, graphics.FirstItem, graphics.SecondItem);
            CurrentDesign.Presentor.View.RenderAll();
            return true;
        }
        /// <summary>
        /// True only when a design is current and holds a logic document; the &amp;&amp; order
        /// avoids touching CDocument on a null design.
        /// </summary>
        private bool EnableLogicDocumentCommand
        {
            get
            {
                return this.CurrentDesign != null && this.CurrentDesign.CDocument != null;
            }
        }

        /// <summary>
        /// True only when a design is current and holds a symbol document.
        /// </summary>
        private bool EnableSymbolDocumentCommand
        {
            get
            {
                return this.CurrentDesign != null && this.CurrentDesign.SymDocument != null;
            }
        }
        public bool ShowSymbol()
        {
            // ShowSymbol and HideSymbol build the same command and differ only in the true or
            // false visibility argument.
            var cmd = new ShowSymbolCommand(this._app.ActiveDesign, true) as CircuitCommand;
            return cmd.Run();
        }

        public bool HideSymbol()
        {
            var cmd = new ShowSymbolCommand(this._app.ActiveDesign, false) as CircuitCommand;
            return cmd.Run();
        }

        public bool YBK1()
        {
            // Opens the same optimal path form as OptimalPathReport_MFG, without the null check or
            // Select.
            FrmOptimalPathSpreadForm form = new FrmOptimalPathSpreadForm(_app, _app.ActiveDesign);
            form.Show();
            return true;
        }

        public bool ICS2()
        {
            // Returns true without doing anything else.
            return true;
        }

        public bool SJM3()
        {

            // Resolves the database name for the SymbolEditor app in the configured domain, then
            // looks up the "MfgTree" CVTreeStructure document; ConnectionState receives the out
            // flag.
            string db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            bool ConnectionState = false;

            CVTreeStructure document = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CVTreeStructure>(db, NetDataPkg.CollectionNames.CVTreeStructure, "MfgTree", out ConnectionState);

            return true;
        }

        public bool LHJ4()
        {
            // Delegates to MFGHelper.DwgTest.
            CircuitDesignPresentor.Helper.MFG.MFGHelper.DwgTest(_app);

            return true;
        }

        public KeyValuePair<string, ICircuitEntity> TestMtd()
        {
            // pt is shared by the lambda below, which fills it by ref on each call.
            var pt = new System.Drawing.Point();
            var tool = new CircuitDesignPresentor.CreationTool.WireDrawTool(CurrentDesign);
            CurrentDesign.Presentor.Controller = tool;

            #region cm

            // Converts a model-space point to view pixels, logs it and wraps it as a single
            // left-button click.
            Func<int, int, MouseEventArgs> cm = (x, y) =>
            {
                ViewUtil.ConvertToPixelCoord(CurrentDesign.Presentor.View, new PointD(x, y), ref pt);
                Debug.WriteLine(pt.X + "," + pt.Y);
                return new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 1);
            };
            #endregion

            // Two presses at (100, 100) and (100, 200), then a double press at (100, 200), drive
            // the wire tool as a user would.
            tool.OnMouseDown(cm(100, 100));
            tool.OnMouseDown(cm(100, 200));
            tool.OnMouseDoubleDown(cm(100, 200));


            // Returns the last entity in the manager as the wire just drawn; Last throws
            // InvalidOperationException if the collection is empty.
            return CurrentDesign.CDocument.EntityMgr.Entities.Last();
        }
    }
}
