/*
 * Shows the connectors of a set of connector managers in a read-only grid and starts a wiring tool
 * for whichever one the user double-clicks. Each row carries a hidden LibraryId used to find its
 * manager in the dictionary passed to the constructor. A double-click stores that id and manager
 * in fields, may ask for confirmation, and, when no connector figure is selected, makes a
 * HilightPickingTool the presenter's controller. When that tool reports a collision, the stored
 * manager gets its NodeSchm from the hit figure and a ConnectorWithWireListTool replaces the
 * controller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Design; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.CreationTool.MFG;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmConnectorView : XtraForm
    {
        /// <summary>
        /// Design whose presenter controller is swapped by the double-click and collision handlers.
        /// </summary>
        private ICircuitDesign _design = null;
        private Dictionary<string, ConnectorManager> _cms = null;
        /// <summary>
        /// Manager and id chosen by the last double-click, kept for the later collision callback.
        /// </summary>
        private ConnectorManager _cm = null;
        private DataTable _tbl = null;
        private string _libraryId = null;

        private GridControl gridControl1;
        private GridView gridView1;
        private System.ComponentModel.IContainer components = null;

        public FrmConnectorView( ICircuitDesign design
                               , Dictionary<string
                               , ConnectorManager> cms)
        {
            InitializeComponent();
            _design = design;
            _cms = cms;
            SetConnectorWithWireList();
        }

        private void SetConnectorWithWireList()
        {
            _tbl = GetDataTable();
            foreach (ConnectorManager cm in _cms.Values)
            {
                // Managers with no connector model are skipped and get no row.
                if (cm.ConnectorM == null)
                {
                    continue;
                }
                DataRow row = _tbl.NewRow();
                row["LibraryId"] = cm.ConnectorM.LibraryId;
                row[Col.Name] = cm.ConnectorM.Name;
                _tbl.Rows.Add(row);
            }
            // Clearing the data source before assigning the new table makes the grid bind to it
            // afresh.
            gridControl1.DataSource = null;
            gridControl1.DataSource = _tbl;
            gridView1.BestFitColumns();
            // This method runs only from the constructor, so the handler is attached once.
            gridView1.MouseDown += gridView1_MouseDown;
            // LibraryId is hidden; the visible Name column is left-aligned and made non-editable.
            foreach (GridColumn column in ((ColumnView)gridControl1.Views[0]).Columns)
            {
                if (column.FieldName == "LibraryId")
                {
                    column.Visible = false;
                }
                else
                {
                    column.AppearanceHeader.Options.UseTextOptions = true;
                    column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }
            }
        }

        private DataTable GetDataTable()
        {
            // Both columns are added by name only, so they hold strings.
            var tbl = new DataTable { Columns = { "LibraryId", Col.Name } };
            return tbl;
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Single clicks are ignored; only a double-click starts picking.
            if (e.Clicks < 2) return;
            var hitInfo = gridView1.CalcHitInfo(e.X, e.Y);
            if (hitInfo == null) return;
            var val = gridView1.GetRowCellValue(hitInfo.RowHandle, "LibraryId");
            if ( val != null)
            {
                _libraryId = val.ToString();
                // An id that is not a key in the dictionary stops here, leaving _libraryId set but
                // _cm unchanged.
                if (!_cms.ContainsKey(_libraryId)) return;
                _cm = _cms[_libraryId];

                if (_cm == null) return;
                // Ids already in ExecuteIds need a Yes before going on; answering No cancels the
                // pick.
                if (_design.ExecuteIds != null)
                {
                    if (_design.ExecuteIds.ContainsKey(_libraryId))
                    {
                        string caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONFIRM_ExecuteWires);
                        DialogResult dr = XtraMessageBox.Show(caption, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No) return;
                    }
                }
                var figure = _design.Presentor.SelectionService.GetSingleSelectedFigure((int)CircuitFigCat.Connector);   // an MFG connector figure (-8000)
                // If a connector figure is already selected, no picking tool is started.
                if (figure == null)
                {
                    HilightPickingTool objHilightPicking = new HilightPickingTool(_design, MfgLayerCategory.Schematic.ToString());
                    _design.Presentor.Controller = objHilightPicking;
                    // Each double-click creates a new picking tool and subscribes to its collision
                    // event.
                    objHilightPicking.CollisionOccured += hp_CollisionOccured;
                }
            }
        }

        void hp_CollisionOccured(ICollisionChecker collCheck)
        {
            if (_cm == null) return;
            // With no collision figure, NodeSchm keeps its previous value but the wire list tool
            // is still started.
            if (collCheck.CollisionFigure != null) _cm.NodeSchm = CircuitDesignPackage.FindQueries.Schm(_design, collCheck.CollisionFigure);
            if (string.IsNullOrEmpty(_libraryId)) return;
            ConnectorWithWireListTool tool = new ConnectorWithWireListTool(_design, _cm, _libraryId);
            _design.Presentor.Controller = tool;
        }

        /// <summary>
        /// Frees the designer components container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectorView));
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            ((ISupportInitialize)this.gridControl1).BeginInit();
            ((ISupportInitialize)this.gridView1).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = (DefaultBoolean)resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip");
            this.gridControl1.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("gridControl1.EmbeddedNavigator.Anchor");
            this.gridControl1.EmbeddedNavigator.BackgroundImage = (Image)resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage");
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout");
            this.gridControl1.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode");
            this.gridControl1.EmbeddedNavigator.MaximumSize = (Size)resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize");
            this.gridControl1.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation");
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = (ToolTipIconType)resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType");
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FrmConnectorView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FrmConnectorView";
            this.ShowIcon = false;
            this.TopMost = true;
            ((ISupportInitialize)this.gridControl1).EndInit();
            ((ISupportInitialize)this.gridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
