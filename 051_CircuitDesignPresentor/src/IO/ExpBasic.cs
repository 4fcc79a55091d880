/*
 * Base of the per-figure exporters. Each subclass writes its own type marker byte, calls this
 * Write for the fields every figure shares, and then appends its own geometry. Strings are written
 * as a marker byte, an Int32 byte count and the UTF-8 bytes. The dash pattern name and the tag are
 * optional and appear only when non-empty, so the length of this shared block varies from figure
 * to figure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpBasic {
        /// <summary>
        /// Kept so that subclasses writing nested figures, such as ExpBlock, can ask it for the
        /// exporter of each child.
        /// </summary>
        protected readonly GeomFileExporter _gfe;
        public ExpBasic(GeomFileExporter gfe) {
            _gfe = gfe;
        }
        public virtual void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.String0); // can not remove, others come to it.
            {
                // The count is in UTF-8 bytes, not characters: a name of three ASCII letters gives
                // 3, while three CJK characters give 9.
                byte[] nameDataLs = Encoding.UTF8.GetBytes(f.UniqueName);
                Int32 nameDataCount = nameDataLs.Length;
                bs.AddRange(BitConverter.GetBytes(nameDataCount));
                bs.AddRange(nameDataLs);
            }
            // Tagged String3, so it can be told apart from the String0 fields around it.
            if (!string.IsNullOrEmpty(f.DashPatternName)) {
                bs.Add((Byte)ExpConst.String3);
                byte[] nameDataLs = Encoding.UTF8.GetBytes(f.DashPatternName);
                Int32 nameDataCount = nameDataLs.Length;
                bs.AddRange(BitConverter.GetBytes(nameDataCount));
                bs.AddRange(nameDataLs);
            }
            // Tag can be any object; its ToString text is stored, and an empty string is skipped
            // just as null is.
            if (f.Tag != null) {
                string tag = f.Tag.ToString();
                if (!string.IsNullOrEmpty(tag)) {
                    bs.Add((Byte)ExpConst.String0);
                    byte[] tagDataLs = Encoding.UTF8.GetBytes(tag);
                    Int32 tagDataCount = tagDataLs.Length;
                    bs.AddRange(BitConverter.GetBytes(tagDataCount));
                    bs.AddRange(tagDataLs);
                }
            }
            // These five values are always written, in this fixed order, after whichever optional
            // strings were present.
            bs.AddRange(BitConverter.GetBytes(f.StrokeColor.ToArgb())); // Color, 4 Bytes
            bs.AddRange(BitConverter.GetBytes(f.StrokeThickness));
            // The dash style enum is stored as its underlying Int32 value.
            bs.AddRange(BitConverter.GetBytes(((Int32)f.StrokeDashStyle))); // DashStyle => Int32, 4 Bytes
            bs.AddRange(BitConverter.GetBytes(f.RotationAngle));
            bs.AddRange(BitConverter.GetBytes(f.Category));
        }
    }
}
