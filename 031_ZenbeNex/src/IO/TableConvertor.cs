/*
 * Converts a DXF table into a compound figure holding one rectangle per cell and a centered text
 * figure for each cell whose converted text is not empty. The table's color, resolved through the
 * classic indexed color set, is applied to the compound and every cell box. Text height comes from
 * the cell format scaled by the insert transform's Y factor, and text bounds are measured through
 * the presentor's view handler before centering and rotation.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using WW;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using Color = System.Drawing.Color;

namespace ZenbeNex.IO
{
    public class TableConvertor : EntityConvertor, ICadEntityConvertor
    {
        public TableConvertor(ICadPresentor cp) : base(cp) { }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfTable tableEntity = entity as DxfTable;
            int colorInt = entity.Color.ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors);
            Color color = Color.FromArgb(colorInt);

            List<IFigure> tableFigures = CreateTable(tableEntity, iti, color);

            CompoundFigure cf = new CompoundFigure(tableFigures);
            cf.StrokeColor = color;
            return cf;
        }

        /// <summary>
        /// Cells grow right and down from the insertion point, offset by the summed widths of the
        /// preceding columns and the summed heights of the preceding rows. Example: insertion
        /// (0,0), row 2, column 1, width 10, height 5 spans X 10..20 and Y -15..-10.
        /// </summary>
        private List<IFigure> CreateTable(DxfTable tableEntity, InsertTransformInfo iti, Color color)
        {
            double insX = (double)tableEntity.InsertionPoint.X;
            double insY = (double)tableEntity.InsertionPoint.Y;
            List<IFigure> tableFigures = new List<IFigure>();
            double colOffset = 0;
            // Cells are generated column by column; rowOffset restarts at zero for each column, so
            // every column stacks its rows downward from the insertion point's Y.
            for (int colNumber = 0; colNumber < tableEntity.ColumnCount; colNumber++)
            {
                double colwidth = (double)tableEntity.Columns[colNumber].Width;
                double rowOffset = 0;
                for (int rowNumber = 0; rowNumber < tableEntity.RowCount; rowNumber++)
                {
                    double rowheight = (double)tableEntity.Rows[rowNumber].Height;
                    RectangleFigure boxFigure = new RectangleFigure();
                    boxFigure.StrokeColor = color;
                    boxFigure.X1 = insX + colOffset;
                    boxFigure.X2 = boxFigure.X1 + colwidth;
                    boxFigure.Y2 = insY - rowOffset;
                    boxFigure.Y1 = boxFigure.Y2 - rowheight;
                    rowOffset += rowheight;
                    boxFigure.SetBoundBoxes();
                    tableFigures.Add(boxFigure);
                    DxfTableCellContent cellContent = tableEntity.GetCellContent(rowNumber, colNumber, 0);
                    string text = string.Empty;
                    if (cellContent != null) text = cellContent.ToString();

                    // The cell text passes through GetWords and ConvertDxfText; when the result is
                    // empty, only the box is added for that cell.
                    string orgWords = GetWords(text, text);
                    string cafeWords = ConvertDxfText(orgWords);

                    if (!string.IsNullOrEmpty(cafeWords))
                    {
                        int intColor = cellContent.Format.ContentColor.ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors);
                        Color cellColor = Color.FromArgb(intColor);
                        // Pure black content color is replaced by white; any other color is kept.
                        if (cellColor.R == 0 && cellColor.G == 0 && cellColor.B == 0)
                        {
                            cellColor = Color.White;
                        }
                        TextFigure txtFigure = new TextFigure();
                        txtFigure.Text = cafeWords;
                        txtFigure.StrokeColor = cellColor;
                        txtFigure.FillColor = cellColor;
                        txtFigure.FontFamilyName = cellContent.Format.TextStyle.FontFamily.Name;
                        double txtHeight = cellContent.Format.TextHeight * iti.SY;
                        // Text height is clamped to the cell height: a scaled height of 8 in a
                        // cell 5 high becomes 5.
                        if (txtHeight > boxFigure.FitBox.Height) txtHeight = boxFigure.FitBox.Height;
                        txtFigure.Height = txtHeight;
                        txtFigure.FontWidthRatio = (float)cellContent.Format.TextStyle.WidthFactor;
                        Rectangle2D txtRect = FigureItemUtil.GetTextBoundBox(txtFigure, m_cadPresentor.View.ViewHandler);
                        txtFigure.SetBoundBoxes(txtRect);
                        // The text is moved so its bound center matches the cell center; a cell
                        // centered at (15,-12.5) and text centered at (11,-12) give a move of
                        // (4,-0.5).
                        Vector2D moveVector = new Vector2D();
                        moveVector.X = boxFigure.FitBox.CenterX - txtFigure.FitBox.CenterX;
                        moveVector.Y = boxFigure.FitBox.CenterY - txtFigure.FitBox.CenterY;
                        txtFigure.Move(moveVector);

                        double radianAngle = MathUtil.RadianToDegree(cellContent.Format.Rotation);
                        // Negative angles wrap by adding 360, so -90 becomes 270.
                        if (radianAngle < 0)
                        {
                            radianAngle = 360 + radianAngle;
                        }
                        // Rotation is applied only when CloseToTolerance rejects the angle, and
                        // the bounds are then measured again; centering is not repeated after
                        // rotation.
                        if (!GeometryUtil.CloseToTolerance(radianAngle))
                        {
                            txtFigure.RotationAngle = radianAngle;
                            txtRect = FigureItemUtil.GetTextBoundBox(txtFigure, m_cadPresentor.View.ViewHandler);
                            txtFigure.SetBoundBoxes(txtRect);
                        }
                        tableFigures.Add(txtFigure);
                    }
                }
                colOffset += colwidth;
            }
            return tableFigures;
        }
    }
}
