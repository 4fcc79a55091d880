/*
 * Shows a device's On and Off pin tables as two read-only grids on tabs. Do stores the design and
 * entities, then takes the first entity as a DeviceEntity. It passes each of that device's two pin
 * tables through SetPinTableData, which turns every linked-pin entry into a display row, and binds
 * each result to its grid. The two binding lists are created once and then cleared and refilled on
 * every Do call. A ShowingEditor handler shared by both views blocks editing of the Direction and
 * Pins columns.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class PnlLogicPinTable : XtraUserControl
    {
        #region Private Fields

        private ICircuitDesign _design;
        private List<EntityPack> _ent;

        /// <summary>
        /// Backing lists for the On grid and the Off grid; SetPinTableData returns these same
        /// instances, so each grid stays bound to one list for the control's lifetime.
        /// </summary>
        private BindingList<CircuitDesignPackage.Data.PinTableViewManager> _pvmOn;
        private BindingList<CircuitDesignPackage.Data.PinTableViewManager> _pvmOff;

        private DevExpress.XtraTab.XtraTabPage TpOnPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOnPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOffPinTable;
        private DevExpress.XtraGrid.GridControl GcOffPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOffPinTable;
        public DevExpress.XtraTab.XtraTabControl TcPinTable;
        private DevExpress.XtraGrid.GridControl GcOnPinTable;
        private System.ComponentModel.IContainer components = null;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PnlLogicPinTable()
        {
            InitializeComponent();
            _pvmOn = new BindingList<CircuitDesignPackage.Data.PinTableViewManager>();
            _pvmOff = new BindingList<CircuitDesignPackage.Data.PinTableViewManager>();
            GvOnPinTable.ShowingEditor += PinTable_ShowingEditor;
            GvOffPinTable.ShowingEditor += PinTable_ShowingEditor;
        }

        #endregion Constructor

        #region Public Method
        public void Do(ICircuitDesign design, List<EntityPack> ent)
        {
            // Must be set before SetPinTableData runs, because every pin lookup there reads
            // _design.
            _design = design;
            _ent = ent;
            // Requires a non-empty list whose first item is a DeviceEntity; First throws on an
            // empty list, and any other type leaves dev null, so the next line fails.
            var dev = _ent.First() as DeviceEntity;

            var vm = SetPinTableData(_pvmOn, dev.OnPinTable);
            GcOnPinTable.DataSource = vm;
            vm = SetPinTableData(_pvmOff, dev.OffPinTable);
            GcOffPinTable.DataSource = vm;

            PropertyGridStyleHelper.SetGridColumnOptions(GvOnPinTable);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOffPinTable);
        }

        #endregion Public Method

        #region Private Method
        private BindingList<CircuitDesignPackage.Data.PinTableViewManager> SetPinTableData(BindingList<CircuitDesignPackage.Data.PinTableViewManager> vm, List<CircuitDesignPackage.Foundation.LinkedPinData> pinTable)
        {
            // Clearing first means rows from an earlier Do call never mix with the new device's
            // rows.
            vm.Clear();
            foreach (var devOnPinTable in pinTable)
            {
                var direction = string.Empty;
                if (devOnPinTable.Direction)
                {
                    // An unresolved reference pin skips the entire row through continue, not just
                    // its prefix.
                    if (devOnPinTable.ReferencePin != string.Empty)
                    {
                        var schm = FindQueries.Schm(_design, devOnPinTable.ReferencePin);
                        if (schm == null) continue;
                        var pinEnt = FindQueries.EntityBySchmId<PinEntity>(_design, schm.Id, schm.Type);
                        if (pinEnt == null) continue;
                        direction = pinEnt.Name + " " + '>' + " ";
                    }
                }
                // Pins whose schematic or PinEntity lookup fails are dropped one by one, and the
                // row is still added; if every pin fails, the row text is empty or just the
                // reference prefix.
                var pins = new List<String>();
                foreach (var pin in devOnPinTable.Pins)
                {
                    var schm = FindQueries.Schm(_design, pin);
                    if (schm == null) continue;
                    var pinEnt = FindQueries.EntityBySchmId<PinEntity>(_design, schm.Id, schm.Type);
                    if (pinEnt == null) continue;
                    pins.Add(pinEnt.Name);
                }
                // ','.ToString()+' ' is ", ", so reference P1 with pins A and B gives "P1 > A, B",
                // and with Direction false just "A, B".
                direction += String.Join(','.ToString()+ ' ', pins.ToArray());
                vm.Add(new CircuitDesignPackage.Data.PinTableViewManager(devOnPinTable.Direction, direction));
            }
            return vm;
        }
        private void PinTable_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both views share this handler, so the sender identifies which grid is asking; with
            // no focused column, editing is left allowed.
            var grid = sender as GridView;
            var forcusedColumn = grid.FocusedColumn;
            if (forcusedColumn == null) return;

            if (forcusedColumn.FieldName.Equals("Direction"))
            {
                e.Cancel = true;
            }
            if (forcusedColumn.FieldName.Equals("Pins"))
            {
                e.Cancel = true;
            }
        }

        #endregion Private Method

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fill-docked tab control with an "On" page and an "Off" page, each holding one
        /// grid whose group panel is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicPinTable));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TcPinTable = new DevExpress.XtraTab.XtraTabControl();
            this.TpOnPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOnPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOnPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TpOffPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOffPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOffPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).BeginInit();
            this.TcPinTable.SuspendLayout();
            this.TpOnPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).BeginInit();
            this.TpOffPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).BeginInit();
            this.SuspendLayout();
            // 
            // TcPinTable
            // 
            this.TcPinTable.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons"))), serializableAppearanceObject1, "추가", "Add", null, true),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons1"))), serializableAppearanceObject2, "삭제", "Delete", null, true),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons2"))), serializableAppearanceObject3, "전체 삭제", "DeleteAll", null, true)});
            this.TcPinTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TcPinTable.Location = new System.Drawing.Point(0, 0);
            this.TcPinTable.Name = "TcPinTable";
            this.TcPinTable.SelectedTabPage = this.TpOnPinTable;
            this.TcPinTable.Size = new System.Drawing.Size(314, 288);
            this.TcPinTable.TabIndex = 9;
            this.TcPinTable.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TpOnPinTable,
            this.TpOffPinTable});
            // 
            // TpOnPinTable
            // 
            this.TpOnPinTable.Controls.Add(this.GcOnPinTable);
            this.TpOnPinTable.Name = "TpOnPinTable";
            this.TpOnPinTable.Size = new System.Drawing.Size(308, 259);
            this.TpOnPinTable.Text = "On";
            // 
            // GcOnPinTable
            // 
            this.GcOnPinTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GcOnPinTable.Location = new System.Drawing.Point(0, 0);
            this.GcOnPinTable.MainView = this.GvOnPinTable;
            this.GcOnPinTable.Name = "GcOnPinTable";
            this.GcOnPinTable.Size = new System.Drawing.Size(308, 259);
            this.GcOnPinTable.TabIndex = 7;
            this.GcOnPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOnPinTable});
            // 
            // GvOnPinTable
            // 
            this.GvOnPinTable.GridControl = this.GcOnPinTable;
            this.GvOnPinTable.GroupPanelText = "핀테이블";
            this.GvOnPinTable.Name = "GvOnPinTable";
            this.GvOnPinTable.OptionsView.ShowGroupPanel = false;
            // 
            // TpOffPinTable
            // 
            this.TpOffPinTable.Controls.Add(this.GcOffPinTable);
            this.TpOffPinTable.Name = "TpOffPinTable";
            this.TpOffPinTable.Size = new System.Drawing.Size(308, 259);
            this.TpOffPinTable.Text = "Off";
            // 
            // GcOffPinTable
            // 
            this.GcOffPinTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GcOffPinTable.Location = new System.Drawing.Point(0, 0);
            this.GcOffPinTable.MainView = this.GvOffPinTable;
            this.GcOffPinTable.Name = "GcOffPinTable";
            this.GcOffPinTable.Size = new System.Drawing.Size(308, 259);
            this.GcOffPinTable.TabIndex = 8;
            this.GcOffPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOffPinTable});
            // 
            // GvOffPinTable
            // 
            this.GvOffPinTable.GridControl = this.GcOffPinTable;
            this.GvOffPinTable.GroupPanelText = "핀테이블";
            this.GvOffPinTable.Name = "GvOffPinTable";
            this.GvOffPinTable.OptionsView.ShowGroupPanel = false;
            // 
            // PnlLogicPinTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TcPinTable);
            this.Name = "PnlLogicPinTable";
            this.Size = new System.Drawing.Size(314, 288);
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).EndInit();
            this.TcPinTable.ResumeLayout(false);
            this.TpOnPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).EndInit();
            this.TpOffPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
