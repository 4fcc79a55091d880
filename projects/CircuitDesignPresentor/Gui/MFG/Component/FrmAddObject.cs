// Written from its callers because no file of the tree held it: the sub-part command outside the
// MFG module (ProjectSystem's EditUtil.AddSubPart) shows it, and on OK hands Pai to EtcPartCreator,
// which attaches a copy of Pai's part (AssignmentItem, with its type as the part's kind) and of its
// figure (AssignmentFigure) under the selected figure; the MFG connector-alike command replaces
// Pai's figure after OK. The parts offered are the library's ETC parts; their kind follows the ETC
// type names ETCCreator maps (Grommet, Protector, Duct, else other parts).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataPkg.NewLibData;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Library part to add as a sub-part; Pai holds it after OK.
    /// </summary>
    public class FrmAddObject : XtraForm
    {
        private ICircuitDesign _design;
        private IFigure _ownerFigure;

        private DevExpress.XtraGrid.GridControl gc_partList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_partList;
        private LabelControl lb_option;
        private TextEdit te_option;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;

        /// <summary>
        /// The part (AssignmentItem), its figure (AssignmentFigure) and, when the form was opened on
        /// a figure, that figure as its owner; set on OK.
        /// </summary>
        public PartAdditionInfo Pai { get; private set; }

        /// <summary>
        /// The parent type says how the caller attaches the part; the part itself does not depend on it.
        /// </summary>
        public FrmAddObject(ICircuitDesign design, IFigure ownerFigure, AssignParentType parentType)
        {
            _design = design;
            _ownerFigure = ownerFigure;
            InitializeComponent();

            gc_partList.DataSource = MFGMemCachedLib.LibEtc == null ? new BindingList<ETC>() : new BindingList<ETC>(MFGMemCachedLib.LibEtc.Values.ToList());
            gv_partList.OptionsBehavior.ReadOnly = true;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            ETC part = gv_partList.GetFocusedRow() as ETC;
            if (part == null)
            {
                XtraMessageBox.Show("Please select a part.");
                DialogResult = DialogResult.None;
                return;
            }

            WhpaEtcAttachment item = new WhpaEtcAttachment
            {
                Name = part.PartNumber,
                LibraryId = part.Id,
                Description = part.Description,
                OptionExpression = te_option.Text,
            };
            item.Type = (int)PartKind(part.Type);

            IFigure figure;
            BasicFigureContainer bc = NetObjGetter.GetMainSymbolFcByLibraryId(part.Id, default(SymbolViewType));
            if (bc != null)
                figure = new CompoundFigure(bc.DefaultFigures);
            else
                figure = new CircleFigure(0, 0, 3); // a part without a symbol still gets a mark
            figure.SetBoundBoxes();

            string ownerId = _ownerFigure != null ? _ownerFigure.UniqueName : string.Empty;
            Pai = new PartAdditionInfo(ownerId, item, figure);
        }

        private static EntityType PartKind(string type)
        {
            if (type == "Grommet") return EntityType.CONPARTGROMMET;
            if (type == "Protector") return EntityType.CONPARTPROTECTOR;
            if (type == "Duct") return EntityType.CONPARTDUCT;
            return EntityType.CONPARTOTHERS;
        }

        private void InitializeComponent()
        {
            this.gc_partList = new DevExpress.XtraGrid.GridControl();
            this.gv_partList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lb_option = new LabelControl();
            this.te_option = new TextEdit();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            ((ISupportInitialize)(this.gc_partList)).BeginInit();
            ((ISupportInitialize)(this.gv_partList)).BeginInit();
            this.SuspendLayout();

            this.gc_partList.MainView = this.gv_partList;
            this.gc_partList.Name = "gc_partList";
            this.gc_partList.Location = new Point(12, 12);
            this.gc_partList.Size = new Size(460, 260);
            this.gc_partList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gc_partList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gv_partList });

            this.gv_partList.GridControl = this.gc_partList;
            this.gv_partList.Name = "gv_partList";
            this.gv_partList.OptionsView.ShowGroupPanel = false;

            this.lb_option.Name = "lb_option";
            this.lb_option.Text = "Option";
            this.lb_option.Location = new Point(12, 285);
            this.lb_option.Size = new Size(60, 20);
            this.lb_option.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.te_option.Name = "te_option";
            this.te_option.Location = new Point(80, 282);
            this.te_option.Size = new Size(220, 20);
            this.te_option.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.DialogResult = DialogResult.OK;
            this.btn_ok.Location = new Point(316, 281);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);

            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(397, 281);
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.Controls.Add(this.gc_partList);
            this.Controls.Add(this.lb_option);
            this.Controls.Add(this.te_option);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(484, 316);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmAddObject";
            this.Text = "Add object";
            ((ISupportInitialize)(this.gc_partList)).EndInit();
            ((ISupportInitialize)(this.gv_partList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
