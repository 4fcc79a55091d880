/*
 * Appends a CircuitGridLayer to an export byte list: an object tag, a name tag, a length-prefixed
 * UTF-8 name, visibility, the X and Y grid steps, and the pen color as ARGB, all in machine byte
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CircuitDesignPresentor.ExtendLayer;

namespace CircuitDesignPresentor.IO
{
    public class ExpCircuitGridLayer
    {
        protected readonly GeomFileExporter _gfe;

        public ExpCircuitGridLayer(GeomFileExporter gfe)
        {
            _gfe = gfe;
        }

        public void Write(List<byte> bs, CircuitGridLayer cgl)
        {
            bs.Add((byte)GeoFileDef.ObjCircuitGridLayer);
            bs.Add((byte)GeoFileDef.LayerGridName);
            byte[] name = Encoding.UTF8.GetBytes(cgl.Name);
            // An empty name writes neither the 4-byte length nor any bytes, so the visibility
            // value follows the name tag directly.
            if (name.Length > 0)
            {
                bs.AddRange(BitConverter.GetBytes(name.Length));
                bs.AddRange(name);
            }
            bs.AddRange(BitConverter.GetBytes(cgl.CanVisible));
            bs.AddRange(BitConverter.GetBytes(cgl.GridStepX));
            bs.AddRange(BitConverter.GetBytes(cgl.GridStepY));
            bs.AddRange(BitConverter.GetBytes(cgl.PenColor.ToArgb()));
        }
    }
}
