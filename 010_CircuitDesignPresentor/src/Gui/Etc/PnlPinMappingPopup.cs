/*
 * Shows a grid popup at the top right of the CAD surface where the user renumbers the pins under
 * one schematic connector, then writes the new numbers back as undoable actions. The constructor
 * fills a data table from the connector's library cavity count, the pins its child schematics own,
 * and pin numbers already taken elsewhere; taken numbers appear as gray, read-only rows. Load
 * binds that table to the grid, and Run installs a selection tool that the grid's key and mouse
 * handlers use to highlight the focused pin. OK runs CanExcute, which marks bad cells red through
 * _notNumberMap, then ExcutePinUpdator and DestroyPopup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Tool;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout.Utils;

namespace CircuitDesignPresentor.Gui.Etc
{
	public class PnlPinMappingPopup : XtraUserControl, IPopupController
	{
		#region Init

		private IContainer components = null;

		private DevExpress.XtraGrid.Views.Grid.GridView gridView_PinMap;
		private DevExpress.XtraGrid.GridControl gridControl_PinMap;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Data.DataColumn _colNumber;
		private System.Data.DataColumn _colName;
		private System.Data.DataSet _dataSet;
		private System.Data.DataTable _dataTable;
		private System.Data.DataColumn _colEntityId;
		private System.Data.DataColumn _colSchmId;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraEditors.LabelControl labelControl_Title;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private System.Data.DataColumn _colDiagram;
		private System.Data.DataColumn _colSort;
		private System.Data.DataColumn _colEnable;

		/// <summary>
		/// The design the popup edits; every lookup, localized caption and recorded action goes
		/// through it.
		/// </summary>
		private ICircuitDesign _design;
		/// <summary>
		/// Connector schematic whose child pins are listed and renumbered.
		/// </summary>
		private SchmConn _pinOwnerSchm;

		/// <summary>
		/// Picks the grid's edit mask in SetGridViewDataSource; it is set true in the constructor
		/// and nothing in this class changes it.
		/// </summary>
		private bool _isNumberRule;

		/// <summary>
		/// Pin numbers already taken, keyed by number, first entry wins; SetDataTable turns each
		/// one into a disabled row and uses the keys to skip numbers when auto-numbering.
		/// </summary>
		private Dictionary<int, PinMappingInfo> _usedPinNumberToPinMapInfos;
		/// <summary>
		/// Entity ids whose number cell failed the last CanExcute check, mapped to the text
		/// entered; RowCellStyle paints those cells red.
		/// </summary>
		private Dictionary<string, string> _notNumberMap;
		/// <summary>
		/// Upper bound for valid pin numbers (lower bound is 1), taken from the library cavity
		/// count and lowered to the matched library's count for inline connectors; it stays 0 when
		/// no library is found, so every number is then rejected.
		/// </summary>
		private int _totalPinCount;

		/// <summary>
		/// Null until Run is called; HighlightDraw does nothing while it is null.
		/// </summary>
		private SelectionPopupTool _spTool;

		/// <summary>
		/// The data table is filled here, before Load binds it, and only when the presentor is a
		/// CadControl; otherwise the grid stays empty.
		/// </summary>
		public PnlPinMappingPopup(ICircuitDesign design, SchmConn pinOwnerSchm)
		{
			InitializeComponent();

			_design = design;
			_pinOwnerSchm = pinOwnerSchm;
			_isNumberRule = true;

			_usedPinNumberToPinMapInfos = new Dictionary<int, PinMappingInfo>();
			_notNumberMap = new Dictionary<string, string>();
			_totalPinCount = 0;

			CadControl cad = _design.Presentor as CadControl;

			if (cad != null)
			{
				cad.SizeChanged += CadControl_SizeChanged;

				this.SetLoadPosition();
				this.SetDataTable();
			}

			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Makes the popup's SelectionPopupTool the design's active controller; it always returns
		/// true.
		/// </summary>
		public bool Run(DXPopupMenu cxtPopupMenus)
		{
			_spTool = new SelectionPopupTool(_design, this, cxtPopupMenus);
			_design.Presentor.Controller = _spTool;

			return true;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
				this.DestroyPopup();

			// Enter first closes the cell editor and commits the row so the value being typed is
			// in the data table before the OK click validates it.
			if (keyData == Keys.Return)
			{
				gridView_PinMap.CloseEditor();
				gridView_PinMap.UpdateCurrentRow();
				btnOk.PerformClick();
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer code; the order of columns added to _dataTable matters, because SetDataTable
		/// adds rows positionally and the grid handlers read the entity id from ItemArray[0].
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPinMappingPopup));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gridView_PinMap = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridControl_PinMap = new DevExpress.XtraGrid.GridControl();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.labelControl_Title = new DevExpress.XtraEditors.LabelControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this._colNumber = new System.Data.DataColumn();
			this._colName = new System.Data.DataColumn();
			this._dataSet = new System.Data.DataSet();
			this._dataTable = new System.Data.DataTable();
			this._colEntityId = new System.Data.DataColumn();
			this._colSchmId = new System.Data.DataColumn();
			this._colDiagram = new System.Data.DataColumn();
			this._colSort = new System.Data.DataColumn();
			this._colEnable = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridView_PinMap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_PinMap)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView_PinMap
			// 
			resources.ApplyResources(this.gridView_PinMap, "gridView_PinMap");
			this.gridView_PinMap.GridControl = this.gridControl_PinMap;
			this.gridView_PinMap.Name = "gridView_PinMap";
			this.gridView_PinMap.OptionsView.ShowGroupPanel = false;
			this.gridView_PinMap.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView_PinMap_RowCellStyle);
			this.gridView_PinMap.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_PinMap_ShowingEditor);
			this.gridView_PinMap.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridView_PinMap_KeyUp);
			this.gridView_PinMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_PinMap_MouseUp);
			// 
			// gridControl_PinMap
			// 
			resources.ApplyResources(this.gridControl_PinMap, "gridControl_PinMap");
			this.gridControl_PinMap.AllowDrop = true;
			this.gridControl_PinMap.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControl_PinMap.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_PinMap.EmbeddedNavigator.AccessibleDescription");
			this.gridControl_PinMap.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_PinMap.EmbeddedNavigator.AccessibleName");
			this.gridControl_PinMap.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gridControl_PinMap.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.Anchor")));
			this.gridControl_PinMap.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.BackgroundImage")));
			this.gridControl_PinMap.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.BackgroundImageLayout")));
			this.gridControl_PinMap.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.ImeMode")));
			this.gridControl_PinMap.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.MaximumSize")));
			this.gridControl_PinMap.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.TextLocation")));
			this.gridControl_PinMap.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_PinMap.EmbeddedNavigator.ToolTip");
			this.gridControl_PinMap.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.ToolTipIconType")));
			this.gridControl_PinMap.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_PinMap.EmbeddedNavigator.ToolTipTitle");
			gridLevelNode1.RelationName = "Level1";
			this.gridControl_PinMap.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			this.gridControl_PinMap.MainView = this.gridView_PinMap;
			this.gridControl_PinMap.Name = "gridControl_PinMap";
			this.gridControl_PinMap.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView_PinMap});
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Name = "panel1";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// layoutControl1
			// 
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
			this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
			this.layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode")));
			this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.Image")));
			this.layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta")));
			this.layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta")));
			this.layoutControl1.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.GradientMode")));
			this.layoutControl1.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.Image")));
			this.layoutControl1.Controls.Add(this.gridControl_PinMap);
			this.layoutControl1.Controls.Add(this.labelControl_Title);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// labelControl_Title
			// 
			resources.ApplyResources(this.labelControl_Title, "labelControl_Title");
			this.labelControl_Title.Name = "labelControl_Title";
			this.labelControl_Title.StyleController = this.layoutControl1;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItem1,
			this.layoutControlItem2});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(294, 399);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.Control = this.labelControl_Title;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(274, 18);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
			this.layoutControlItem2.Control = this.gridControl_PinMap;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 18);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(274, 361);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// _colNumber
			// 
			this._colNumber.Caption = "라이브러리 핀";
			this._colNumber.ColumnName = "_colNumber";
			// 
			// _colName
			// 
			this._colName.Caption = "디자인 핀";
			this._colName.ColumnName = "_colName";
			// 
			// _dataSet
			// 
			this._dataSet.DataSetName = "NewDataSet";
			this._dataSet.Tables.AddRange(new System.Data.DataTable[] {
			this._dataTable});
			// 
			// _dataTable
			// 
			this._dataTable.Columns.AddRange(new System.Data.DataColumn[] {
			this._colEntityId,
			this._colSchmId,
			this._colName,
			this._colNumber,
			this._colDiagram,
			this._colSort,
			this._colEnable});
			this._dataTable.TableName = "Table1";
			// 
			// _colEntityId
			// 
			this._colEntityId.Caption = "Entity ID";
			this._colEntityId.ColumnName = "_colEntityId";
			// 
			// _colSchmId
			// 
			this._colSchmId.Caption = "Schm ID";
			this._colSchmId.ColumnName = "_colSchmId";
			// 
			// _colDiagram
			// 
			this._colDiagram.Caption = "다이어그램";
			this._colDiagram.ColumnName = "_colDiagram";
			// 
			// _colSort
			// 
			this._colSort.Caption = "Sort";
			this._colSort.ColumnName = "_colSort";
			this._colSort.DataType = typeof(int);
			// 
			// _colEnable
			// 
			this._colEnable.Caption = "Enable";
			this._colEnable.ColumnName = "_colEnable";
			this._colEnable.DataType = typeof(bool);
			// 
			// PnlPinMappingPopup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PnlPinMappingPopup";
			this.Load += new System.EventHandler(this.PnlPinMappingPopup_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridView_PinMap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl_PinMap)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region EVENT

		/// <summary>
		/// Binding and skinning wait for Load because SetSkin reads ParentForm, which exists only
		/// once the control is hosted.
		/// </summary>
		private void PnlPinMappingPopup_Load(object sender, EventArgs e)
		{
			this.SetGridViewDataSource();

			this.SetSkin();
		}

		/// <summary>
		/// Keeps the popup pinned to the top right when the CAD control resizes; DestroyPopup
		/// removes this handler.
		/// </summary>
		private void CadControl_SizeChanged(object sender, EventArgs e)
		{
			this.SetLoadPosition();
		}

		/// <summary>
		/// Right-aligns the popup at the top of the surface: a surface width of 1200 and a popup
		/// width of 300 put it at (900, 0).
		/// </summary>
		private void SetLoadPosition()
		{
			CadControl cad = _design.Presentor as CadControl;

			if (cad == null)
				return;

			int x = cad.SurfaceWidth - this.Width;
			int y = 0;

			this.Location = new Point(x, y);
		}

		private void SetSkin()
		{
			string skinName = this.LookAndFeel.ActiveSkinName;
			this.LookAndFeel.SetSkinStyle(skinName);

			this.BackColor = this.ParentForm.BackColor;
		}

		/// <summary>
		/// Binds the already filled table, localizes the visible captions and makes only the number
		/// column editable; sorting is turned off so the order set by DefaultView.Sort in
		/// SetDataTable stays.
		/// </summary>
		private void SetGridViewDataSource()
		{
			if (_dataTable == null)
				return;

			_colName.Caption = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.Name);
			_colNumber.Caption = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.No);
			_colDiagram.Caption = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.Sheet);

			gridControl_PinMap.DataSource = _dataTable;
			gridView_PinMap.PopulateColumns();

			gridView_PinMap.OptionsCustomization.AllowSort = false;
			gridView_PinMap.OptionsView.ShowGroupPanel = false;

			DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ite = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

			// With the number rule the editor takes one to three digits; range and duplicate
			// checks are left to CanExcute.
			if (_isNumberRule)
				ite.Mask.EditMask = "[0-9]{1,3}";

			else
				ite.Mask.EditMask = "[A-Z]";

			ite.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;

			gridView_PinMap.Columns[_colNumber.ColumnName].ColumnEdit = ite;

			gridView_PinMap.Columns[_colName.ColumnName].OptionsColumn.AllowEdit = false;
			gridView_PinMap.Columns[_colNumber.ColumnName].OptionsColumn.AllowEdit = true;
			gridView_PinMap.Columns[_colDiagram.ColumnName].OptionsColumn.AllowEdit = false;

			// Ids, sort key and enable flag are kept as hidden columns because the handlers and
			// ExcutePinUpdator read them back from the rows.
			gridView_PinMap.Columns[_colEntityId.ColumnName].Visible = false;
			gridView_PinMap.Columns[_colSchmId.ColumnName].Visible = false;
			gridView_PinMap.Columns[_colSort.ColumnName].Visible = false;
			gridView_PinMap.Columns[_colEnable.ColumnName].Visible = false;

			gridView_PinMap.FocusRectStyle = DrawFocusRectStyle.None;
			gridView_PinMap.BestFitColumns();
		}

		/// <summary>
		/// Fills _dataTable in two passes: first one enabled row per pin entity under the
		/// connector, then one disabled row per taken number. It returns early, leaving the table
		/// empty, when the connector has no connectivity, pack entity, library id or cavities, or
		/// when an inline connector fails the library match.
		/// </summary>
		private void SetDataTable()
		{
			SchmConn srcSchm = _pinOwnerSchm;
			EntityConn pinCvty = FindQueries.Cvty(_design, srcSchm);

			if (pinCvty == null)
				return;

			EntityPack pinOwnerPinEnt = FindQueries.EntityByCvty<EntityPack>(_design, pinCvty);

			if (pinOwnerPinEnt == null)
				return;

			if (string.IsNullOrEmpty(pinOwnerPinEnt.LibraryId))
				return;

			Localization.MenuLocalizer localizer = _design.App.Localizer;

			Pair<DataTable, DataRow> ownrDtDr = MemCachedPartLib.LstDtDr(pinOwnerPinEnt.LibraryId);
			_totalPinCount = MemCachedPartLib.NumOfCavities(ownrDtDr);

			if (_totalPinCount <= 0)
				return;

			string defaultStr = localizer.GetCaption(LocalizationPackage.MenuStrings.Pin);

			labelControl_Title.Text = defaultStr + ": [1 ~ " + _totalPinCount + "]";

			// For inline connectors the connected library must match; a match with cavities lowers
			// _totalPinCount to the smaller count (e.g. 12 and 8 give 8) and clears the error, and
			// any other outcome shows the error and stops.
			if (BoolQueries.InlineConnector(pinOwnerPinEnt, pinCvty))
			{
				string error = localizer.GetCaption(LocalizationPackage.MenuStrings.DontMatchFunctionalSchematic);
				EntityPack libEnt = null;

				if (LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, pinCvty, out libEnt))
				{
					if (libEnt != null)
					{
						Pair<DataTable, DataRow> childDtDr = MemCachedPartLib.LstDtDr(libEnt.LibraryId);
						int matchPinCount = MemCachedPartLib.NumOfCavities(childDtDr);

						if (matchPinCount > 0)
						{
							if (matchPinCount < _totalPinCount) _totalPinCount = matchPinCount;

							labelControl_Title.Text += " / Matchs: [1 ~ " + matchPinCount + "]";
							error = string.Empty;
						}

						else
						{
							error += " [" + libEnt.Name + "]";
						}
					}
				}

				else
				{
					if (libEnt != null)
					{
						error += " [" + libEnt.Name + "]";
					}
				}

				if (!string.IsNullOrEmpty(error))
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(error, localizer.GetCaption(LocalizationPackage.MenuStrings.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// Numbers used by child designs come first; entries without a pin entity or with a
			// number of 0 or less are ignored.
			List<PinMappingInfo> usedPinMaps = FindQueries.AllDesignChildPinMapInfos(_design, _design.Project.ShareEntityMgrFromMemory, pinCvty);

			if (usedPinMaps == null)
				return;

			foreach (PinMappingInfo mapOne in usedPinMaps)
			{
				if (mapOne.PinEnt == null)
					continue;

				int number = mapOne.PinEnt.Number;

				if (number <= 0)
					continue;

				if (_usedPinNumberToPinMapInfos.ContainsKey(number))
					continue;

				_usedPinNumberToPinMapInfos.Add(number, mapOne);
			}

			PinManager usedPinMgr = null;

			// A non-shared connector discards a pin manager that already holds mapped numbers, so
			// only the child pin maps above count as taken; a shared one reads the shared manager.
			if (!pinCvty.Shared)
			{
				usedPinMgr = _design.Project.FindPinManager(pinOwnerPinEnt.Id, false);
				
				if (usedPinMgr != null && usedPinMgr.MappedPinNumberCount > 0)
				{
					_design.Project.RmvPinManager(pinOwnerPinEnt.Id);
					usedPinMgr = null;
				}
			}

			else
			{
				usedPinMgr = _design.Project.FindPinManager(pinOwnerPinEnt.Id, true);
			}

			if (usedPinMgr != null)
			{
				IEnumerable<int> usedPerPins = usedPinMgr.PinNumbers;

				// Each manager number not yet taken is checked against the shared pin records of
				// the live designs, stopping at the first design that has it. In this design with
				// a false flag the number is treated as free; in another design the label gets
				// that design's name; if no design has it the label stays "N/A".
				foreach (int usedPinNumber in usedPerPins)
				{
					if (_usedPinNumberToPinMapInfos.ContainsKey(usedPinNumber))
						continue;

					string usedDgm = "N/A";

					foreach (KeyValuePair<string, ICircuitDesign> one in _design.App.LiveDesigns)
					{
						ICircuitDesign designOne = one.Value;
						ShareUsedPinNumberEntity sufEnt = designOne.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pinOwnerPinEnt.Id);

						if (sufEnt == null)
							continue;

						if (sufEnt.FlagByNumbers.ContainsKey(usedPinNumber))
						{
							if (designOne.Id.Equals(_design.Id))
							{
								if (!sufEnt.FlagByNumbers[usedPinNumber])
									usedDgm = string.Empty;
							}

							else
							{
								usedDgm += " (Has been used in " + designOne.Name + ")";
							}

							break;
						}
					}

					if (string.IsNullOrEmpty(usedDgm))
						continue;

					// A placeholder pin named after its number stands for the taken number, so the
					// second pass can show it like a real pin.
					PinEntity virtualEnt = new PinEntity();
					virtualEnt.Name = usedPinNumber.ToString();
					virtualEnt.Number = usedPinNumber;

					PinMappingInfo virtualMapInfo = new PinMappingInfo(virtualEnt, usedDgm);

					_usedPinNumberToPinMapInfos.Add(usedPinNumber, virtualMapInfo);
				}
			}

			int unUsedPinNumber = 0;

			Dictionary<string, int> flagDict = new Dictionary<string, int>();

			// Only child schematics of type 1000 that resolve to a pin entity become rows, and
			// flagDict keeps one row per pin entity even when several children point at it.
			foreach (string childId in _pinOwnerSchm.ChildIds.Keys)
			{
				SchmConn childSchm = FindQueries.Schm(_design, childId);

				if (childSchm == null)
					continue;

				if (childSchm.Type != 1000)
					continue;

				EntityConn cvty = FindQueries.Cvty(_design, childSchm);

				if (cvty == null)
					continue;

				PinEntity pinEnt = FindQueries.EntityByCvty<PinEntity>(_design, cvty);

				if (pinEnt == null)
					continue;

				if (flagDict.ContainsKey(pinEnt.Id))
					continue;

				flagDict.Add(pinEnt.Id, 0);

				string pinEntId = pinEnt.Id;
				string childSchmId = childSchm.Id;
				string pinName = pinEnt.Name;
				int pinNumber = pinEnt.Number;

				// Pins without a number get the next free one above the last one handed out: with
				// taken numbers {1, 2, 4}, the first unnumbered pin gets 3 and the second gets 5.
				// The result is not capped at _totalPinCount; CanExcute rejects it later.
				if (pinEnt.Number <= 0)
				{
					unUsedPinNumber++;

					pinNumber = this.GetUnUsedPinNumber(_usedPinNumberToPinMapInfos, unUsedPinNumber);
					unUsedPinNumber = pinNumber;
				}

				// Editable row: empty diagram text, the number doubling as sort key, and enable
				// set to true.
				_dataTable.Rows.Add(
					pinEntId,
					childSchmId,
					pinName,
					pinNumber,
					string.Empty,
					pinNumber,
					true);
			}

			// Taken numbers become read-only rows carrying the diagram text that explains where
			// each one is used; pins already listed in the first pass are skipped.
			foreach (KeyValuePair<int, PinMappingInfo> pair in _usedPinNumberToPinMapInfos)
			{
				PinEntity usedPinEnt = pair.Value.PinEnt;

				string virtualPinName = usedPinEnt.Name;
				int virtualPinNumber = usedPinEnt.Number;
				string virtualPinUsedDgm = pair.Value.UsedDiagramName;

				if (flagDict.ContainsKey(usedPinEnt.Id))
					continue;

				if (virtualPinNumber <= 0)
					continue;

				flagDict.Add(usedPinEnt.Id, 0);

				_dataTable.Rows.Add(
					usedPinEnt.Id,
					string.Empty,
					virtualPinName,
					virtualPinNumber,
					virtualPinUsedDgm,
					virtualPinNumber,
					false);
			}

			// Editable rows have an empty diagram text, so they sort ahead of the taken rows;
			// within each group rows follow the pin number.
			_dataTable.DefaultView.Sort = _colDiagram.ColumnName + " Asc, " + _colSort.ColumnName + " Asc";
		}

		/// <summary>
		/// Returns the smallest integer not below pinNumber that is not a key of the map, recursing
		/// once for each consecutive taken number.
		/// </summary>
		private int GetUnUsedPinNumber(Dictionary<int, PinMappingInfo> usedPinNumberMap, int pinNumber)
		{
			if (!usedPinNumberMap.ContainsKey(pinNumber))
				return pinNumber;

			int num = pinNumber + 1;

			return GetUnUsedPinNumber(usedPinNumberMap, num);
		}

		#endregion

		#region GridView

		/// <summary>
		/// Disabled rows are grayed as a whole; on enabled rows only the number cell is colored,
		/// red when the last CanExcute flagged that entity. The diaSort variable holds the enable
		/// flag.
		/// </summary>
		private void gridView_PinMap_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			object diaEntId = gridView_PinMap.GetRowCellValue(e.RowHandle, gridView_PinMap.Columns[_colEntityId.ColumnName]);
			object diaSort = gridView_PinMap.GetRowCellValue(e.RowHandle, gridView_PinMap.Columns[_colEnable.ColumnName]);

			if (diaSort != null && System.Convert.ToBoolean(diaSort) == false)
			{
				e.Appearance.ForeColor = Color.Gray;
				e.Appearance.BackColor = Color.LightGray;
				e.Appearance.BackColor2 = Color.LightGray;
			}

			else
			{
				if (e.Column.FieldName.Equals(_colNumber.ColumnName))
				{
					if (diaEntId != null && _notNumberMap.ContainsKey(diaEntId.ToString()))
						e.Appearance.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Blocks editing on the disabled rows that stand for taken numbers.
		/// </summary>
		private void gridView_PinMap_ShowingEditor(object sender, CancelEventArgs e)
		{
			GridView gridView = sender as GridView;

			object diaSort = gridView_PinMap.GetRowCellValue(gridView.FocusedRowHandle, gridView_PinMap.Columns[_colEnable.ColumnName]);

			if (diaSort == null) return;

			if (System.Convert.ToBoolean(diaSort) == false)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Keyboard navigation highlights the focused pin on the drawing, the same way MouseUp
		/// does.
		/// </summary>
		private void gridView_PinMap_KeyUp(object sender, KeyEventArgs e)
		{
			GridView gridView = sender as GridView;

			if (gridView == null || gridView.FocusedValue == null)
				return;

			DataRowView rowView = gridView.GetFocusedRow() as DataRowView;

			if (rowView == null)
				return;

			// Column 0 is the entity id because _colEntityId is the first column added to the
			// table.
			string entityId = rowView.Row.ItemArray[0].ToString();

			this.HighlightDraw(entityId);
		}

		private void gridView_PinMap_MouseUp(object sender, MouseEventArgs e)
		{
			GridView gridView = sender as GridView;

			if (gridView == null || gridView.FocusedValue == null)
				return;

			DataRowView rowView = gridView.GetFocusedRow() as DataRowView;

			if (rowView == null)
				return;

			string entityId = rowView.Row.ItemArray[0].ToString();

			this.HighlightDraw(entityId);
		}

		#endregion

		#region IPopupController

		/// <summary>
		/// The popup closes only after validation passes; on failure it stays open with the bad
		/// cells marked.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (this.CanExcute())
			{
				this.ExcutePinUpdator();

				this.DestroyPopup();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DestroyPopup();
		}

		/// <summary>
		/// Unhooks the resize handler, removes and disposes the popup, then restores selection mode
		/// and clears selections on the CAD control. When the presentor is not a CadControl it
		/// returns without disposing.
		/// </summary>
		public void DestroyPopup()
		{
			CadControl cad = _design.Presentor as CadControl;

			if (cad == null)
				return;

			cad.SizeChanged -= CadControl_SizeChanged;

			if (cad.Controls.Contains(this))
			{
				cad.Controls.Remove(this);
				cad.Focus();
			}

			this.Dispose();

			cad.View.RestoreSelectionMode();
			cad.SelectionService.ClearAllSelections();
		}

		#endregion

		#region Comm

		/// <summary>
		/// Highlights every schematic of the entity that has a figure on the highlight layer; it
		/// returns false when Run has not been called or the id is empty.
		/// </summary>
		private bool HighlightDraw(string entityId)
		{
			if (_spTool == null || string.IsNullOrEmpty(entityId))
				return false;

			List<SchmConn> schms = FindQueries.Schms(_design, entityId);
			ILayer hightLightLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.HighlightLayer);

			List<IFigure> srcFigs = new List<IFigure>();

			foreach (SchmConn schm in schms)
			{
				IFigure schmFig = hightLightLayer.FindFigure(schm.Id);

				if (schmFig == null)
					continue;

				srcFigs.Add(schmFig);
			}

			_spTool.HighlightDraw(srcFigs);

			return true;
		}

		/// <summary>
		/// Rebuilds _notNumberMap from scratch on each call, then flags numbers that are not
		/// integers, lie outside 1 to _totalPinCount, or appear on more than one row. Disabled rows
		/// take part, so typing a taken number flags both rows: with rows A=3, B=3 and a gray row
		/// at 5, A and B are flagged.
		/// </summary>
		private bool CanExcute()
		{
			_notNumberMap = new Dictionary<string,string>();

			Dictionary<string, List<string>> numberMap = new Dictionary<string, List<string>>();

			for (int i = 0; i < _dataTable.Rows.Count; i++)
			{
				string entId = _dataTable.Rows[i][_colEntityId].ToString();
				string entNumber = _dataTable.Rows[i][_colNumber].ToString();

				int result = 0;

				if (!int.TryParse(entNumber, out result) || string.IsNullOrEmpty(entNumber))
				{
					if (!_notNumberMap.ContainsKey(entId))
						_notNumberMap.Add(entId, entNumber);
				}

				else
				{
					if (result <= 0 || result > _totalPinCount)
					{
						if (!_notNumberMap.ContainsKey(entId))
							_notNumberMap.Add(entId, entNumber);  // Range를 벗어났다
					}
				}

				// Duplicates are grouped by the entered text, not by its integer value.
				if (!numberMap.ContainsKey(entNumber))
					numberMap.Add(entNumber, new List<string>() { entId });
				else
					numberMap[entNumber].Add(entId);
			}

			foreach (KeyValuePair<string, List<string>> pair in numberMap)
			{
				string entNumber = pair.Key;
				List<string> entIds = pair.Value;

				// 선정한 번호가 하나라면 나무 추가작업을 할 필요가 없다.
				if (!(entIds.Count > 1))
					continue;

				foreach (string entId in entIds)
				{
					if (_notNumberMap.ContainsKey(entId))
						continue;

					_notNumberMap.Add(entId, entNumber);    // 개수가 2개 이상이면 모두 에러이다.
				}
			}

			// Any flagged entry blocks execution; the message is shown and focus goes back to the
			// grid so the red cells are visible.
			if (_notNumberMap.Count > 0)
			{
				Localization.MenuLocalizer localizer = _design.App.Localizer;
				string ps = localizer.GetCaption(LocalizationPackage.MenuStrings.InvalidPinNumber);

				DevExpress.XtraEditors.XtraMessageBox.Show(ps, localizer.GetCaption(LocalizationPackage.MenuStrings.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
				gridView_PinMap.Focus();

				return false;
			}

			else
				return true;
		}

		/// <summary>
		/// Builds old/new pin pairs for each enabled row whose number changed and is in range, then
		/// records the pin mapping and name edits together in one transaction.
		/// </summary>
		private void ExcutePinUpdator()
		{
			if (_pinOwnerSchm == null || _dataTable.Rows.Count <= 0)
				return;

			RequestPinNameLinker requestPin = new RequestPinNameLinker(_design, _pinOwnerSchm.Id);
			
			List<Pair<EntityPack, EntityPack>> descEnts = new List<Pair<EntityPack, EntityPack>>();
			List<Pair<EntityPack, EntityPack>> srcEnts = new List<Pair<EntityPack, EntityPack>>();

			for (int i = 0; i < _dataTable.Rows.Count; i++)
			{
				string entId = _dataTable.Rows[i][_colEntityId].ToString();
				string entSchmId = _dataTable.Rows[i][_colSchmId].ToString();

				string entName = _dataTable.Rows[i][_colName].ToString();
				string entNumber = _dataTable.Rows[i][_colNumber].ToString();

				object objEnable = _dataTable.Rows[i][_colEnable];

				if (!System.Convert.ToBoolean(objEnable))
					continue;

				// A row whose name already equals its number text is treated as unchanged.
				if (string.IsNullOrEmpty(entNumber) || entName.Equals(entNumber))
					continue;					// 서로 동일하거나 엠티이면 패스

				int result = 0;
				
				if (!int.TryParse(entNumber, out result))
					continue;

				if (result <= 0 || result > _totalPinCount)
					continue;

				SchmConn schmOne = FindQueries.Schm(_design, entSchmId);
				PinEntity pinOne = FindQueries.EntityById<PinEntity>(_design, entId);

				if (schmOne == null || pinOne == null)
					continue;

				PinEntity newPinOne = new PinEntity(pinOne);
				newPinOne.Name = entNumber;
				newPinOne.Number = result;

				descEnts.Add(new Pair<EntityPack, EntityPack>() { FirstItem = pinOne, SecondItem = newPinOne });

				// When the pin's schematic has inner matches, only the first match is updated:
				// with a parent it takes the name of the linker's pin request for the new number,
				// and for an inline connector it copies the new number directly.
				if (schmOne.ExistInnerMatchs)
				{
					string matchSchmId = schmOne.InnerMatchIds.First().Key;
					SchmConn matchSchm = FindQueries.Schm(_design, matchSchmId);

					if (matchSchm == null)
						continue;

					PinEntity matchPin = FindQueries.EntityBySchmId<PinEntity>(_design, matchSchmId);

					if (matchPin == null)
						continue;

					if (_pinOwnerSchm.ExistParent)
					{
						PinRequest requestOne = requestPin.FindPinRequest(newPinOne.Name);

						if(requestOne != null && !string.IsNullOrEmpty(requestOne.Name))
						{
							PinEntity newMatchPin = new PinEntity(matchPin);
							newMatchPin.Name = requestOne.Name;

							int number = 0;

							if (int.TryParse(requestOne.Name, out number))
								newMatchPin.Number = number;

							srcEnts.Add(new Pair<EntityPack, EntityPack>() { FirstItem = matchPin, SecondItem = newMatchPin });
						}
					}

					if (_pinOwnerSchm.Inline)
					{
						PinEntity newMatchPin = new PinEntity(matchPin);
						newMatchPin.Name = entNumber;
						newMatchPin.Number = result;
						
						srcEnts.Add(new Pair<EntityPack, EntityPack>() { FirstItem = matchPin, SecondItem = newMatchPin });
					}
				}
			}
			
			List<AbstractAction> actions = new List<AbstractAction>();
			actions.Add(new UpdatePinMappingAction(_design, _pinOwnerSchm, descEnts));

			// NEED ONLY 1 DEPTH
			SchmConn anotherSchm = null;

			// When the connector is both under a parent and inline, the inline match replaces the
			// parent as the second schematic to update.
			if (_pinOwnerSchm.ExistParent)
				anotherSchm = FindQueries.Schm(_design, _pinOwnerSchm.ParentId);

			if (_pinOwnerSchm.Inline)
				anotherSchm = FindQueries.Schm(_design, _pinOwnerSchm.MatchIds.First().Key);

			if (anotherSchm != null)
				actions.Add(new UpdatePinMappingAction(_design, anotherSchm, srcEnts));

			List<Pair<EntityPack, EntityPack>> bothEnts = new List<Pair<EntityPack, EntityPack>>();
			bothEnts.AddRange(descEnts);
			bothEnts.AddRange(srcEnts);

			// One rename action covers both the connector's pins and their matched pins.
			actions.Add(new EditNameAction(_design, bothEnts, null));

			ActionManager navigator = _design.ActionManager;

			// Disposing the transaction groups the recorded actions into a single undo step.
			using (Transaction tr = Transaction.Create(navigator))
			{
				foreach (AbstractAction action in actions)
				{
					navigator.RecordAction(action);
				}
			}

			// The list always holds at least two actions, so the property panel and a full redraw
			// are refreshed after every run that gets past the empty-table check.
			if (actions.Count > 0)
			{
				_design.App.ActivateProperty(true);
				_design.Presentor.View.RenderAll(true);
			}
		}
		
		#endregion
	}
}
