// Written from its caller because no file of the tree held it: DrawingCmdMgr.ViewLayoutDrawing shows
// it for the active MFG design. The user picks a part number ("ALL" for none, as FrmSelectSubPart_View
// offers them) and a group (SubHelper.GetGroupList), and the form draws that group's layout drawing
// the way CreateSubDrawing builds it: the group's connectors and wires from the group grid
// (MFGGuiHelper.Tree_GC_Group), their check data (SubCheckHelper.GetSubCheckData) and
// CreateLayoutDrawing.GetLayoutDrawing, shown in a CAD view of its own. Layout in code, captions
// plain English.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using ZenbeNex;

namespace CircuitDesignPresentor.Sub
{
    public class FrmViewLayoutDrawing : XtraForm
    {
        private readonly IApp _app;
        private readonly Dictionary<string, MFGPartNumberData> _partMap = new Dictionary<string, MFGPartNumberData>();
        private ComboBoxEdit cbe_part;
        private ComboBoxEdit cbe_group;
        private CadControl _cadControl;

        public FrmViewLayoutDrawing(IApp app)
        {
            _app = app;
            InitializeComponent();
            ICircuitDesign design = app.ActiveDesign;
            if (design == null) return;
            _partMap.Add("ALL", null);
            foreach (MFGPartNumberData pn in SubExClass.PartnumberList(design))
                if (!_partMap.ContainsKey(pn.PartNumber)) _partMap.Add(pn.PartNumber, pn);
            cbe_part.Properties.Items.AddRange(_partMap.Keys.ToArray());
            cbe_part.SelectedIndex = 0;
            cbe_group.Properties.Items.AddRange(SubHelper.GetGroupList(design).ToArray());
            if (cbe_group.Properties.Items.Count > 0) cbe_group.SelectedIndex = 0;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            ICircuitDesign design = _app.ActiveDesign;
            string group = cbe_group.Text;
            if (design == null || string.IsNullOrEmpty(group)) return;
            MFGPartNumberData part;
            _partMap.TryGetValue(cbe_part.Text, out part);

            var gSource = (MFGGuiHelper.Tree_GC_Group.DataSource as List<GroupData> ?? new List<GroupData>())
                .Where(x => x.Group.Equals(group));
            GroupDetailData gData = SubCheckHelper.GetSubCheckData(design,
                gSource.Where(x => x.Category.Equals("Conn")), gSource.Where(x => x.Category.Equals("Wire")), part, group);
            List<IFigure> figures = new CreateLayoutDrawing(_app, part, group, gData).GetLayoutDrawing();

            _cadControl.FigureContainer.Clear();
            foreach (IFigure f in figures)
                _cadControl.FigureContainer.AddFigure(f);
            _cadControl.ZoomDocumentArea();
        }

        private void InitializeComponent()
        {
            cbe_part = new ComboBoxEdit { Width = 180 };
            cbe_group = new ComboBoxEdit { Width = 120 };
            cbe_part.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbe_group.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            var btnView = new SimpleButton { Text = "View", Width = 80 };
            btnView.Click += btnView_Click;
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            top.Controls.Add(new Label { Text = "Part number", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            top.Controls.Add(cbe_part);
            top.Controls.Add(new Label { Text = "Group", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            top.Controls.Add(cbe_group);
            top.Controls.Add(btnView);
            _cadControl = new CadControl { Dock = DockStyle.Fill };
            Controls.Add(_cadControl);
            Controls.Add(top);
            ClientSize = new System.Drawing.Size(900, 640);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Layout Drawing";
        }
    }
}
