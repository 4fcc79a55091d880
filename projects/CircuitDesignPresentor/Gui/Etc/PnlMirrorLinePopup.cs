// Written from its caller because no file of the tree held it: CircuitMirrorLineTool creates it on
// the first click of a mirror line when something is selected, adds it to the CAD control beside
// the line's start point, and calls DestroyPopup when Escape is pressed. It tells what the line
// will mirror and how the line's points are placed, as the tool's GetPoint places them: free
// figures follow the pointer, grid figures snap to the grid, and Ctrl snaps free figures too.
// It follows its sibling PnlPinMappingPopup, which detaches itself from the CAD control the same way.
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using DevExpress.XtraEditors;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.Etc
{
    /// <summary>
    /// Hint shown beside a mirror line while it is drawn: the kind of selection it mirrors and how
    /// the line's points are placed.
    /// </summary>
    public class PnlMirrorLinePopup : XtraUserControl, IPopupController
    {
        private readonly ICircuitDesign _design;
        private LabelControl lb_hint;

        public PnlMirrorLinePopup(ICircuitDesign design, SelectionType selType)
        {
            _design = design;
            InitializeComponent();
            lb_hint.Text = HintText(selType);
        }

        private void InitializeComponent()
        {
            this.lb_hint = new LabelControl();
            this.SuspendLayout();

            this.lb_hint.Name = "lb_hint";
            this.lb_hint.Location = new Point(6, 6);
            this.lb_hint.AutoSize = true;

            this.Controls.Add(this.lb_hint);
            this.Name = "PnlMirrorLinePopup";
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Size = new Size(240, 44);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The hint for a selection of the given kind.
        /// </summary>
        public static string HintText(SelectionType selType)
        {
            switch (selType)
            {
                case SelectionType.OnlyGrid:
                    return "Mirror the selection\nThe line snaps to the grid";
                case SelectionType.Mixed:
                    return "Mirror the selection\nThe line snaps to the grid";
                case SelectionType.OnlyFree:
                    return "Mirror the selection\nHold Ctrl to snap the line to the grid";
                default:
                    return "Nothing is selected to mirror";
            }
        }

        /// <summary>
        /// Takes the hint off the CAD control and disposes it.
        /// </summary>
        public void DestroyPopup()
        {
            var cad = _design.Presentor as CadControl;
            if (cad != null && cad.Controls.Contains(this))
            {
                cad.Controls.Remove(this);
                cad.Focus();
            }
            Dispose();
        }
    }
}
