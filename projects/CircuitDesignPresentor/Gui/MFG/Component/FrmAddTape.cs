// Written from its caller because no file of the tree held it: the object command
// (CircuitDesignCommands' CreateObjectCommand) opens it modeless, one at a time (found by its Name),
// and leaves the placement to it, as the jig and tube forms do: the tape parts of the library (the
// ETC parts of type "TAPE", named like the forms' "JIG" and "TUBE"), and on OK a pick of the nodes
// on the wire layer, each of which gets the chosen tape through TapeCreator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataPkg.NewLibData;
using WiringSystem.Presentor.CreationTool;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Tape parts of the library; the chosen one is placed on the nodes picked next.
    /// </summary>
    public class FrmAddTape : XtraForm
    {
        private IApp _app;
        private ICircuitDesign _design;
        private CreateTapeInfo _tapeInfo;
        private List<IFigure> _tapeFigures;

        private DevExpress.XtraGrid.GridControl gc_tapeList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_tapeList;
        private SimpleButton btn_ok;
        private SimpleButton btn_close;

        public FrmAddTape(IApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
            InitializeComponent();
            SetGridControl();
        }

        private void SetGridControl()
        {
            BindingList<CreateTapeInfo> tapes = new BindingList<CreateTapeInfo>();
            foreach (ETC l in MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "TAPE").Values)
            {
                tapes.Add(new CreateTapeInfo { Id = l.Id, Type = l.Type, PartNumber = l.PartNumber, Description = l.Description });
            }
            gc_tapeList.DataSource = tapes;

            for (int i = 0; i < gv_tapeList.Columns.Count; i++)
                gv_tapeList.Columns[i].OptionsColumn.AllowEdit = false;
            // Id and Type are kept for the placement but not shown.
            gv_tapeList.Columns[0].Visible = false;
            gv_tapeList.Columns[1].Visible = false;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            CreateTapeInfo tape = gv_tapeList.GetFocusedRow() as CreateTapeInfo;
            if (tape == null)
            {
                XtraMessageBox.Show("Please select a tape.");
                return;
            }

            BasicFigureContainer tapeBc = NetObjGetter.GetMainSymbolFcByLibraryId(tape.Id, default(SymbolViewType));
            if (tapeBc == null)
            {
                XtraMessageBox.Show("The tape has no symbol in the library.");
                return;
            }

            _tapeInfo = tape;
            _tapeFigures = new List<IFigure>(tapeBc.DefaultFigures);

            MultiSelectTool mt = new MultiSelectTool(_design, MfgLayerCategory.Wire.ToString(), true);
            _design.Presentor.Controller = mt;
            mt.Completed += mt_Completed;
            (_design.Presentor as CadControl).Select();
        }

        private void mt_Completed()
        {
            // The selection tool is read back from the controller; if another controller has
            // replaced it, nothing is placed.
            MultiSelectTool ms = _design.Presentor.Controller as MultiSelectTool;
            if (ms == null || _tapeInfo == null) return;

            List<IFigure> nodes = new List<IFigure>(ms.SelFigures.Values);
            if (nodes.Count == 0) return;
            new TapeCreator(_app, nodes, _tapeFigures, _tapeInfo);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gc_tapeList = new DevExpress.XtraGrid.GridControl();
            this.gv_tapeList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btn_ok = new SimpleButton();
            this.btn_close = new SimpleButton();
            ((ISupportInitialize)(this.gc_tapeList)).BeginInit();
            ((ISupportInitialize)(this.gv_tapeList)).BeginInit();
            this.SuspendLayout();

            this.gc_tapeList.MainView = this.gv_tapeList;
            this.gc_tapeList.Name = "gc_tapeList";
            this.gc_tapeList.Location = new Point(12, 12);
            this.gc_tapeList.Size = new Size(360, 240);
            this.gc_tapeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gc_tapeList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gv_tapeList });

            this.gv_tapeList.GridControl = this.gc_tapeList;
            this.gv_tapeList.Name = "gv_tapeList";
            this.gv_tapeList.OptionsView.ShowGroupPanel = false;

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "Place";
            this.btn_ok.Location = new Point(216, 262);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);

            this.btn_close.Name = "btn_close";
            this.btn_close.Text = "Close";
            this.btn_close.Location = new Point(297, 262);
            this.btn_close.Size = new Size(75, 23);
            this.btn_close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);

            this.Controls.Add(this.gc_tapeList);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_close);

            this.ClientSize = new Size(384, 297);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmAddTape";
            this.Text = "Add tape";
            ((ISupportInitialize)(this.gc_tapeList)).EndInit();
            ((ISupportInitialize)(this.gv_tapeList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
