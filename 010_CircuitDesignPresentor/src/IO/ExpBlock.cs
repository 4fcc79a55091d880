/*
 * Serializes a block or plug figure into a byte list. Rectangles are handed to the rectangle
 * exporter unchanged. Any other figure is written as an opening token chosen by whether it is a
 * PlugFigure, then the base fields, then the pivot, then each child through the exporter its
 * category maps to, then a matching close token.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex;
using CircuitDesignPresentor.ExtendFigure;


namespace CircuitDesignPresentor.IO
{
    public class ExpBlock : ExpBasic
    {
        public ExpBlock(GeomFileExporter gfe) : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            // The connector category a block takes (-8000) also marks the cavity-table connector,
            // whose outline is a rectangle (CreationHelper.CreateConnectorByRow, resized as one by
            // the cavity-row commands): it is written as the rectangle it is.
            if (f is RectangleFigure) { _gfe.GetExporter((int)DefaultLayerFigureCatg.RECT).Write(bs, f); return; }
            // Non-plug figures count as normal, so blocks and plugs share one layout and differ
            // only in their opening and closing tokens.
            PlugFigure pf = f as PlugFigure;
            bool normal = pf == null;
            WriteInternal(bs, f, normal);
        }

        protected void WriteInternal(List<byte> bs, IFigure f, bool normal)
        {
            if (normal)
            {
                bs.Add((byte)GeomTokens.BlockFigure);
            }
            else
            {
                bs.Add((byte)GeomTokens.PlugFigure);
            }
            base.Write(bs, f);

            CompoundFigure cf = f as CompoundFigure;
            // The pivot X and Y follow the base fields, so a reader must consume them in this
            // order, before any children.
            bs.AddRange(BitConverter.GetBytes(cf.PivotX));
            bs.AddRange(BitConverter.GetBytes(cf.PivotY));

            ExpBasic _exporter;
            foreach (IFigure fig in cf.Figures)
            {
                _exporter = _gfe.GetExporter(fig.Category);
                // A child whose category has no exporter is skipped silently and leaves no bytes
                // in the output.
                if(_exporter != null) _exporter.Write(bs, fig);
            }
            
            // The close token mirrors the opening one, which lets a reader see where this figure's
            // children end.
            if (normal)
            {
                bs.Add((byte)GeomTokens.CloseBlockToken);
            }
            else
            {
                bs.Add((byte)GeomTokens.ClosePlugToken);
            }
        }
    }
}
