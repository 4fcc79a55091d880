/*
 * Dialog for placing a tube. It lays out a thumbnail grid of the TUBE-type library parts and lets
 * the user toggle one as the active choice. It then collects size, length, option and tapping text
 * into the public _cti. On OK with a valid option expression and a chosen part, it installs a
 * MultiSelectTool as the design's controller and closes. When that tool completes, mt_Completed
 * passes the selected figures and _cti to TubeCreator. The option text is checked on every edit,
 * and the result in _optionChk gates OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using WiringSystem.Presentor.CreationTool;
// using DXSpread; (no file declares this namespace)
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPackage.Misc;
// using Lemonade.FileIO; (no file declares this namespace)
// using CircuitDesignPackage.Document.Object; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.MFG.Component {
    public partial class FrmAddTube : DevExpress.XtraEditors.XtraForm {
        public FrmAddTube(IApp app, ICircuitDesign design) {
            InitializeComponent();
            SetScrollControl();
            _app = app;
            _design = design;
        }

        IApp _app;
        ICircuitDesign _design;
        ImageViewer _activeViewr = null;
        public CreateTubeInfo _cti = new CreateTubeInfo();
        bool _optionChk = true;

        /// <summary>
        /// Each thumbnail comes from rendering the part's main symbol into a 95x95 off-screen
        /// CadControl and copying its bitmap; a part with no symbol is drawn as a small circle
        /// instead.
        /// </summary>
        private void SetScrollControl() {
            //▶ Tube only
            Dictionary<string, NetDataPkg.NewLibData.ETC> _tubeTypeLibList = MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "TUBE");

            int tmpTop = 0;
            int tmpLeft = 0;
            int tmpBoxWidth = 95;
            int tmpBoxHeight = 95;
            int tmpJump = tmpBoxWidth + 2;
            int idx = 0;
            foreach (var partTube in _tubeTypeLibList.Values) {
                ZenbeNex.IFigure fc = null;
                var libFc = NetObjGetter.GetMainSymbolFcByLibraryId(partTube.Id, default(SymbolViewType));
                if (libFc != null) {
                    fc = new ZenbeNex.CompoundFigure(libFc.DefaultFigures);
                    fc.SetBoundBoxes();
                } else {
                    fc = new ZenbeNex.CircleFigure(0, 0, 3);
                }

                var partCc = new ZenbeNex.CadControl { Width = tmpBoxWidth, Height = tmpBoxHeight };
                partCc.FigureContainer.AddFigure(fc);
                partCc.ZoomDocumentArea();
                partCc.View.RenderAll();

                var imgViewer = new ImageViewer();
                System.Drawing.Image img = null;
                System.Drawing.Bitmap btmp = partCc.OffScreenBitmap;
                if (btmp != null)
                    img = (System.Drawing.Bitmap)btmp.Clone();

                if (img != null) {
                    imgViewer.Image?.Dispose();
                    imgViewer.LoadImage(img, partTube.Id, tmpBoxWidth, tmpBoxHeight);
                    // The part number stored in Tag is read back by the click handler to fill
                    // _cti.PartNumber.
                    imgViewer.Tag = partTube.PartNumber;
                    imgViewer.Cursor = Cursors.Hand;
                }

                xtraScrollableControl.Controls.Add(imgViewer);
                // Controls[idx] is the viewer just added, since the scroll control receives its
                // children only in this loop.
                xtraScrollableControl.Controls[idx].Click += FrmAddTube_Click;
                imgViewer.Width = tmpBoxWidth;
                imgViewer.Height = tmpBoxHeight;
                imgViewer.IsThumbnail = true;
                imgViewer.Top = tmpTop;
                imgViewer.Left = tmpLeft;

                // Six thumbnails per row, 97 px apart: idx 0 to 5 sit at left 0, 97, …, 485; after
                // idx 5 the left resets and top grows by 97, so idx 6 starts the next row at (0,
                // 97).
                if ((((idx + 1) % 6) == 0) && (idx > 0)) {
                    tmpLeft = 0;
                    tmpTop += tmpJump;
                } else {
                    tmpLeft += tmpJump;
                }

                idx++;
            }
        }

        /// <summary>
        /// Acts as a toggle. Clicking a new viewer moves the highlight and the part number to it
        /// and enables OK. Clicking the active viewer again clears the choice and disables OK.
        /// </summary>
        private void FrmAddTube_Click(object sender, EventArgs e) {

            var clickedVi = sender as ImageViewer;
            if (clickedVi != null) {
                if (_activeViewr == null) {
                    _activeViewr = clickedVi;
                    clickedVi.IsActive = true;
                    _cti.PartNumber = clickedVi.Tag.ToString();
                    simpleButton_ok.Enabled = true;
                } else {
                    // Viewers are compared by ImageFileId rather than by reference.
                    if (!_activeViewr.ImageFileId.Equals(clickedVi.ImageFileId)) {
                        _activeViewr.IsActive = false;

                        clickedVi.IsActive = true;
                        _activeViewr = clickedVi;
                        _cti.PartNumber = clickedVi.Tag.ToString();
                        simpleButton_ok.Enabled = true;
                    } else {
                        clickedVi.IsActive = false;
                        _activeViewr = null;
                        _cti.PartNumber = string.Empty;
                        simpleButton_ok.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// There are three outcomes. With a valid option and a chosen part, the result is OK. With
        /// no part, the result is Retry and a message is shown. An invalid option forces None, so
        /// the form stays open even though the button's own DialogResult is OK.
        /// </summary>
        private void simpleButton_ok_Click(object sender, EventArgs e) {
            if (_optionChk && !string.IsNullOrEmpty(_cti.PartNumber)) {
                _cti.PartNumber = _activeViewr.Tag.ToString();
                _cti.Size = textEdit_size.Text;
                _cti.Length = textEdit_length.Text;
                _cti.Option = textEdit_option.Text;
                // In and out tape texts are joined with no separator, e.g. "A" and "B" give "AB".
                _cti.Tapping = textEdit_inTape.Text + textEdit_outTape.Text;

                MultiSelectTool mt = new MultiSelectTool(_design, MfgLayerCategory.Tube.ToString());
                _design.Presentor.Controller = mt;
                // Subscribing before the dialog closes lets mt_Completed run later, when the user
                // finishes selecting in the design.
                mt.Completed += mt_Completed;
                (_app.ActiveDesign.Presentor as ZenbeNex.CadControl).Select();

                DialogResult = DialogResult.OK;
            } else if (string.IsNullOrEmpty(_cti.PartNumber)) {
                DialogResult = DialogResult.Retry;
                XtraMessageBox.Show("Please select tube.");
                textEdit_size.Focus();
            }

            if (!_optionChk) {
                DevExpress.XtraEditors.XtraMessageBox.Show("옵션식이 잘못되었습니다.");
                textEdit_option.Focus();
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Returns without action if the design's controller is no longer a MultiSelectTool;
        /// otherwise it copies the selected figures into a list for TubeCreator.
        /// </summary>
        private void mt_Completed() {
            WiringSystem.Presentor.CreationTool.MultiSelectTool sel = _design.Presentor.Controller as WiringSystem.Presentor.CreationTool.MultiSelectTool;
            if (sel == null) return;

            List<ZenbeNex.IFigure> _selList = new List<ZenbeNex.IFigure>(sel.SelFigures.Values);
            if (_cti != null && !string.IsNullOrEmpty(_cti.PartNumber))
                new TubeCreator(_app, _selList, _cti);
        }

        private void textEdit_option_EditValueChanged(object sender, EventArgs e) {
            var optControl = sender as TextEdit;
            //▶ 정확한 옵션식인지 확인하기
            _optionChk = OptHelper.InvalidOptionExpressionCheck(optControl.Text);
            if (!_optionChk) 
                optControl.ForeColor = Color.Red;
            else
                optControl.ForeColor = Color.Black;
        }
    }
}
