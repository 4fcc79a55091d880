/*
 * Saves the report and places drawings from CadControl objects into its worksheets.
 * AddSpreaeSheetCadData keeps one CadControl per sheet name in _spreadSheetcadMap. The save button
 * then passes each control to ExportToCadFile for the chosen folder and saves the report there as
 * .xlsx under a free name. CreateCadcontrol sizes a blank drawing surface. CreateImage copies a
 * control's off-screen bitmap into a worksheet below row maxRowNum, split into one to three
 * side-by-side slices by _divide.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ValidationReportSpreadForm : RibbonForm
    {    
        private PolylineFigure CreatePolylineFigure(TextFigure tf)
        {
            // Corners run top-left, top-right, bottom-right, bottom-left, so the polyline traces
            // the outline without crossing. The frame sits 1.5 units left of FitBox, 1 unit right
            // of it, with top and bottom each moved by 1.
            PointD[] ps = new PointD[]
            { 
                new PointD(tf.FitBox.Left - 1.5, tf.FitBox.Top+ 1),
                new PointD(tf.FitBox.Right+ 1, tf.FitBox.Top+ 1),
                new PointD(tf.FitBox.Right+ 1, tf.FitBox.Bottom - 1),
                new PointD(tf.FitBox.Left- 1.5, tf.FitBox.Bottom - 1)
            };

            PolylineFigure pf = new PolylineFigure(ps, true);
            pf.StrokeColor = System.Drawing.Color.Black;
            pf.SetBoundBoxes();

            return pf;
        }

        private void AddSpreaeSheetCadData(CadControl cad, string sheetName)
        {
            // Only the first control stored under a sheet name is kept; later ones with the same
            // name are ignored.
            if (!_spreadSheetcadMap.ContainsKey(sheetName))
                _spreadSheetcadMap.Add(sheetName, cad);
        }

        private void bt_save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = fbd.SelectedPath;

                // Base name shared by every output. Each CAD export appends "_" and the sheet
                // name, giving for example "P_S_I_Sheet1".
                string filePath = _prjName + "_" + _stepName + "_" + _itemName;

                if (string.IsNullOrEmpty(path))
                    return;

                foreach (KeyValuePair<string, CadControl> kvp in _spreadSheetcadMap)
                {
                    ExportToCadFile exportToCadFile = new ExportToCadFile(kvp.Value, path, filePath + "_" + kvp.Key, "");
                }

                // The extension and any "(n)" suffix are added by ExcelFileSave.
                ExcelFileSave(path + "\\" + filePath);
            }
        }

        private void ExcelFileSave(string savePath)
        {
            string resultPath = string.Empty;

            // Every '*' in the whole path becomes 'x', not only in the file name.
            if (savePath.Contains("*"))
                savePath = savePath.Replace("*", "x");

            string orgPath = savePath;

            // Tries name.xlsx, then name(1) through name(9). If name.xlsx and name(1).xlsx exist,
            // i=1 moves to name(1), i=2 moves to name(2), and i=3 finds it free and stops. After
            // nine taken names, name(9) is used without another check.
            for (int i = 1; i < 10; i++)
            {
                if (i == 1)
                    resultPath = savePath + ".xlsx";

                System.IO.FileInfo file = new System.IO.FileInfo(resultPath);

                if (file.Exists)
                {
                    // Each candidate is built from the original path, so names do not grow into
                    // "name(1)(2)" and a '(' already in the folder or project name is kept.
                    savePath = orgPath + "(" + i + ")";
                    resultPath = savePath + ".xlsx";
                }
                else
                    break;
            }

            _wb.SaveDocument(savePath + ".xlsx", DocumentFormat.Xlsx);
            XtraMessageBox.Show("Save Complete");
        }

        private CadControl CreateCadcontrol()
        {
            var socketLayerCtrl = new ZenbeNex.CadControl();
            socketLayerCtrl.BackColor = Color.White;

            // Pixel size is _size times _resolution. For example, 400x200 at 20 gives 8000x4000,
            // which is clamped to 5000x2000. A height from 2001 to 3000 is kept as is.
            int width = _size.Width * _resolution;
            int height = _size.Height * _resolution;

            if (_size.Width * _resolution > 5000)
                width = 5000;
            if (_size.Height * _resolution > 3000)
                height = 2000;

            socketLayerCtrl.Size = new Size(width, height);

            return socketLayerCtrl;
        }

        private void CreateImage(Worksheet worksheet, CadControl cad, int maxRowNum)
        {
            Bitmap bitmap = cad.OffScreenBitmap;

            // Rows at index 1 and 2 are copied with all formatting to maxRowNum+3 and +4,
            // repeating them above the pictures.
            if (_divide > 0)
            {
                worksheet.Rows[maxRowNum + 3].CopyFrom(worksheet.Rows[1], PasteSpecial.All);
                worksheet.Rows[maxRowNum + 4].CopyFrom(worksheet.Rows[2], PasteSpecial.All);
            }

            if (_divide == 1)
            {
                // The picture is fitted to an A1-style range. With maxRowNum 10 this is B17:X50.
                var shape = worksheet.Pictures.AddPicture(cad.OffScreenBitmap, worksheet.Range["B" + (maxRowNum + 7)+":X"+(maxRowNum + 40)]);
                shape.BorderWidth = 5f;
                shape.BorderColor = Color.Black;
            }
            else if (_divide == 2)
            {
                // Slice width uses integer division. A 5000-pixel bitmap gives two slices of 2500,
                // or three of 1666, which leaves the last 2 columns out.
                var rect = new Rectangle(0, 0, bitmap.Width / _divide, bitmap.Height);
                var cropImg = bitmap.Clone(rect, bitmap.PixelFormat);
                rect = new Rectangle(bitmap.Width / _divide, 0, bitmap.Width / _divide, bitmap.Height);
                var cropImg2 = bitmap.Clone(rect, bitmap.PixelFormat);

                var shape1 = worksheet.Pictures.AddPicture(cropImg, worksheet.Range["B" + (maxRowNum + 7) + ":X" + (maxRowNum + 40)]);
                shape1.BorderWidth = 5f;
                shape1.BorderColor = Color.Black;

                // Each range starts on the row where the previous one ends, so the slices stack
                // downward in 33-row steps.
                var shape2 = worksheet.Pictures.AddPicture(cropImg2, worksheet.Range["B" + (maxRowNum + 40) + ":X" + (maxRowNum + 73)]);
                shape2.BorderWidth = 5f;
                shape2.BorderColor = Color.Black;
            }
            else if (_divide == 3)
            {
                var rect = new Rectangle(0, 0, bitmap.Width / _divide, bitmap.Height);
                var cropImg = bitmap.Clone(rect, bitmap.PixelFormat);
                rect = new Rectangle(bitmap.Width / _divide, 0, bitmap.Width / _divide, bitmap.Height);
                var cropImg2 = bitmap.Clone(rect, bitmap.PixelFormat);
                rect = new Rectangle(bitmap.Width / _divide * 2, 0, bitmap.Width / _divide, bitmap.Height);
                var cropImg3 = bitmap.Clone(rect, bitmap.PixelFormat);

                var shape1 = worksheet.Pictures.AddPicture(cropImg, worksheet.Range["B" + (maxRowNum + 7) + ":X" + (maxRowNum + 40)]);
                shape1.BorderWidth = 5f;
                shape1.BorderColor = Color.Black;

                var shape2 = worksheet.Pictures.AddPicture(cropImg2, worksheet.Range["B" + (maxRowNum + 40) + ":X" + (maxRowNum + 73)]);
                shape2.BorderWidth = 5f;
                shape2.BorderColor = Color.Black;

                var shape3 = worksheet.Pictures.AddPicture(cropImg3, worksheet.Range["B" + (maxRowNum + 73) + ":X" + (maxRowNum + 106)]);
                shape3.BorderWidth = 5f;
                shape3.BorderColor = Color.Black;
            }
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
