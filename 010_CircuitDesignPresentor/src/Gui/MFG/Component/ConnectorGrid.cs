/*
 * A DevExpress user control that lists connectors in a grid and works in one of two modes, chosen
 * by the constructor. The project constructor loads the project's connector names from the
 * database without empty or repeated names; clicking a row writes the name into the owning popup
 * editor and closes it. The design constructor lists the given ConnectorManagers by library id and
 * name. Double-clicking one stores it in `_cm` and `_libraryId`, asks for confirmation if
 * ExecuteIds already holds that id, and, with no figure singly selected, starts a picking tool.
 * That tool's collision callback reads `_cm` and `_libraryId` later. Whether `_cms` is null
 * decides which mode the mouse handler follows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.CreationTool.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using Localization;
using LocalizationPackage;
using NetDataPkg;

namespace CircuitDesignPresentor.Gui.MFG.Component
{      
   [Localizable(true)]
   public class ConnectorGrid : XtraUserControl
   {
      #region Members

      #region Private Fields

      // Common
      private PopupContainerControl _pcc;
      /// <summary>
      /// Used as a set: a name is added only the first time it is seen.
      /// </summary>
      private Dictionary<string, string> _dupNames;
      private string _projectId;
      private ICircuitDesign _design;
      /// <summary>
      /// Null in popup mode; the mouse handler uses this to pick its branch.
      /// </summary>
      private Dictionary<string, ConnectorManager> _cms;    // LibraryID, ConnectorManager
                                                            // Connector with Wire Tab
      private ConnectorManager _cm;
      /// <summary>
      /// Set on double-click together with `_cm`, and read later by hp_CollisionOccured when the
      /// picking tool reports a hit.
      /// </summary>
      private string _libraryId;

      private GridControl gridConnCtrl;
      private GridView gridConnView;
      private IContainer components = null;
      #endregion

      #region Public Properties

      public GridView ConnView { get { return gridConnView; } }
      public GridControl ConnCtrl { get { return gridConnCtrl; } }
      #region For Bom Editor
      public string ConnName { get; set; }
      /// <summary>
      /// Created only by the design constructor, so it stays null in popup mode.
      /// </summary>
      public Dictionary<string, string> ExecuteIds { get; set; }
      #endregion

      #endregion

      #endregion

      #region Constructors

      public ConnectorGrid( string projectId, PopupContainerControl pcc )
      {
         InitializeComponent();

         _projectId = projectId;
         _pcc       = pcc;
         _dupNames  = new Dictionary<string, string>();


         _cms       = null;

         // Loads and binds the list; it needs `_projectId` and `_dupNames` to be set first.
         Init();
      }
      #region For Connector with Wire Editor
      public ConnectorGrid(ICircuitDesign design, Dictionary<string, ConnectorManager> cms)
      {
         InitializeComponent();

         _design      = design;
         _cms         = cms;

         ExecuteIds = new Dictionary<string, string>();

         SetConnectorWithWireList();
      }
      #endregion

      #endregion

      #region Private Methods

      /// <summary>
      /// If the project is missing, the method returns without touching DataSource. If the manager
      /// is missing or has no entities, the grid is cleared. In all three cases MouseDown is never
      /// attached. For example, entities named "J1", "J1" and "" show one row, J1.
      /// </summary>
      private void Init()
      {
         ArrayList connNames = new ArrayList();
         // The project and its managers are read where ProjectDAO saves them.
         string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
         var prj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, _projectId);
         if (prj == null) return;

         var entMgr = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, prj.ConnListMgrId);
         if (entMgr == null)
         {
            gridConnCtrl.DataSource = null;

            return;
         }
         if (entMgr.Entities == null || entMgr.Entities.Count == 0)
         {
            gridConnCtrl.DataSource = null;

            return;
         }

         ConnectorData conn;
         foreach (var ent in entMgr.Entities.Values)
         {
            conn = ent as ConnectorData;
            if (conn == null) continue;
            if (string.IsNullOrEmpty(conn.Name)) continue;
            if (_dupNames.ContainsKey(conn.Name)) continue;  // 중복 제거

            connNames.Add( conn.Name );
            _dupNames.Add(conn.Name, conn.Name);
         }


         // Binding an ArrayList of strings makes GetRow return the name itself, which the popup
         // branch of the mouse handler relies on.
         this.gridConnCtrl.DataSource = connNames;
         this.gridConnView.BestFitColumns();
         this.gridConnView.MouseDown += gridConnView_MouseDown;
      }

      #region For Connector with Wire Editor
      /// <summary>
      /// Managers whose ConnectorM is null get no row.
      /// </summary>
      private void SetConnectorWithWireList()
      {
         DataTable dt = new DataTable();
         dt.Columns.Add("LibraryId");
         dt.Columns.Add(Col.Name);

         DataRow dr;
         foreach (ConnectorManager cm in _cms.Values)
         {
            if (cm.ConnectorM == null) continue;
            
            dr = dt.NewRow();
            dr["LibraryId"]  = cm.ConnectorM.LibraryId;
            dr[Col.Name] = cm.ConnectorM.Name;
            dt.Rows.Add(dr);


         }

         this.gridConnCtrl.DataSource = dt;
         this.gridConnView.BestFitColumns();
         this.gridConnView.MouseDown += gridConnView_MouseDown;


         // Views[0] is gridConnView, the only view added in InitializeComponent. The hidden
         // LibraryId column can still be read through GetRowCellValue.
         foreach (GridColumn column in gridConnCtrl.Views[0].Columns)
         {
            if (column.FieldName == "LibraryId")
            {
               column.Visible = false;
            }
            else
            {
               column.AppearanceHeader.Options.UseTextOptions = true;
               column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
               column.OptionsColumn.AllowEdit = false;
               column.OptionsColumn.ReadOnly = true;
            }
         }
      }

      #region GridView Events

      private void gridConnView_MouseDown( object sender, MouseEventArgs e )
      {
         GridHitInfo hit = this.gridConnView.CalcHitInfo(e.X, e.Y);
         // Clicks outside data rows, such as on headers or empty space, are ignored.
         if (!hit.InRow) return;
         

         #region Connector Tap

         if (_cms == null)
         {
            #region Wire Tap
            string value = this.gridConnView.GetRow(hit.RowHandle) as string;
            // The name is written back only when the popup is attached to an editor.
            if ( _pcc.OwnerEdit != null )
            {
               ConnName = value;
               _pcc.OwnerEdit.Text = value;
               _pcc.OwnerEdit.ClosePopup();
            }
            #endregion
         }

         #endregion

         #region Connector with Wire Tab

         else
         {
            // In this mode only a double-click acts; a single click does nothing.
            if (e.Clicks < 2) return;
            if (hit == null) return;
            object value = this.gridConnView.GetRowCellValue(hit.RowHandle, "LibraryId");
            if( value != null )
            {
               _libraryId = value.ToString();
               if (!_cms.ContainsKey(_libraryId)) return;
               _cm = _cms[_libraryId];
               if (_cm == null) return;
               // An id already in ExecuteIds asks for confirmation; answering No aborts, and Yes
               // carries on as for a new id.
               if (ExecuteIds.ContainsKey(_libraryId))
               {
                  string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AlreadyExist_ConnectorWithWire);
                  DialogResult diagResult = XtraMessageBox.Show(
                        message,
                        string.Empty,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                  if (diagResult == DialogResult.No)
                     return;
               }

               IFigure conn = _design.Presentor.SelectionService.GetSingleSelectedFigure(-7000);
               // When a figure is already singly selected, nothing more happens here.
               if (conn == null)
               {
                  var tool = new HilightPickingTool(_design, MfgLayerCategory.Connectors.ToString());
                  _design.Presentor.Controller = tool;
                  // The handler is attached to each newly created tool.
                  tool.CollisionOccured += hp_CollisionOccured;
               }
            }
         }

         #endregion
      }
      
      /// <summary>
      /// NodeSchm is replaced only when a figure was hit, so a miss keeps the previous value. The
      /// controller always switches to ConnectorWithWireListTool, using the manager and library id
      /// from the last double-click.
      /// </summary>
      private void hp_CollisionOccured( ICollisionChecker collCheck )
      {
         if( collCheck.CollisionFigure != null )
            _cm.NodeSchm = FindQueries.Schm(_design, collCheck.CollisionFigure);

         ConnectorWithWireListTool ct = new ConnectorWithWireListTool(_design, _cm, _libraryId);   // Add Connector
         _design.Presentor.Controller = ct;
      }

      private void gridConnView_RowCellStyle( object sender, RowCellStyleEventArgs e )
      {
         if (ExecuteIds == null) return;
         if (ExecuteIds.Count == 0) return;

      }

      private void gridConnView_CustomRowCellEdit( object sender, CustomRowCellEditEventArgs e )
      {
         if (ExecuteIds == null) return;
         if (ExecuteIds.Count == 0) return;
      }

      /// <summary>
      /// Cancels editing for rows whose library id is already in ExecuteIds. The focused row comes
      /// from the sender, while the value is read through gridConnView.
      /// </summary>
      private void gridConnView_ShowingEditor( object sender, System.ComponentModel.CancelEventArgs e)
      {
         if (ExecuteIds == null) return;
         if (ExecuteIds.Count == 0) return;
         GridView sView = sender as GridView;
         object value = this.gridConnView.GetRowCellValue(sView.FocusedRowHandle, "LibraryId");
         if ( value != null )
         {
            if (ExecuteIds.ContainsKey(value.ToString())) e.Cancel = true;
            else e.Cancel = false;
         }
      }

      #endregion

      #endregion

      #endregion

      #region Designer

      protected override void Dispose( bool disposing )
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The grid fills the control, and the view is read-only with no group panel or row
      /// indicator. BeginInit/EndInit batch these settings.
      /// </summary>
      private void InitializeComponent()
      {
         this.gridConnCtrl = new GridControl();
         this.gridConnView = new GridView();
         ((ISupportInitialize)(this.gridConnCtrl)).BeginInit();
         ((ISupportInitialize)(this.gridConnView)).BeginInit();
         this.SuspendLayout();
         // 
         // gridConnCtrl
         // 
         this.gridConnCtrl.Cursor = Cursors.Default;
         this.gridConnCtrl.Dock = DockStyle.Fill;
         this.gridConnCtrl.Location = new Point(0, 0);
         this.gridConnCtrl.MainView = this.gridConnView;
         this.gridConnCtrl.Name = "gridConnCtrl";
         this.gridConnCtrl.Size = new Size(524, 467);
         this.gridConnCtrl.TabIndex = 7;
         this.gridConnCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridConnView});
         // 
         // gridConnView
         // 
         this.gridConnView.AppearancePrint.FilterPanel.BackColor = Color.White;
         this.gridConnView.AppearancePrint.FilterPanel.BackColor2 = Color.White;
         this.gridConnView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
         this.gridConnView.GridControl = this.gridConnCtrl;
         this.gridConnView.Name = "gridConnView";
         this.gridConnView.OptionsBehavior.Editable = false;
         this.gridConnView.OptionsBehavior.ReadOnly = true;
         this.gridConnView.OptionsView.ShowGroupPanel = false;
         this.gridConnView.OptionsView.ShowIndicator = false;
         // 
         // ConnectorGrid
         // 
         this.AutoScaleDimensions = new SizeF(7F, 14F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.gridConnCtrl);
         this.Name = "ConnectorGrid";
         this.Size = new Size(524, 467);
         ((ISupportInitialize)(this.gridConnCtrl)).EndInit();
         ((ISupportInitialize)(this.gridConnView)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
