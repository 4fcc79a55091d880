/*
 * Converts a DXF line into one segment figure. Its end points are scaled by the insert's SX and SY
 * factors, and its stroke color comes from the entity or its layer.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using WW.Cad.Model.Entities;
    using System.Drawing;

    public class LineConvertor : ICadEntityConvertor
    {
        /// <summary>
        /// Each coordinate is multiplied by its own axis factor, e.g. start (2, 3) with SX 10 and
        /// SY 5 becomes (20, 15); no offset or rotation from the insert info is applied here.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfLine line = entity as DxfLine;
            double sx = iti.SX;
            double sy = iti.SY;
            SegmentFigure seg = new SegmentFigure(line.Start.X * sx, line.Start.Y * sy, line.End.X * sx, line.End.Y * sy);
            var c = GetStrokeColor(entity);
            seg.StrokeColor = c;

            return seg;
        }



        /// <summary>
        /// ByLayer and ByBlock colors are both read from the entity's layer, and any other color
        /// type from the entity itself; each is mapped to ARGB through the classic indexed color
        /// table.
        /// </summary>
        protected System.Drawing.Color GetStrokeColor(DxfEntity entity)
        {
            System.Drawing.Color strokeColor;
            if (entity.Color.ColorType == WW.Cad.Model.ColorType.ByLayer ||
                entity.Color.ColorType == WW.Cad.Model.ColorType.ByBlock)
            {
                int colorValue = entity.Layer.Color.ToArgb(
                    WW.Cad.Model.DxfIndexedColorSet.AcadClassicIndexedColors);
                strokeColor = System.Drawing.Color.FromArgb(colorValue);
            }
            else
            {
                int colorValue = entity.Color.ToArgb(
                    WW.Cad.Model.DxfIndexedColorSet.AcadClassicIndexedColors);
                strokeColor = System.Drawing.Color.FromArgb(colorValue);
            }

            return strokeColor;
        }
    }
}
