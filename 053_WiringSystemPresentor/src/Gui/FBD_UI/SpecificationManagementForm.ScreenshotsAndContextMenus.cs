/*
 * Handles batch screenshot export, jig and pin image management, grid row add/delete and approval
 * stamping for the connector housing held in _currentConnDB. MultiScreenshots walks
 * _toolingConnDBMap, loads each connector into the form with SetSpecificationData, renders the
 * form to a bitmap, crops it, overlays the CAD control's off-screen bitmap and writes one PNG per
 * connector. The picture handlers keep three things in step: a GridFS file in BlobDB, a
 * GridFileMatcher in BlobManagerDB that maps a generated id to that file, and the id stored on the
 * connector's JigSpecification, which is then saved with PartDB.UpdatePart. The approval handler
 * writes the current user's name into the approval slot chosen by the selected tab and
 * _ApprovalType, then saves the part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;

// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;

using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using MongoDB.Bson;

// using WiringSystem.Model.Instances; (no file declares this namespace)
// using WiringSystem.Model.Library; (no file declares this namespace)
using WiringSystem.Model.Parts;
// using WiringSystem.Model.Reports; (no file declares this namespace)
using WiringSystem.Model.Foundation;
// using WiringSystem.Model.Management; (no file declares this namespace)

// using WiringSystem.Presentor.Gui.Param; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.Osciliscope; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.TestSystem; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.ReportViewer; (no file declares this namespace)
using WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.Gui.MeasureInspection; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.TaskManagement; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class SpecificationManagementForm : XtraForm
    {
        #region Multi ScreenShot 
        /// <summary>
        /// Exports one cropped PNG per entry in _toolingConnDBMap, in the map's enumeration order.
        /// When multiScCheck is set, it writes to the existing _savePath with no prompt and returns
        /// at once if that path is empty. Otherwise the user picks a folder first, and cancelling
        /// the dialog does nothing. Both branches close the form afterwards if autoClosing is set.
        /// _currentConnDB is left pointing at the last connector processed.
        /// </summary>
        public void MultiScreenshots()
        {
            // Set before either branch is chosen, so it is true even when the method returns
            // early.
            _actvieDataCheck = true;
            if (multiScCheck)
            {
                if (string.IsNullOrEmpty(_savePath)) return;
                // The progress window runs on the same thread as the capture, so it repaints only
                // when Update is called explicitly.
                ProgressSymbol frm = new ProgressSymbol();
                frm.Show();
                frm.pbc.Properties.Minimum = 0;
                // The bar counts connectors: with 12 entries it runs from 0 to 12, and the label
                // starts at "0/12".
                frm.pbc.Properties.Maximum = _toolingConnDBMap.Count;
                frm.pbc.Properties.Step = 1;
                string totalNumber = _toolingConnDBMap.Count.ToString();
                frm.lblProgress.Text = "0/" + totalNumber;

                // The five status strings cycle once per connector to animate the label.
                List<string> progressString = new List<string>{
                    "Loding.",
                    "Loding..",
                    "Loding...",
                    "Loding....",
                    "Loding....."
                };

                int totalCounter = progressString.Count;
                int progresscounter = 0;
                int counter = 0;
                foreach (KeyValuePair<string, ConnectorHousing> value in _toolingConnDBMap)
                {
                    counter++;
                    // Wraps the index back to 0 after the fifth string, so the indices run
                    // 0,1,2,3,4,0,1 and so on.
                    if (progresscounter >= totalCounter) progresscounter = 0;
                    //20, 90 / 1285, 970
                    frm.lblStatus.Text = progressString[progresscounter];
                    // counter was incremented first, so the first connector shows as 1/N and the
                    // last as N/N.
                    frm.pbc.EditValue = counter;
                    frm.lblProgress.Text = counter + "/" + totalNumber;
                    frm.Update();

                    // The form must be reloaded with this connector before DrawToBitmap runs, or
                    // the image would show the previous connector's data.
                    _currentConnDB = value.Value;
                    SetSpecificationData();
             
                    // The crop rectangle spans from (20,90) to (1285,970), giving a 1265 by 880
                    // pixel image taken from the form's rendered surface.
                    int x = 20;
                    int y = 90;
                    int rightX = 1285;
                    int bottomY = 970;

                    // The whole form is drawn at its current size, and the crop is cut from that.
                    // If the form is smaller than 1285 by 970, the crop extends past the rendered
                    // area.
                    using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
                    {
                        this.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                        Rectangle cropRect = new Rectangle(x, y, rightX - x, bottomY - y);

                        // cropImage is not inside a using block and is disposed by hand after
                        // Save, so an exception from Save leaves it undisposed.
                        Bitmap cropImage = new Bitmap(cropRect.Width, cropRect.Height);

                        using (Graphics g = Graphics.FromImage(cropImage))
                        {
                            // Copies the crop area pixel for pixel, because source and destination
                            // are the same size.
                            g.DrawImage(
                                bitmap,
                                new Rectangle(0, 0, cropImage.Width, cropImage.Height),
                                cropRect,
                                GraphicsUnit.Pixel
                            );
                            // The CAD control's off-screen bitmap is drawn over the crop at
                            // (530,130) in crop coordinates, which is (550,220) on the form. A
                            // clone is drawn rather than the live bitmap, and it is disposed right
                            // after drawing. When the bitmap is null, the crop holds only the form
                            // capture.
                            Bitmap offBitMap = _cadcontrol.OffScreenBitmap;
                            if (offBitMap != null)
                            {
                                using (System.Drawing.Image cloneImage = (System.Drawing.Image)offBitMap.Clone())
                                    g.DrawImage(cloneImage, 530, 130);
                            }

                        }

                        // The file name is Number, an underscore, PartNumber, InternalNumber in
                        // parentheses if present, then _C or _P depending on the selected tab. For
                        // example, Number J1, PartNumber P100, InternalNumber A on tabPage1 gives
                        // J1_P100(A)_C.png.
                        string name = _currentConnDB.JigSpecification.Number + "_";
                        string partNumber = _currentConnDB.JigSpecification.PartNumber;
                        string internalNumber = _currentConnDB.InternalNumber;
                        string gubunMark = string.Empty;
                        if (!string.IsNullOrEmpty(internalNumber)) internalNumber = "(" + internalNumber + ")";
                        // Tabs other than tabPage1 and tabPage2 add no suffix.
                        if (tabControl_specification.SelectedTab.Name == "tabPage1") gubunMark = "_C";
                        else if (tabControl_specification.SelectedTab.Name == "tabPage2") gubunMark = "_P";
                        string fileName = name + partNumber + internalNumber + gubunMark;

                        // Falls back to ManufacturerNumber only when every part of the name is
                        // empty.
                        if (string.IsNullOrEmpty(fileName)) fileName = _currentConnDB.ManufacturerNumber;
                        // An existing file with the same name in _savePath is overwritten. Two
                        // connectors that produce the same name leave only the later image.
                        cropImage.Save(Path.Combine(_savePath, fileName + ".png"), ImageFormat.Png);
                        cropImage.Dispose();
                    }
                    frm.Update();
                    progresscounter++;
                }
                frm.Close();
                if (autoClosing) this.Close();
            }
            else
            {
                // The interactive branch repeats the batch loop, but its file names omit the
                // Number and underscore prefix.
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string path = fbd.SelectedPath;
                    // An empty selection keeps any earlier _savePath, which is then used if it is
                    // not empty.
                    if (!string.IsNullOrEmpty(path)) _savePath = path;
                    if (string.IsNullOrEmpty(_savePath)) return;
                    ProgressSymbol frm = new ProgressSymbol();
                    frm.Show();
                    frm.pbc.Properties.Minimum = 0;
                    // Same progress setup as the batch branch: the range is 0 to the number of
                    // connectors, stepping by one.
                    frm.pbc.Properties.Maximum = _toolingConnDBMap.Count;
                    frm.pbc.Properties.Step = 1;
                    string totalNumber = _toolingConnDBMap.Count.ToString();
                    frm.lblProgress.Text = "0/" + totalNumber;

                    List<string> progressString = new List<string>{
                    "Loding.",
                    "Loding..",
                    "Loding...",
                    "Loding....",
                    "Loding....."
                    };

                    int totalCounter = progressString.Count;
                    int progresscounter = 0;
                    int counter = 0;
                    foreach (KeyValuePair<string, ConnectorHousing> value in _toolingConnDBMap)
                    {
                        counter++;
                        // Same five-step cycle of status strings as above.
                        if (progresscounter >= totalCounter) progresscounter = 0;

                        frm.lblStatus.Text = progressString[progresscounter];
                        frm.pbc.EditValue = counter;
                        frm.lblProgress.Text = counter + "/" + totalNumber;
                        frm.Update();

                        _currentConnDB = value.Value;
                        // The form is loaded before the capture so the image reflects this
                        // connector.
                        SetSpecificationData();
                        //20, 90 / 1285, 970
                        int x = 20;
                        int y = 90;
                        int rightX = 1285;
                        int bottomY = 970;

                        using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
                        {
                            this.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                            Rectangle cropRect = new Rectangle(x, y, rightX - x, bottomY - y);

                            Bitmap cropImage = new Bitmap(cropRect.Width, cropRect.Height);

                            using (Graphics g = Graphics.FromImage(cropImage))
                            {
                                g.DrawImage(
                                    bitmap,
                                    new Rectangle(0, 0, cropImage.Width, cropImage.Height),
                                    cropRect,
                                    GraphicsUnit.Pixel
                                );
                                // Overlays a clone of the CAD off-screen bitmap at (530,130), or
                                // skips the overlay when it is null.
                                Bitmap offBitMap = _cadcontrol.OffScreenBitmap;
                                if (offBitMap != null)
                                {
                                    using (System.Drawing.Image cloneImage = (System.Drawing.Image)offBitMap.Clone())
                                        g.DrawImage(cloneImage, 530, 130);
                                }

                            }

                            string partNumber = _currentConnDB.JigSpecification.PartNumber;
                            string internalNumber = _currentConnDB.InternalNumber;
                            string gubunMark = string.Empty;
                            if (!string.IsNullOrEmpty(internalNumber)) internalNumber = "(" + internalNumber + ")";
                            if (tabControl_specification.SelectedTab.Name == "tabPage1") gubunMark = "_C";
                            else if (tabControl_specification.SelectedTab.Name == "tabPage2") gubunMark = "_P";
                            // Without the prefix, PartNumber P100, InternalNumber A on tabPage2
                            // gives P100(A)_P.png. If all three parts are empty, the
                            // ManufacturerNumber fallback applies.
                            string fileName = partNumber + internalNumber + gubunMark;
                            if (string.IsNullOrEmpty(fileName)) fileName = _currentConnDB.ManufacturerNumber;
                            // Saves and then disposes the crop, the same as the batch branch.
                            cropImage.Save(Path.Combine(_savePath, fileName + ".png"), ImageFormat.Png);
                            cropImage.Dispose();
                        }
                        frm.Update();
                        progresscounter++;
                    }
                    // The progress window closes only after every connector has been written.
                    frm.Close();
                    if (autoClosing) this.Close();
                }
            }
        }
        
        /// <summary>
        /// Reloads the connector from PartDB by the Id of the entry keyed by internalNumber in
        /// _connAllDBMap, so the form works on the stored record rather than the cached map value.
        /// An empty map, or a key that is not present, leaves _currentConnDB unchanged.
        /// </summary>
        private void SetCurrentConnectorDB(string internalNumber)
        {
            if (_connAllDBMap.Count == 0) return;
            if (_connAllDBMap.ContainsKey(internalNumber))
                _currentConnDB = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(_connAllDBMap[internalNumber].Id);
        }
        #endregion

        #region Event
        /// <summary>
        /// Export starts as soon as the form is first shown. With multiScCheck unset, that means
        /// the folder dialog appears on show.
        /// </summary>
        private void SpecificationManagementForm_Shown(object sender, EventArgs e)
        {
            MultiScreenshots();
        }

        private void bindingPinLength_AddingNew(object sender, AddingNewEventArgs e)
        {
            // New pin-length rows start with empty text fields and all four numeric values at 0.0.
            e.NewObject = new LibPinLengthDataGrid("", 0.0, 0.0, 0.0, 0.0, "");
        }

        private void bindingPinLengthOpt_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The option grid's new rows use the same empty and zero defaults.
            e.NewObject = new LibPinLengthOptDataGrid("", 0.0, 0.0, 0.0, 0.0, "");
        } 
        #endregion

        #region 메뉴바제어
        /// <summary>
        /// Only a right click acts. It prepares the menu for the circuit-test-pin grid through
        /// InitControls, then opens _cxtMenu at the click point in the grid's coordinates.
        /// </summary>
        private void gridControl_circuitTestPinVer_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                InitControls("circuitTestPinVer");
                _cxtMenu.Show(gridControl_circuitTestPinVer, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void CxtMenu_JigPinSPAdd_Click(object sender, EventArgs e)
        {
            // Adds the row through whichever view of the grid has focus. A null view is skipped.
            GridView view = (GridView)this.gridControl_pinSpecification.FocusedView;
            if (view != null) view.AddNewRow();
        }

        private void CxtMenu_JigPinSPDelete_Click(object sender, EventArgs e)
        {
            // The row is removed only after a Yes answer in the confirmation box.
            var result = XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                // This compares the control's own Name with a literal, so it passes whenever the
                // designer name matches.
                if (gridControl_pinSpecification.Name.Equals("gridControl_pinSpecification"))
                {
                    GridView view = (GridView)this.gridControl_pinSpecification.FocusedView;
                    // Deletes the focused row of the focused view. There is no null check here,
                    // unlike the add handler.
                    view.DeleteRow(view.FocusedRowHandle);
                }
            }
        }

        private void CxtMenu_circuitTestPinVerAdd_Click(object sender, EventArgs e)
        {
            // Same pattern as the pin specification add: a new row in the focused view, if there
            // is one.
            GridView view = (GridView)this.gridControl_circuitTestPinVer.FocusedView;
            if (view != null) view.AddNewRow();
        }

        private void CxtMenu_circuitTestPinVerDelete_Click(object sender, EventArgs e)
        {
            // A Yes answer is required before the focused row is removed.
            var result = XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                if (gridControl_circuitTestPinVer.Name.Equals("gridControl_circuitTestPinVer"))
                {
                    // Deletes the focused row of the circuit-test-pin grid's focused view.
                    GridView view = (GridView)this.gridControl_circuitTestPinVer.FocusedView;
                    view.DeleteRow(view.FocusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Uploads a chosen image into the jig slot named by _jigImageType. Nothing happens if no
        /// slot is selected, or if a GridFileMatcher already exists for _jigImageid. In that case
        /// the user is told to delete the existing image first, so each slot holds at most one
        /// stored image at a time.
        /// </summary>
        private void CxtMenu_JigPictureAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_jigImageType)) return;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files (*.jpg, *.png, *.bmp)|*.jpg;*.png;*.bmp";
            dialog.FilterIndex = 1;

            // This check runs before the file dialog opens, so an occupied slot never prompts for
            // a file.
            GridFileMatcher blobMatch = (GridFileMatcher)HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(_jigImageid);
            if (blobMatch != null)
            {
                XtraMessageBox.Show("기존 이미지 삭제 후, 새로운 이미지를 등록 하십시오.");
                return;
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                if (fileName.Length > 0)
                {
                    // The image is decoded, converted back to bytes, and those bytes are what gets
                    // uploaded, rather than the original file's bytes.
                    System.Drawing.Image targetImage = Lemonade.ImageFast.FromFile(fileName);
                    byte[] bTarget = Lemonade.ImageUtil.ImageToByteArray(targetImage);
                    using (MemoryStream stream = new MemoryStream(bTarget))
                    {
                        // Two new ObjectIds are made. gridId becomes the GridFS file name, and id
                        // is the matcher key that the connector stores.
                        string gridId = ObjectId.GenerateNewId().ToString();
                        string id = ObjectId.GenerateNewId().ToString();

                        // Only the six names pictureBox_1 through pictureBox_6 are handled. Any
                        // other value of _jigImageType uploads nothing and saves nothing.
                        if (_jigImageType.Equals("pictureBox_1"))
                        {
                            // The new id is set on the connector in memory first. UpdatePart runs
                            // last, so the stored part is changed only after the upload and
                            // matcher creation have returned.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid1 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            // The matcher ties the connector's id to the GridFS file id; the
                            // delete handlers later follow this same link.
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            // The decoded image is shown straight away, with no reload from the
                            // database.
                            pictureBox_jig1.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                        else if (_jigImageType.Equals("pictureBox_2"))
                        {
                            // Slot 2 follows the same sequence as slot 1: set the id, upload,
                            // create the matcher, show the image, save the part.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid2 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            pictureBox_jig2.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                        else if (_jigImageType.Equals("pictureBox_3"))
                        {
                            // Slot 3 uses the same upload sequence, storing the id in Imageid3.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid3 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            pictureBox_jig3.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                        else if (_jigImageType.Equals("pictureBox_4"))
                        {
                            // Slot 4 uses the same upload sequence, storing the id in Imageid4.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid4 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            pictureBox_jig4.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                        else if (_jigImageType.Equals("pictureBox_5"))
                        {
                            // Slot 5 uses the same upload sequence, storing the id in Imageid5.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid5 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            pictureBox_jig5.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                        else if (_jigImageType.Equals("pictureBox_6"))
                        {
                            // Slot 6 uses the same upload sequence, storing the id in Imageid6.
                            _currentConnDB.JigSpecification.SCImageInfo.Imageid6 = id;
                            var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                            GridFileMatcher connectorMatcher = new GridFileMatcher()
                            {
                                Id = id,
                                FileId = img.Id.ToString(),
                            };
                            HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                            pictureBox_jig6.Image = targetImage;
                            HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the jig image that _jigImageid refers to: the GridFS file first, then its
        /// matcher, then the slot's id on the connector, then saves the part.
        /// </summary>
        private void CxtMenu_JigPictureDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_jigImageid)) return;
            GridFileMatcher blobMatch = (GridFileMatcher)HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(_jigImageid);
            if (blobMatch != null)
            {
                // If the matcher has no FileId, or the GridFS file is not found, the method
                // returns and leaves the matcher and the connector as they are.
                if (string.IsNullOrEmpty(blobMatch.FileId)) return;
                // FileId must be a valid 24-digit hexadecimal ObjectId string, or the ObjectId
                // constructor throws.
                MongoGridFSFileInfo file = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(blobMatch.FileId)));
                if (file == null) return;
                HarnessAppSettings.BlobDB.GridFS.DeleteById(new ObjectId(blobMatch.FileId));
                HarnessAppSettings.BlobManagerDB.Delete<GridFileMatcher>(_jigImageid);
                // These are separate if statements rather than else-if, but at most one name can
                // match. A type outside the six still reaches UpdatePart with no slot cleared.
                if (_jigImageType.Equals("pictureBox_1"))
                {
                    pictureBox_jig1.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid1 = string.Empty;
                }
                if (_jigImageType.Equals("pictureBox_2"))
                {
                    pictureBox_jig2.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid2 = string.Empty;
                }
                if (_jigImageType.Equals("pictureBox_3"))
                {
                    pictureBox_jig3.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid3 = string.Empty;
                }
                if (_jigImageType.Equals("pictureBox_4"))
                {
                    pictureBox_jig4.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid4 = string.Empty;
                }
                if (_jigImageType.Equals("pictureBox_5"))
                {
                    pictureBox_jig5.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid5 = string.Empty;
                }
                if (_jigImageType.Equals("pictureBox_6"))
                {
                    pictureBox_jig6.Image = null;
                    _currentConnDB.JigSpecification.SCImageInfo.Imageid6 = string.Empty;
                }
                // The part is saved whenever a matcher was found and both files were deleted.
                HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
            }
        }

        /// <summary>
        /// Uploads the circuit-test-pin image with the same GridFS and matcher sequence as the jig
        /// slots. The existing-image message is shown only after a file has been chosen, and the
        /// method does not return after showing it.
        /// </summary>
        private void CxtMenu_PinPictureAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image files (*.jpg, *.png, *.bmp)|*.jpg;*.png;*.bmp";
            dialog.FilterIndex = 1;

            if (dialog.ShowDialog() == DialogResult.OK)
            {                
                GridFileMatcher blobMatch = (GridFileMatcher)HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(_pinImageid);
                if (blobMatch != null)
                    XtraMessageBox.Show("기존 이미지 삭제 후, 새로운 이미지를 등록 하십시오.");

                string fileName = dialog.FileName;
                if (fileName.Length > 0)
                {
                    // As with the jig images, it is the re-encoded bytes that get uploaded, not
                    // the original file.
                    System.Drawing.Image targetImage = Lemonade.ImageFast.FromFile(fileName);
                    byte[] bTarget = Lemonade.ImageUtil.ImageToByteArray(targetImage);
                    using (MemoryStream stream = new MemoryStream(bTarget))
                    {
                        string gridId = ObjectId.GenerateNewId().ToString();
                        string id = ObjectId.GenerateNewId().ToString();
                        // Overwrites CircuitTestPin.Imageid with the new id before the upload.
                        _currentConnDB.JigSpecification.CircuitTestPin.Imageid = id;
                        var img = HarnessAppSettings.BlobDB.GridFS.Upload(stream, gridId);
                        GridFileMatcher connectorMatcher = new GridFileMatcher()
                        {
                            Id = id,
                            FileId = img.Id.ToString(),
                        };
                        HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(connectorMatcher);
                        pictureBox_pin.Image = targetImage;
                        // The part is saved last, after the blob and its matcher have been
                        // created.
                        HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the jig delete for the single pin image keyed by _pinImageid. It returns without
        /// changes if the matcher, its FileId or the GridFS file is missing.
        /// </summary>
        private void CxtMenu_PinPictureDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_pinImageid)) return;
            GridFileMatcher blobMatch = (GridFileMatcher)HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(_pinImageid);
            if (blobMatch != null)
            {
                if (string.IsNullOrEmpty(blobMatch.FileId)) return;
                MongoGridFSFileInfo file = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(blobMatch.FileId)));
                if (file == null) return;
                // The GridFS file is removed before the matcher, and the connector's Imageid is
                // cleared and saved last.
                HarnessAppSettings.BlobDB.GridFS.DeleteById(new ObjectId(blobMatch.FileId));
                HarnessAppSettings.BlobManagerDB.Delete<GridFileMatcher>(_pinImageid);
                pictureBox_pin.Image = null;
                _currentConnDB.JigSpecification.CircuitTestPin.Imageid = string.Empty;
                HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
            }
        }

        private void CxtMenu_JigRevisionAdd_Click(object sender, EventArgs e)
        {
            // Adds a row directly to the jig revision view, not through FocusedView.
            gridView_jigRevision.AddNewRow();
        }

        private void CxtMenu_PinRevisionAdd_Click(object sender, EventArgs e)
        {
            // Adds a row directly to the pin revision view.
            gridView_pinRevision.AddNewRow();
        }

        private void CxtMenu_JigRevisionDelete_Click(object sender, EventArgs e)
        {
            // A Yes answer is needed before the focused revision row is deleted.
            var result = XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                if (gridControl_jigRevision.Name.Equals("gridControl_jigRevision"))
                {
                    GridView view = (GridView)this.gridControl_jigRevision.FocusedView;
                    view.DeleteRow(view.FocusedRowHandle);
                }
            }
        }

        private void CxtMenu_PinRevisionDelete_Click(object sender, EventArgs e)
        {
            // A Yes answer is needed before the focused pin revision row is deleted.
            var result = XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo);
            if (result.Equals(DialogResult.Yes))
            {
                if (gridControl_pinRevision.Name.Equals("gridControl_pinRevision"))
                {
                    GridView view = (GridView)this.gridControl_pinRevision.FocusedView;
                    view.DeleteRow(view.FocusedRowHandle);
                }
            }
        }

        private void pictureBox_1_MouseClick(object sender, MouseEventArgs e)
        {
            // Each picture box forwards its click with a fixed name, the same strings that the jig
            // picture handlers compare against _jigImageType.
            ImageBoxMouseEvent(e, "pictureBox_1");
        }

        private void pictureBox_2_MouseClick(object sender, MouseEventArgs e)
        {
            ImageBoxMouseEvent(e, "pictureBox_2");
        }

        private void pictureBox_3_MouseClick(object sender, MouseEventArgs e)
        {
            ImageBoxMouseEvent(e, "pictureBox_3");
        }

        private void pictureBox_4_MouseClick(object sender, MouseEventArgs e)
        {
            ImageBoxMouseEvent(e, "pictureBox_4");
        }

        private void pictureBox_5_MouseClick(object sender, MouseEventArgs e)
        {
            ImageBoxMouseEvent(e, "pictureBox_5");
        }

        private void pictureBox_6_MouseClick(object sender, MouseEventArgs e)
        {
            ImageBoxMouseEvent(e, "pictureBox_6");
        }
        #endregion

        #region 작성 & 승인 추가
        /// <summary>
        /// Stamps the logged-in user's name into one approval slot of the current connector. The
        /// tab picks the jig record on tabPage1 or the circuit-test-pin record on tabPage2.
        /// _ApprovalType picks approval1, approval2 or approval3 for 작성, 검토 and 승인. The matching
        /// text box is filled and made read-only.
        /// </summary>
        private void CxtMenu_JigApprovalAdd_Click(object sender, EventArgs e)
        {
            if (tabControl_specification.SelectedTab.Name == "tabPage1")
            {
                if (_ApprovalType.Equals("작성"))
                {
                    // The name is written to the model and also shown on the form. ReadOnly keeps
                    // it from being edited by hand afterwards.
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval1 = _userInfo.UserNm;
                    this.textEdit_jig작성.Text = _userInfo.UserNm;
                    this.textEdit_jig작성.ReadOnly = true;
                }
                else if (_ApprovalType.Equals("검토"))
                {
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval2 = _userInfo.UserNm;
                    this.textEdit_jig검토.Text = _userInfo.UserNm;
                    this.textEdit_jig검토.ReadOnly = true;
                }
                else if (_ApprovalType.Equals("승인"))
                {
                    _currentConnDB.JigSpecification.SCApprovalInfo.approval3 = _userInfo.UserNm;
                    this.textEdit_jig승인.Text = _userInfo.UserNm;
                    this.textEdit_jig승인.ReadOnly = true;
                }
                // Saves even when _ApprovalType matches none of the three values, in which case
                // nothing has changed.
                HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
            }
            // This is a separate if, not an else-if, but only one tab can be selected at a time.
            // Any other tab leaves the part unsaved.
            if (tabControl_specification.SelectedTab.Name == "tabPage2")
            {
                if (_ApprovalType.Equals("작성"))
                {
                    // The circuit-test-pin approvals use the same three-slot layout as the jig
                    // approvals.
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval1 = _userInfo.UserNm;
                    this.textEdit_pin작성.Text = _userInfo.UserNm;
                    this.textEdit_pin작성.ReadOnly = true;
                }
                else if (_ApprovalType.Equals("검토"))
                {
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval2 = _userInfo.UserNm;
                    this.textEdit_pin검토.Text = _userInfo.UserNm;
                    this.textEdit_pin검토.ReadOnly = true;
                }
                else if (_ApprovalType.Equals("승인"))
                {
                    _currentConnDB.JigSpecification.CircuitTestPin.ApprovalInfo.approval3 = _userInfo.UserNm;
                    this.textEdit_pin승인.Text = _userInfo.UserNm;
                    this.textEdit_pin승인.ReadOnly = true;
                }
                // Persists the pin-side approval stamp to PartDB.
                HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(_currentConnDB);
            }
        }
        #endregion
    }
}
