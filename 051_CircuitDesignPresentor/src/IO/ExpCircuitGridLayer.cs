/*
 * Writes a circuit grid layer as a record: the CircuitGridF marker, a String0-tagged name, then
 * the visibility flag, the X and Y grid steps and the pen colour as a 4-byte ARGB integer. Unlike
 * the figure exporters, it writes no common ExpBasic block and no closing byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CircuitDesignPresentor.ExtendLayer;

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    ///自定义导出类，用于导出设计库的栅格层
    /// </summary>
    public class ExpCircuitGridLayer
    {
        protected readonly GeomFileExporter _gfe;

        /// <summary>
        /// exporter构造函数
        /// </summary>
        /// <param name="gfe">GeomFileExporter 导出类对象</param>
        public ExpCircuitGridLayer(GeomFileExporter gfe)
        {
            _gfe = gfe;
        }

        /// <summary>
        /// 序列化写操作
        /// </summary>
        /// <param name="bs">序列化的字节序列</param>
        /// <param name="cgl">导出的栅格层对象</param>
        public void Write(List<Byte> bs, CircuitGridLayer cgl)
        {
            bs.Add((Byte)ExpConst.CircuitGridF);
            // The String0 marker is written even when the name is empty.
            bs.Add((Byte)ExpConst.String0); // can not remove, others come to it.
            {
                // Encoding.UTF8.GetBytes throws ArgumentNullException for a null name, so Name
                // must be set.
                byte[] nameDataLs = Encoding.UTF8.GetBytes(cgl.Name);
                Int32 nameDataCount = nameDataLs.Length;
                // For an empty name, neither a length nor any bytes are written, so the marker is
                // followed directly by the CanVisible value. ExpBasic, by contrast, always writes
                // a length, even when it is 0.
                if (nameDataCount != 0)
                {
                    bs.AddRange(BitConverter.GetBytes(nameDataCount));
                    bs.AddRange(nameDataLs);
                }
            }
            // These four values are always written in this order, whatever the name.
            bs.AddRange(BitConverter.GetBytes(cgl.CanVisible));
            bs.AddRange(BitConverter.GetBytes(cgl.GridStepX));
            bs.AddRange(BitConverter.GetBytes(cgl.GridStepY));
            bs.AddRange(BitConverter.GetBytes(cgl.PenColor.ToArgb()));
        }
    }
}
