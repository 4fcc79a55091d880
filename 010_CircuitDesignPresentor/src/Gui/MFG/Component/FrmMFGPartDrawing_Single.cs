/*
 * Shows one design's drawing in a form titled with the given part number. The constructor takes
 * the design's Presentor as a CadControl, docks it to fill the form and zooms to the document
 * area, and the design is kept in a field.
 */
using ZenbeNex;
// using Lemonade.CommView; (no file declares this namespace)
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmMFGPartDrawing_Single : DevExpress.XtraEditors.XtraForm
    {
        public FrmMFGPartDrawing_Single(string partnumber, ICircuitDesign design)
        {
            InitializeComponent();
            this.Text = partnumber;
            this._design = design;
            CadControl cc = design.Presentor as CadControl;
            this.Controls.Add(cc);
            cc.Dock = DockStyle.Fill;
            cc.ZoomDocumentArea();
        }

        ICircuitDesign _design;
    }
}
