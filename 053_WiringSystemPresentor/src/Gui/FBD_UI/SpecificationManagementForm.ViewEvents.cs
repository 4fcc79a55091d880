/*
 * Event handlers for a form that edits the test jig specification (tabPage1) and the circuit test
 * pin specification (tabPage2) of the part held in _currentConnDB. Mouse handlers on the approval
 * text boxes and jig picture boxes call InitControls with a mode string. They record the clicked
 * slot in _ApprovalType, _jigImageType and _jigImageid, then pop up the shared _cxtMenu, so menu
 * item handlers such as the approval delete act on that recorded slot. The navigation pane
 * dispatches save, screenshot export, image upload and multi-screenshot actions by element name.
 * Grid handlers number rows from 1 and cancel in-place editors, and three check boxes act as one
 * exclusive group choosing the pin image.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
// using ZenbeNex.Data.cad; (no file declares this namespace)
// using ZenbeNex.Selection; (no file declares this namespace)
// using ZenbeNex.SnapStyle; (no file declares this namespace)
// using ZenbeNex.UserDraw; (no file declares this namespace)
// using ZenbeNex.UserDraw.StickerPictures; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Configuration; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Mathmatics.Devices; (no file declares this namespace)
// using Lemonade.Mathmatics.SpaceObject; (no file declares this namespace)
// using Lemonade.Relation; (no file declares this namespace)
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.IdGenerators;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using Npgsql;
using NpgsqlTypes;
// using WiringSystem.Model.Documents; (no file declares this namespace)
// using WiringSystem.Model.Documents.ECO.Enums; (no file declares this namespace)
// using WiringSystem.Model.Documents.Enums; (no file declares this namespace)
// using WiringSystem.Model.Enums; (no file declares this namespace)
using WiringSystem.Model.Parts;
// using WiringSystem.Model.Parts.Enums; (no file declares this namespace)
// using WiringSystem.Model.Parts.Interfaces; (no file declares this namespace)
// using WiringSystem.Model.Parts.ModelBases; (no file declares this namespace)
// using WiringSystem.Model.Parts.VirtualCable; (no file declares this namespace)
// using WiringSystem.Presentor.DistributorArrangement_DevExpress.UserDraws; (no file declares this namespace)
// using WiringSystem.Presentor.FBD_UI.Command2DParts; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.DevExpressHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.MySerializingClasses; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.MySerializingClasses.ModelBuilders; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.MySerializingClasses.ModelClasses; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.MySerializingClasses.ModelClasses.PartTypes; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.BinaryFormatterHelper.MySerializingClasses.Others; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.CustomMessageBox; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.MyShellAPIHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.OpenFileWithAmbiguous; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.PartsAssignedNumberHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.PropertyGridHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.SerializeFile2Disk; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.TransferDBHelper.InversionClasses; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.WireAssignmentDBHelpers; (no file declares this namespace)
// using WiringSystem.Presentor.ReportManagement; (no file declares this namespace)
// using WiringSystem.Presentor.UserDraws.CableClasses; (no file declares this namespace)
// using WiringSystem.Presentor.Wire2DSketcher.Readonlys; (no file declares this namespace)
// using WiringSystem.Presentor.Wire2DSketcher.UndoCommands.CadObjectCommands; (no file declares this namespace)
// using WiringSystem.Presentor.WiringObjectMaker.Terminals.TerminalMakers.Forms; (no file declares this namespace)
// using WiringSystem.Runner; (no file declares this namespace)
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Geometry;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Drawing.Printing;
using WW.Math;
using WW.Math.Geometry;
using WWMath = WW.Math;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using MongoDB.Shared;
using System.ComponentModel;
using DevExpress.XtraPrintingLinks;
using GuiLabs.Undo;
// using WiringSystem.Presentor.Helper.DataExchange.DataMaker; (no file declares this namespace)
using DevExpress.XtraEditors.DXErrorProvider;
using System.Data.OleDb;
// using WiringSystem.Model.Enums.Symbol; (no file declares this namespace)
// using bsrel; (no file declares this namespace)
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
// using WiringSystem.Presentor.Helper.ReverseMappingXML; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.ReverseMapper.Mapper; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.MathHelper; (no file declares this namespace)
// using WiringSystem.Model.Parts.ConnectorTypes; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
// using WiringSystem.Presentor.Gui.WiringSpecification; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class SpecificationManagementForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Clears one approval entry chosen earlier by a textEdit*_MouseDown handler, which stores
        /// "작성", "검토" or "승인" in _ApprovalType; these map to approval1, approval2 and approval3 in
        /// that order. The selected tab, not the clicked box, decides whether the jig's
        /// SCApprovalInfo or CircuitTestPin.ApprovalInfo is cleared. The matching text box is
        /// emptied and made editable again, then the whole part is written back. If _ApprovalType
        /// holds none of the three values, nothing is cleared but UpdatePart still runs.
        /// </summary>
        private void CxtMenu_JigApprovalDelete_Click(object sender, EventArgs e)
        {
            // The two tab checks are separate ifs, but a tab has one name, so at most one branch
            // runs; on any other tab nothing is cleared or saved.
            if (tabControl_specification.SelectedTab.Name == "tabPage1")
            {
                if (_ApprovalType.Equals("작성"))
                {
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval1 = string.Empty;
                    textEdit_jig작성.Text = string.Empty;
                    textEdit_jig작성.ReadOnly = false;
                }
                else if (_ApprovalType.Equals("검토"))
                {
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval2 = string.Empty;
                    textEdit_jig검토.Text = string.Empty;
                    textEdit_jig검토.ReadOnly = false;
                }
                else if (_ApprovalType.Equals("승인"))
                {
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval3 = string.Empty;
                    textEdit_jig승인.Text = string.Empty;
                    textEdit_jig승인.ReadOnly = false;
                }

                // Writes the part to the part database right after the in-memory clear, so the
                // removal is stored without going through the save button.
                HarnessAppSettings.PartDB.UpdatePart(_currentConnDB);
            }

            if (tabControl_specification.SelectedTab.Name == "tabPage2")
            {
                if (_ApprovalType.Equals("작성"))
                {
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval1 = string.Empty;
                    textEdit_pin작성.Text = string.Empty;
                    textEdit_pin작성.ReadOnly = false;
                }
                else if (_ApprovalType.Equals("검토"))
                {
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval2 = string.Empty;
                    textEdit_pin검토.Text = string.Empty;
                    textEdit_pin검토.ReadOnly = false;
                }
                else if (_ApprovalType.Equals("승인"))
                {
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval3 = string.Empty;
                    textEdit_pin승인.Text = string.Empty;
                    textEdit_pin승인.ReadOnly = false;
                }

                HarnessAppSettings.PartDB.UpdatePart(_currentConnDB);
            }
        }

        /// <summary>
        /// Shows a 1-based row number in the indicator column, e.g. RowHandle 0 draws "1" and
        /// RowHandle 4 draws "5". Handles the view does not accept as valid rows are skipped and
        /// keep their default indicator text.
        /// </summary>
        private void gridView_pinSpecification_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridView_pinSpecification.IsValidRowHandle(e.RowHandle))
            {
                int val = e.RowHandle + 1;
                e.Info.DisplayText = val.ToString();
            }
        }

        /// <summary>
        /// Same 1-based numbering as the pin specification grid, applied to the jig revision grid.
        /// </summary>
        private void gridView_jigRevision_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridView_jigRevision.IsValidRowHandle(e.RowHandle))
            {
                int val = e.RowHandle + 1;
                e.Info.DisplayText = val.ToString();
            }
        }


        /// <summary>
        /// Same 1-based numbering, applied to the pin revision grid.
        /// </summary>
        private void gridView_pinRevision_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (gridView_pinRevision.IsValidRowHandle(e.RowHandle))
            {
                int val = e.RowHandle + 1;
                e.Info.DisplayText = val.ToString();
            }
        }

        /// <summary>
        /// Shared mouse handler for the six jig picture boxes; imageType names the box as
        /// "pictureBox_1" through "pictureBox_6". A right click prepares the menu with
        /// InitControls("JigPicture") and shows it at the click point relative to that box. It
        /// stores the box name and the matching SCImageInfo image id, so later menu actions know
        /// which image slot to work on. A left click passes the box's current image to a
        /// ZoomInOutImageForm. Other buttons do nothing, and an unknown name on a right click runs
        /// InitControls but shows no menu.
        /// </summary>
        void ImageBoxMouseEvent(MouseEventArgs e, string imageType)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                InitControls("JigPicture");
                if (imageType.Equals("pictureBox_1"))
                {
                    // The click coordinates come from the picture box's own MouseEventArgs, so the
                    // menu opens under the cursor when anchored to that same box.
                    _cxtMenu.Show(pictureBox_jig1, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_1";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid1;
                }
                else if (imageType == "pictureBox_2")
                {
                    _cxtMenu.Show(pictureBox_jig2, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_2";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid2;
                }
                else if (imageType == "pictureBox_3")
                {
                    _cxtMenu.Show(pictureBox_jig3, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_3";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid3;
                }
                else if (imageType == "pictureBox_4")
                {
                    _cxtMenu.Show(pictureBox_jig4, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_4";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid4;
                }
                else if (imageType == "pictureBox_5")
                {
                    _cxtMenu.Show(pictureBox_jig5, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_5";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid5;
                }
                else if (imageType == "pictureBox_6")
                {
                    _cxtMenu.Show(pictureBox_jig6, new System.Drawing.Point(e.X, e.Y));
                    _jigImageType = "pictureBox_6";
                    _jigImageid = _currentConnDB.JigSpecification.SCImageInfo.Imageid6;
                }
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The form is created before it is known whether the box holds an image; LoadImage
                // is only called when an image is present.
                ZoomInOutImageForm f = new ZoomInOutImageForm();
                System.Drawing.Image img = null;

                if (imageType.Equals("pictureBox_1")) img = pictureBox_jig1.Image;
                else if (imageType == "pictureBox_2") img = pictureBox_jig2.Image;
                else if (imageType == "pictureBox_3") img = pictureBox_jig3.Image;
                else if (imageType == "pictureBox_4") img = pictureBox_jig4.Image;
                else if (imageType == "pictureBox_5") img = pictureBox_jig5.Image;
                else if (imageType == "pictureBox_6") img = pictureBox_jig6.Image;

                if (img != null) f.LoadImage(img);
            }
        }

        /// <summary>
        /// Dispatches pane buttons by element Name; elements with any other name are ignored.
        /// </summary>
        private void tileNavPane1_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            if (e.Element.Name == "navButton_save")
            {
                // Saving stops when the selected tab's caption is null or empty; otherwise the tab
                // Name picks the jig save or the pin save.
                string text = tabControl_specification.SelectedTab.Text;
                if (string.IsNullOrEmpty(text)) return;

                if (tabControl_specification.SelectedTab.Name == "tabPage1") TestJigSave();
                if (tabControl_specification.SelectedTab.Name == "tabPage2") CircuitTestPinSave();
            }
            else if (e.Element.Name == "navButton_convertToJpg")
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The filter only shapes the extension in the chosen file name; the bytes written
                // below are always PNG-encoded.
                dlg.Filter = "bmp (*.bmp)|*.bmp|jpeg (*.jpeg)|*.jpeg|png (*.png)|*.png|tiff (*.tiff)|*.tiff";
                // Builds the default file name from the jig number, part number, internal number
                // in parentheses and a tab suffix. For example, Number "J1", PartNumber "P2",
                // InternalNumber "X3" on tabPage1 give "J1_P2(X3)_C". An empty internal number
                // drops the parentheses, e.g. "J1_P2_P" on tabPage2.
                string customerNumber = _currentConnDB.JigSpecification.Number + "_";
                string conp = _currentConnDB.JigSpecification.PartNumber;
                string manufacturer = _currentConnDB.InternalNumber;
                string typeInfo = string.Empty;
                
                if (!string.IsNullOrEmpty(manufacturer)) manufacturer = "(" + manufacturer + ")";

                if (tabControl_specification.SelectedTab.Name == "tabPage1") typeInfo = "_C";
                else if (tabControl_specification.SelectedTab.Name == "tabPage2") typeInfo = "_P";

                string fileName = customerNumber + conp + manufacturer + typeInfo;
                if (string.IsNullOrEmpty(fileName)) fileName = _currentConnDB.ManufacturerNumber;
                dlg.FileName = fileName;

                // Cancelling the dialog leaves nothing captured or written.
                if (dlg.ShowDialog() != DialogResult.OK) return;

                // The crop area is fixed in form pixels, from (20,90) to (1285,970), giving an
                // image 1265 wide and 880 high; it does not follow the form size or layout.
                int minX = 20;
                int minY = 90;
                int maxX = 1285;
                int maxY = 970;

                // Renders the whole form at its current Width and Height. If the form is smaller
                // than 1285×970, the part of the crop outside it is not covered by the form image.
                using (Bitmap bmp = new Bitmap(Width, Height))
                {
                    this.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));

                    Rectangle cropRect = new Rectangle(minX, minY, maxX - minX, maxY - minY);
                    Bitmap dstBmp = new Bitmap(cropRect.Width, cropRect.Height);
                    using (Graphics gr = Graphics.FromImage(dstBmp))
                    {
                        // Source and destination rectangles have the same size, so the crop is
                        // copied at 1:1 scale with no stretching.
                        gr.DrawImage(bmp, new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), cropRect, GraphicsUnit.Pixel);
                        // Overlays a clone of the CAD control's off-screen bitmap at (530,130) in
                        // the cropped image, which is form position (550,220) after adding the
                        // crop offset (20,90). When the CAD control has no off-screen bitmap, the
                        // crop is saved without it.
                        Bitmap _reference = _cadcontrol.OffScreenBitmap;
                        if (_reference != null)
                        {
                            System.Drawing.Image referenceImg = (System.Drawing.Image)_reference.Clone();
                            gr.DrawImage(referenceImg, 530, 130);
                        }
                    }

                    // Saves as PNG under the chosen name whichever filter entry was selected, then
                    // confirms with a message box.
                    dstBmp.Save(dlg.FileName, ImageFormat.Png);
                    XtraMessageBox.Show("저장 완료.");
                }
            }
            else if (e.Element.Name == "navButton_imageUpload")
            {
                // Uploads jig images for the current part only.
                FBDHelper.JigSpecificationImageUpload(_currentConnDB);
            }
            else if (e.Element.Name == "navButton_imagesUpload")
            {
                // Uploads jig images for every part in _connAllDBMap rather than only the current
                // one.
                FBDHelper.JigSpecificationAllImageUpload(_connAllDBMap);
            }
            else if (e.Element.Name == "navButton_multiScreenshots")
            {
                MultiScreenshots();
            }
        }

        /// <summary>
        /// Cancelling ShowingEditor keeps every cell of this grid out of edit mode, so rows can be
        /// viewed and selected but not typed into; the two handlers below do the same for their
        /// grids.
        /// </summary>
        private void gridView_jigRevision_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void gridView_pinRevision_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void gridView_pinSpecification_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Together with the two handlers below, this makes the M, F and A check boxes an exclusive
        /// group. Checking one unchecks the other two and loads that type's pin image by id through
        /// FBDHelper.GetImage. Unchecking raises the other handlers, but each acts only when its
        /// own box is checked, so the cascade stops after one level. Unchecking a box by hand
        /// leaves the last image shown.
        /// </summary>
        private void checkEdit_mType_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEdit_mType.Checked)
            {
                checkEdit_fType.Checked = false;
                checkEdit_aType.Checked = false;
                pictureBox_pin.Image = FBDHelper.GetImage(_mImageid);
                pictureBox_pin.Refresh();
            }
        }

        /// <summary>
        /// F type member of the exclusive group; loads the image for _fImageid.
        /// </summary>
        private void checkEdit_fType_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEdit_fType.Checked)
            {
                checkEdit_mType.Checked = false;
                checkEdit_aType.Checked = false;
                pictureBox_pin.Image = FBDHelper.GetImage(_fImageid);
                pictureBox_pin.Refresh();
            }
        }

        /// <summary>
        /// A type member of the exclusive group; loads the image for _aImageid.
        /// </summary>
        private void checkEdit_aType_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEdit_aType.Checked)
            {
                checkEdit_mType.Checked = false;
                checkEdit_fType.Checked = false;
                pictureBox_pin.Image = FBDHelper.GetImage(_aImageid);
                pictureBox_pin.Refresh();
            }
        }

        /// <summary>
        /// Sets _actvieDataCheck before SetSpecificationData runs, so the reload always starts with
        /// the flag true; keep that order.
        /// </summary>
        private void navButton_refresh_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            _actvieDataCheck = true;
            SetSpecificationData();
        }

        /// <summary>
        /// A left click, not a right click, on an approval box opens the approval menu; the six
        /// handlers here differ only in the approval value stored and the box the menu is anchored
        /// to. These three jig boxes line up with tabPage1 in CxtMenu_JigApprovalDelete_Click,
        /// which picks its target from the selected tab, so only _ApprovalType carries over from
        /// this click.
        /// </summary>
        private void textEdit9_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "작성";
                _cxtMenu.Show(textEdit_jig작성, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Records the "검토" slot for the jig approval box textEdit_jig검토.
        /// </summary>
        private void textEdit3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "검토";
                _cxtMenu.Show(textEdit_jig검토, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Records the "승인" slot for the jig approval box textEdit_jig승인.
        /// </summary>
        private void textEdit2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "승인";
                _cxtMenu.Show(textEdit_jig승인, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Pin-side counterpart of the jig handlers: the three textEdit_pin boxes set the same
        /// three approval values, and the delete handler applies them to
        /// CircuitTestPin.ApprovalInfo when tabPage2 is selected.
        /// </summary>
        private void textEdit8_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "작성";
                _cxtMenu.Show(textEdit_pin작성, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Records the "검토" slot for the pin approval box textEdit_pin검토.
        /// </summary>
        private void textEdit6_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "검토";
                _cxtMenu.Show(textEdit_pin검토, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Records the "승인" slot for the pin approval box textEdit_pin승인.
        /// </summary>
        private void textEdit5_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                InitControls("Approval");
                _ApprovalType = "승인";
                _cxtMenu.Show(textEdit_pin승인, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Releases the designer component container only on an explicit dispose (disposing true),
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }   

}
