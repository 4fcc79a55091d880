/*
 * Window that hosts a CadControl filling its client area to view a drawing, with keyboard and
 * right-click shortcuts. Ctrl+Z and Ctrl+Y undo and redo through the design's ActionManager, Esc
 * closes, F1 changes the background colour, F2 saves DXF and F3 saves PDF. A right-click with
 * nothing selected offers the same three actions. A single selected figure of category -6999 gets
 * a bundle wire view instead. One constructor takes a design and uses its Presentor. The other
 * takes a file name and a bare CadControl with no design, so undo, redo and the bundle entry do
 * nothing there.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.Sub;
using CircuitDesignPackage.Document;
using System;
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Sub.BaseFigureChangingPattern; (no file declares this namespace)
// using CircuitDesignPresentor.Sub.Dwg.DxfSaveForm; (no file declares this namespace)
using System.Linq;
using DevExpress.XtraEditors;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using iTextSharp.text.pdf;
using System.Diagnostics;
using iTextSharp.text;
// using CircuitDesignPackage.Document.Object; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.MFG.Component {
    public partial class FrmMFGPartDrawing_Single : DevExpress.XtraEditors.XtraForm {
        private ICircuitDesign _design;
        private CadControl _cadControl;
        private string _fileName;

        /// <summary>
        /// _fileName stays null here, so the default save names become just ".dxf" and ".pdf",
        /// because null concatenated with a string gives the string.
        /// </summary>
        public FrmMFGPartDrawing_Single(string partnumber, ICircuitDesign design) {
            InitializeComponent();
            this.Text = partnumber;
            _design = design;
            _cadControl = design.Presentor as CadControl;
            // Adding the presentor control to this form's Controls reparents it into this window.
            Controls.Add(_cadControl);
            _cadControl.Dock = DockStyle.Fill;
            _cadControl.ZoomDocumentArea();
            _cadControl.KeyDown += CadControl_KeyDown;
            _cadControl.MouseClick += CadControl_MouseClick;
        }

        /// <summary>
        /// With no design, _design stays null: ExcuteUndo and ExcuteRedo return at once, and a
        /// right-click always shows the three file actions.
        /// </summary>
        public FrmMFGPartDrawing_Single(string fileName, CadControl cadControl, bool topMost=false) {
            InitializeComponent();

            _cadControl = cadControl;
            _fileName = fileName;
            Controls.Add(_cadControl);
            _cadControl.Dock = DockStyle.Fill;
            _cadControl.ZoomDocumentArea();
            this.TopMost = topMost;
            _cadControl.KeyDown += CadControl_KeyDown;
            _cadControl.MouseClick += CadControl_MouseClick;

            
        }

        private void CadControl_KeyDown(object sender, KeyEventArgs e) {
            // The Control modifier is tested first, so Ctrl with Esc or an F key does nothing.
            if (e.Control) {
                switch (e.KeyCode)  {
                    case Keys.Z:
                        ExcuteUndo();
                        break;

                    case Keys.Y:
                        ExcuteRedo();
                        break;
                }
            } else {
                if (e.KeyCode == Keys.Escape) {
                    this.Close();
                } else if (e.KeyCode == Keys.F1) {
                    ChangeBackColor();
                } else if (e.KeyCode == Keys.F2) {
                    SaveDxf();
                } else if (e.KeyCode == Keys.F3) {
                    SavePdf();
                }
            }
        }

        /// <summary>
        /// A new menu is built on each right-click and shown at the cursor converted to client
        /// coordinates. ContextMenu is assigned only around Show and then set back to null, so the
        /// form keeps no standing context menu.
        /// </summary>
        private void CadControl_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right)
                return;

            ContextMenu context = new ContextMenu();
            // ▶ 만약 선택 시 와이어 이라면 버블사이즈 확인하는 것일 수 있다.

            var figs = _design?.Presentor.SelectionService.SelectionFigures;
            // _design?. makes figs null when there is no design, which leads to the file-action
            // menu.
            if (figs == null || figs.Count == 0) {
                MenuItem m1 = new MenuItem("Change backColor");
                m1.Click += MItem1_Click;
                context.MenuItems.Add(m1);

                MenuItem m2 = new MenuItem("Save dxf file");
                m2.Click += MItem2_Click;
                context.MenuItems.Add(m2);

                MenuItem m3 = new MenuItem("Save pdf file");
                m3.Click += MItem3_Click;
                context.MenuItems.Add(m3);                
            } else {            
                // Only a single selection whose Category is -6999 gets an entry; any other
                // selection leaves the menu empty.
                if (figs.Count == 1 && figs.First().Value.Category == -6999) {
                    MenuItem m1 = new MenuItem("View Bundle Info");
                    m1.Click += AddViewBundleSize_Click;
                    context.MenuItems.Add(m1);
                }
            }            

            this.ContextMenu = context;

            System.Drawing.Point point = this.PointToClient(System.Windows.Forms.Control.MousePosition);
            context.Show(this, point);
            this.ContextMenu = null;
        }

        /// <summary>
        /// Looks up the selected figure's UniqueName in the segment-to-wire map from MFGHelper. On
        /// a match it opens FrmMFGSegmentWire as a topmost modal dialog; otherwise it reports that
        /// the bundle has no wires.
        /// </summary>
        private void AddViewBundleSize_Click(object sender, EventArgs e) {
            var figs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (figs.Count != 1) { return; }
            var bundles = MFGHelper.GetSegmentWireNameMap(_design);
            if (bundles.ContainsKey(figs[0].UniqueName))
            {
                var frmBundSeg = new FrmMFGSegmentWire(_design,bundles[figs[0].UniqueName], false);
                frmBundSeg.TopMost = true;
                frmBundSeg.ShowDialog();
            }
            else
            {
                XtraMessageBox.Show("No wires in bundle.");
            }
           
        }

        private void MItem1_Click(object sender, EventArgs e) {
            ChangeBackColor();
        }
        private void MItem2_Click(object sender, EventArgs e) {
            SaveDxf();
        }
        private void MItem3_Click(object sender, EventArgs e) {
            SavePdf();
        }

        private void ChangeBackColor() { //▶ 오른쪽 마우스 클릭으로 이동
            SubHelper.CadControlBackColorChange(_cadControl);
            _cadControl.RenderAll(true);
        }

        /// <summary>
        /// The chosen path is split into directory and file name for ExportToCadFile, and the
        /// folder is then opened with Process.Start. TopMost is dropped first so the message box
        /// and the folder window can come to the front.
        /// </summary>
        private void SaveDxf() {
            var saveFileDialog = new SaveFileDialog {
                Filter = "Dxf files (*.dxf)|*.dxf",
                FileName = _fileName + ".dxf"
            };
            saveFileDialog.Title = "Save dxf file";
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                this.TopMost = false;                
                var directory = Path.GetDirectoryName(saveFileDialog.FileName);
                var fileName = Path.GetFileName(saveFileDialog.FileName);
                var impl = new ExportToCadFile();
                impl.Excute(_cadControl, directory, fileName);

                DevExpress.XtraEditors.XtraMessageBox.Show("Dxf save complete.");
                System.Diagnostics.Process.Start(directory);
            }
        }

        /// <summary>
        /// No dialog is shown: the name is _fileName plus ".pdf", passed to the ExportToPdfFile_Sub
        /// constructor, and the completion message follows.
        /// </summary>
        private void SavePdf() {
            this.TopMost = false;
            var pdfFileName = _fileName + ".pdf";
            var pdfSaver = new ExportToPdfFile_Sub(_cadControl, pdfFileName);

            DevExpress.XtraEditors.XtraMessageBox.Show("Pdf save complete.");
        }

        /// <summary>
        /// Redraws with RenderAll(true) after Undo so the canvas shows the restored state;
        /// ExcuteRedo works the same way with Redo.
        /// </summary>
        public void ExcuteUndo() {
            if (_design is null)
                return;

            _design.ActionManager.Undo();
            _cadControl.RenderAll(true);
        }

        public void ExcuteRedo() {
            if (_design is null)
                return;

            _design.ActionManager.Redo();
            _cadControl.RenderAll(true);
        }     
    }
}
