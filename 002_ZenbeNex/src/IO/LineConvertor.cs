/*
 * Turns a DXF line into a segment figure. Both end points are multiplied by the insert's SX and SY
 * scale only; no offset or rotation from the insert is applied here. The stroke colour is resolved
 * to ARGB through the classic indexed colour set, taking the layer colour when the entity colour
 * is ByLayer or ByBlock.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Lemonade.Mathmatics;

    using WW.Cad.Model.Entities;

    using Color = System.Drawing.Color;

    public class LineConvertor : ICadEntityConvertor
    {
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // The entity must be a DxfLine; otherwise line is null and building the segment
            // throws.
            DxfLine line = entity as DxfLine;
            double txOri = iti.SX;
            double tyOri = iti.SY;

            // Start (1, 2) and end (3, 4) with SX 2 and SY 0.5 give a segment from (2, 1) to (6,
            // 2).
            SegmentFigure sf = new SegmentFigure(line.Start.X * txOri, line.Start.Y * tyOri, line.End.X * txOri, line.End.Y * tyOri);

            Color sc = this.GetStrokeColor(entity);
            sf.StrokeColor = sc;
            return sf;
        }

        protected Color GetStrokeColor(DxfEntity entity)
        {
            Color sc;
            int colorCode;
            // ByBlock is resolved the same way as ByLayer, from the entity's own layer colour.
            if (entity.Color.ColorType == WW.Cad.Model.ColorType.ByLayer || entity.Color.ColorType == WW.Cad.Model.ColorType.ByBlock)
            {
                colorCode = entity.Layer.Color.ToArgb(WW.Cad.Model.DxfIndexedColorSet.AcadClassicIndexedColors);
                sc = Color.FromArgb(colorCode);
            }
            else
            {
                colorCode = entity.Color.ToArgb(WW.Cad.Model.DxfIndexedColorSet.AcadClassicIndexedColors);
                sc = Color.FromArgb(colorCode);
            }

            return sc;
        }
    }
}
