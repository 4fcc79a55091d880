/*
 * Dialog that lists clips from a caller-supplied dictionary in a read-only grid and draws the
 * focused clip in an embedded CAD control. The constructor lays out the controls and then builds
 * the CAD control, a design bound to it and one grid row per dictionary entry. Focusing a row
 * stores it as _currentRow, clears the canvas and draws that clip's figure, plus a marker centred
 * on its insert point when it has an angle. Right-clicking the canvas offers a menu item that
 * makes a ClipPerforationLocationTool, built for the current clip, the design's controller. The OK
 * button only closes the form with DialogResult.OK.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.CreationTool;
using SizeType = System.Windows.Forms.SizeType;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class ClipPerforationLocationForm : DevExpress.XtraEditors.XtraForm
    {
        private Dictionary<string, Lemonade.Pair<ClipAssignment, IFigure>> _cilpMap;
        private CadControl _clipcc;
        private IHarnessDesign _design;
        /// <summary>
        /// The last focused row with a non-empty InternalNumber. It is null until such a row gains
        /// focus, and while it is null the menu item does nothing.
        /// </summary>
        private ClipPerforationLocationGrid _currentRow;
        /// <summary>
        /// The caller's dictionary, held by reference and keyed by the same string as each row's
        /// Id. The grid and canvas look clips up here rather than copying them.
        /// </summary>
        private Dictionary<string, FBDClipInfo> _clipInfo;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        public DevExpress.XtraGrid.GridControl gc_cilpPerforationLocation;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_cilpPerforationLocation;
        private DevExpress.XtraEditors.SimpleButton sb_ok;
        private DevExpress.XtraEditors.PanelControl pc_cad;
        private IContainer components = null;

        public ClipPerforationLocationForm(Dictionary<string, FBDClipInfo> clipInfo)
        {
            // Must come first, because initData adds the CAD control to pc_cad and wires handlers
            // on the grid view, and both are created here.
            InitializeComponent();
            _clipInfo = clipInfo;
            initData();
        }

        private void initData()
        {
            this._clipcc = new CadControl();
            this._clipcc.Dock = DockStyle.Fill;
            this._clipcc.MouseClick += _clipcc_MouseClick;
            this.pc_cad.Controls.Add(this._clipcc);

            // The design is built on the same CAD control the rows draw into. mn_Click later
            // replaces its presenter's controller.
            var dc = new DesignCreator(_clipcc);
            this._design = dc.Create();

            var data = new BindingList<ClipPerforationLocationGrid>();

            // Each entry becomes one row whose Id is the dictionary key. Every value needs a
            // non-null ClipM, or building its row throws.
            foreach (var item in _clipInfo)
            {
                var cg = new ClipPerforationLocationGrid(item.Key, item.Value.ClipM.InternalNumber, item.Value.ClipM.ManufactureNumber, item.Value.ClipM.ClipCode, item.Value.ClipM.Section);
                data.Add(cg);
            }
            this.gc_cilpPerforationLocation.DataSource = data;

            // Columns come from the row class's public properties, so the Id column exists once
            // the data source is set. It is hidden because it is only needed to look up the clip.
            this.gv_cilpPerforationLocation.Columns["Id"].Visible = false;
            // Cancelling every editor makes the grid read-only, while rows can still be focused
            // and selected.
            this.gv_cilpPerforationLocation.ShowingEditor += gv_cilpPerforationLocation_ShowingEditor;
            this.gv_cilpPerforationLocation.RowStyle += gv_cilpPerforationLocation_RowStyle;
            this.gv_cilpPerforationLocation.BestFitColumns();
            this.gv_cilpPerforationLocation.RefreshData();
        }

        private void gv_cilpPerforationLocation_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (e.RowHandle >= 0 && this._currentRow != null)
            {
                double angle;
                if (_clipInfo[this._currentRow.Id].Angle != null && double.TryParse(_clipInfo[this._currentRow.Id].Angle, out angle) && angle > 0)
                {
                }
            }
        }

        /// <summary>
        /// A new one-item menu is built on each right-click and shown at the click point inside the
        /// CAD control. Other buttons are ignored.
        /// </summary>
        private void _clipcc_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu clipEntityContextMenu = new ContextMenu();
                MenuItem mp = new MenuItem("천공 심볼 생성");
                mp.Click += mn_Click;
                clipEntityContextMenu.MenuItems.Add(mp);
                clipEntityContextMenu.Show(_clipcc, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void gv_cilpPerforationLocation_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Checks the key again because the dictionary is shared. The new tool receives the current
        /// clip's FBDClipInfo and becomes the design's only controller.
        /// </summary>
        private void mn_Click(object sender, System.EventArgs e)
        {
            if (_currentRow != null && _clipInfo.ContainsKey(_currentRow.Id))
                _design.Presentor.Controller = new ClipPerforationLocationTool(_design, _clipInfo[_currentRow.Id]);
        }

        private void gv_cilpPerforationLocation_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gc_cilpPerforationLocation.FocusedView;

            var row = view.GetFocusedRow() as ClipPerforationLocationGrid;
            // A row with a null or empty InternalNumber is skipped, which leaves both _currentRow
            // and the canvas on the previous clip.
            if (row == null || string.IsNullOrEmpty(row.InternalNumber))
                return;

            this._currentRow = row;
            if (_clipInfo.ContainsKey(row.Id))
            {
                // Clearing first keeps only one clip, and its marker, on the canvas at a time.
                this._clipcc.FigureContainer.Clear();

                this._clipcc.FigureContainer.AddFigure(_clipInfo[row.Id].ClipF);
                // Only a null check is made here. An angle string such as "0" or one that does not
                // parse still draws the marker.
                if (_clipInfo[row.Id].Angle != null)
                {
                    var sign = FBDHelper.GetCilpPerforationLocationFigure();
                    // The offset moves the marker's fit-box centre onto the insert point. For
                    // example, centre (5, 5) and insert point (100, 40) give a move of (95, 35).
                    var lo = new Vector2D(_clipInfo[row.Id].InsertP.X - sign.FitBox.CenterX, _clipInfo[row.Id].InsertP.Y - sign.FitBox.CenterY);
                    sign.Move(lo);
                    this._clipcc.FigureContainer.AddFigure(sign);
                }
                // The view zooms to fit the new figures before the full render, so each clip fills
                // the panel whatever its size.
                this._clipcc.ZoomDocumentArea();
                this._clipcc.View.RenderAll(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.gc_cilpPerforationLocation = new DevExpress.XtraGrid.GridControl();
            this.gv_cilpPerforationLocation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pc_cad = new DevExpress.XtraEditors.PanelControl();
            this.sb_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.gc_cilpPerforationLocation)).BeginInit();
            ((ISupportInitialize)(this.gv_cilpPerforationLocation)).BeginInit();
            ((ISupportInitialize)(this.pc_cad)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.sb_ok, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 95.14107F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 4.858934F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(905, 638);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 372F));
            this.tableLayoutPanel2.Controls.Add(this.gc_cilpPerforationLocation, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pc_cad, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(899, 601);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // gc_cilpPerforationLocation
            // 
            this.gc_cilpPerforationLocation.Dock = DockStyle.Fill;
            this.gc_cilpPerforationLocation.Location = new System.Drawing.Point(3, 3);
            this.gc_cilpPerforationLocation.MainView = this.gv_cilpPerforationLocation;
            this.gc_cilpPerforationLocation.Name = "gc_cilpPerforationLocation";
            this.gc_cilpPerforationLocation.Size = new System.Drawing.Size(521, 595);
            this.gc_cilpPerforationLocation.TabIndex = 0;
            this.gc_cilpPerforationLocation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_cilpPerforationLocation});
            // 
            // gv_cilpPerforationLocation
            // 
            this.gv_cilpPerforationLocation.GridControl = this.gc_cilpPerforationLocation;
            this.gv_cilpPerforationLocation.Name = "gv_cilpPerforationLocation";
            this.gv_cilpPerforationLocation.OptionsView.ShowGroupPanel = false;
            this.gv_cilpPerforationLocation.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_cilpPerforationLocation_FocusedRowChanged);
            // 
            // pc_cad
            // 
            this.pc_cad.Dock = DockStyle.Fill;
            this.pc_cad.Location = new System.Drawing.Point(530, 3);
            this.pc_cad.Name = "pc_cad";
            this.pc_cad.Size = new System.Drawing.Size(366, 595);
            this.pc_cad.TabIndex = 1;
            // 
            // sb_ok
            // 
            this.sb_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sb_ok.DialogResult = DialogResult.OK;
            this.sb_ok.Location = new System.Drawing.Point(827, 612);
            this.sb_ok.Name = "sb_ok";
            this.sb_ok.Size = new System.Drawing.Size(75, 23);
            this.sb_ok.TabIndex = 1;
            this.sb_ok.Text = "OK";
            // 
            // ClipPerforationLocationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 638);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ClipPerforationLocationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ClipPerforationLocationForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.gc_cilpPerforationLocation)).EndInit();
            ((ISupportInitialize)(this.gv_cilpPerforationLocation)).EndInit();
            ((ISupportInitialize)(this.pc_cad)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// One grid row. Property names become column headers, and Id links the row back to its entry
    /// in the clip dictionary.
    /// </summary>
    public class ClipPerforationLocationGrid
    {
        public string Id { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string ClipCode { get; set; }
        public string Section { get; set; }

        public ClipPerforationLocationGrid(string sid, string sInternalNumber, string sManufacturerNumber, string sClipCode, string sSection)
        {
            this.Id = sid;
            this.InternalNumber = sInternalNumber;
            this.ManufacturerNumber = sManufacturerNumber;
            this.ClipCode = sClipCode;
            this.Section = sSection;
        }
    }

    /// <summary>
    /// Per-clip data that the form reads: the figure it draws, the insert point for the marker, the
    /// angle as text, and the assignment that supplies the row's columns.
    /// </summary>
    public class FBDClipInfo
    {
        public string ClipId { get; set; }
        public string Nodeid { get; set; }
        public PointD InsertP { get; set; }
        public string Angle { get; set; }
        public CompoundFigure ClipF { get; set; }
        public ClipAssignment ClipM { get; set; }

        public FBDClipInfo()
        {
            string ClipId = string.Empty;
            string Nodeid = string.Empty;
            PointD InsertP = new PointD();
            string Angle = string.Empty;
            CompoundFigure ClipF = null;
            ClipAssignment ClipM = null;
        }
    }
}
