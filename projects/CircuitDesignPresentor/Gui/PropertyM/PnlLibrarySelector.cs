// Written from its callers because no file of the tree holds it: the property panel's library
// popup (PnlGeneralLogic: Do, TableLayoutStyle, SetLogicInfo, SelectLibraryId), the library
// window of the drawing tools (LibraryDrawTool, DrawHelper, ProjectSystem's LibraryHotKeyCmdMgr:
// SetInitailize, SetFigureType, GetLibraryData, SelectLibraryPanel, LibrarySelectorForm, Gv,
// boxType, frmLibrary, GetFigureType, closeFlag) and PanelUI's unit request dialog (Do, SelectLibraryId,
// SelectLibraryPartNumber). The rows are the cached library tables of MemCachedPartLib.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// A grid of library parts to pick one from. A double-click (or Enter) on a row picks it:
    /// SelectLibraryId and SelectLibraryPartNumber then hold the row's id and part number, and a
    /// popup or dialog hosting the panel is closed. In the drawing tools' library window the type
    /// box switches between the wire and the connector library.
    /// </summary>
    public class PnlLibrarySelector : XtraUserControl
    {
        const string WireItem = "Wire";
        const string ConnectorItem = "Connector";

        IApp _app;
        ICircuitDesign _design;
        EntityType _figureType = EntityType.Wire;
        Control _logicPanel;
        GridView _logicInfo;
        bool _loading;

        public ComboBoxEdit boxType;
        public XtraForm frmLibrary;
        // Set by the request panel (PnlRequest) when it opens the library window to pick one
        // requested connector: the window then closes after the pick.
        public bool closeFlag;
        private GridControl gc;
        private GridView gv;
        private TableLayoutPanel layout;

        public PnlLibrarySelector()
        {
            InitializeComponent();
            boxType.Properties.Items.AddRange(new object[] { WireItem, ConnectorItem });
            boxType.SelectedIndexChanged += BoxType_SelectedIndexChanged;
            gv.DoubleClick += Gv_DoubleClick;
            gv.KeyDown += Gv_KeyDown;
        }

        /// <summary>
        /// The grid of library rows; callers hook its DoubleClick to act on the picked part.
        /// </summary>
        public GridView Gv
        {
            get { return gv; }
        }

        /// <summary>
        /// The id of the picked row; empty until a row is picked (each Do or reload clears it).
        /// </summary>
        public string SelectLibraryId { get; private set; } = string.Empty;

        /// <summary>
        /// The part number of the picked row, or empty when the table has no part number column.
        /// </summary>
        public string SelectLibraryPartNumber { get; private set; } = string.Empty;

        public void SetInitailize(IApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
        }

        public void SetFigureType(EntityType type)
        {
            _figureType = type;
        }

        public EntityType GetFigureType()
        {
            return _figureType;
        }

        /// <summary>
        /// The wire library for a wire, the connector library for anything else; type becomes the
        /// kind whose library is returned. Null while the library is not loaded.
        /// </summary>
        public DataTable GetLibraryData(int entity, ref EntityType type)
        {
            if (entity == (int)EntityType.Wire)
            {
                type = EntityType.Wire;
                return MemCachedPartLib.LstDt((int)PartType.Wire);
            }
            type = EntityType.Connector;
            return MemCachedPartLib.LstDt((int)PartType.Connector);
        }

        /// <summary>
        /// Shows the rows of dt and sets the type box to the entity's kind.
        /// </summary>
        public void SelectLibraryPanel(DataTable dt, int entity)
        {
            _loading = true;
            try
            {
                boxType.SelectedItem = entity == (int)EntityType.Wire ? WireItem : ConnectorItem;
            }
            finally
            {
                _loading = false;
            }
            SetData(dt);
        }

        /// <summary>
        /// Shows the rows of dt for a part of the given type (the popup and dialog use).
        /// </summary>
        public void Do(ICircuitDesign design, DataTable dt, EntityType type)
        {
            _design = design;
            _figureType = type;
            SetData(dt);
        }

        /// <summary>
        /// In a popup (true) only the grid shows; in the library window (false) the type box shows
        /// above it.
        /// </summary>
        public void TableLayoutStyle(bool popup)
        {
            boxType.Visible = !popup;
            layout.RowStyles[0].Height = popup ? 0 : 30;
        }

        /// <summary>
        /// Remembers the property panel and its info grid that opened this popup; the popup then
        /// closes when a row is picked, and the panel reads SelectLibraryId.
        /// </summary>
        public void SetLogicInfo(Control logicPanel, GridView info)
        {
            _logicPanel = logicPanel;
            _logicInfo = info;
        }

        /// <summary>
        /// Shows the panel in its own tool window (frmLibrary), beside the drawing.
        /// </summary>
        public void LibrarySelectorForm()
        {
            if (frmLibrary != null && !frmLibrary.IsDisposed)
                frmLibrary.Close();

            var form = new XtraForm()
            {
                Text = "Library",
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(Math.Max(Width, 600), Math.Max(Height, 400)),
            };
            Dock = DockStyle.Fill;
            form.Controls.Add(this);
            // Closing the window must not dispose the panel, which the drawing tools keep.
            form.FormClosing += (s, e) =>
            {
                form.Controls.Remove(this);
                // The drawing tools' library session (one at a time: the hot key's Open, the
                // request panel's Ldt) ends with its window.
                CreationTool.DrawHelper.Instance.Open = false;
                CreationTool.DrawHelper.Instance.InitialLibraryDrawTool();
            };
            frmLibrary = form;
            frmLibrary.Show();
        }

        void SetData(DataTable dt)
        {
            SelectLibraryId = string.Empty;
            SelectLibraryPartNumber = string.Empty;
            gc.DataSource = dt;
            if (dt != null && dt.Columns.Contains("Id") && gv.Columns["Id"] != null)
                gv.Columns["Id"].Visible = false;
            gv.BestFitColumns();
        }

        void BoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading) return;
            int entity = WireItem.Equals(boxType.SelectedItem) ? (int)EntityType.Wire : (int)EntityType.Connector;
            EntityType type = _figureType;
            DataTable dt = GetLibraryData(entity, ref type);
            _figureType = type;
            SetData(dt);
        }

        void Gv_DoubleClick(object sender, EventArgs e)
        {
            PickFocusedRow();
        }

        void Gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) PickFocusedRow();
        }

        void PickFocusedRow()
        {
            DataRow row = gv.GetFocusedDataRow();
            if (row == null) return;

            SelectLibraryId = row.Table.Columns.Contains("Id") ? Convert.ToString(row["Id"]) : string.Empty;
            SelectLibraryPartNumber = row.Table.Columns.Contains(CommonCol.PartNumber) ? Convert.ToString(row[CommonCol.PartNumber]) : string.Empty;
            if (string.IsNullOrEmpty(SelectLibraryId)) return;

            // A popup (the property panel's library editor) closes so its owner reads the pick;
            // a dialog (the unit request's) closes with OK. The library window stays open unless
            // closeFlag is set.
            for (Control c = Parent; c != null; c = c.Parent)
            {
                var popup = c as PopupContainerControl;
                if (popup != null)
                {
                    if (popup.OwnerEdit != null) popup.OwnerEdit.ClosePopup();
                    return;
                }
            }
            Form form = FindForm();
            if (closeFlag && form != null && form == frmLibrary)
                form.Close();
            else if (form != null && form != frmLibrary && form.Modal)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }

        private void InitializeComponent()
        {
            this.layout = new TableLayoutPanel();
            this.boxType = new ComboBoxEdit();
            this.gc = new GridControl();
            this.gv = new GridView();
            this.SuspendLayout();

            this.boxType.Name = "boxType";
            this.boxType.Dock = DockStyle.Left;
            this.boxType.Width = 150;
            this.boxType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            this.gc.Name = "gc";
            this.gc.Dock = DockStyle.Fill;
            this.gc.MainView = this.gv;
            this.gc.ViewCollection.Add(this.gv);
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.Editable = false;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.OptionsFind.AlwaysVisible = true;

            this.layout.Dock = DockStyle.Fill;
            this.layout.ColumnCount = 1;
            this.layout.RowCount = 2;
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layout.Controls.Add(this.boxType, 0, 0);
            this.layout.Controls.Add(this.gc, 0, 1);

            this.Controls.Add(this.layout);
            this.Name = "PnlLibrarySelector";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
