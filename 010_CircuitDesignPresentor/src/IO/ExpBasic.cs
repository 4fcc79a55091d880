/*
 * Writes one figure's common attributes into a growing byte list for geometry export, and routes
 * some figures to one of two shape writers. ExpBasic.Write appends a marker byte and a
 * length-prefixed name, then optional dash-pattern and tag blocks, then fixed stroke, rotation and
 * category fields. Subclasses override Write, and GeomFileExporter picks the writer for each
 * figure by its category.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpBasic
    {
        protected readonly GeomFileExporter _gfe;

        public ExpBasic(GeomFileExporter gfe)
        {
            _gfe = gfe;
        }

        /// <summary>
        /// Each length prefix is the UTF-8 byte count, not the character count, written as a 4-byte
        /// int by BitConverter in machine byte order. A three-character Hangul name therefore gets
        /// the prefix 9.
        /// </summary>
        public virtual void Write(List<byte> bs, IFigure f)
        {
            bs.Add(0x1f);

            byte[] t = Encoding.UTF8.GetBytes(f.UniqueName);

            bs.AddRange(BitConverter.GetBytes(t.Length));
            bs.AddRange(t);

			// The dash-pattern block is written only when the name is non-empty, so a reader must
			// check for its marker before reading the next field.
			if (!string.IsNullOrEmpty(f.DashPatternName)) 
            {
            	bs.Add(0x29);
            	byte[] t2 = Encoding.UTF8.GetBytes(f.DashPatternName);
            	bs.AddRange(BitConverter.GetBytes(t2.Length));
            	bs.AddRange(t2);
            }
			
            // The tag is written through ToString. It is skipped when Tag is null or its text is
            // empty.
            if (f.Tag != null) 
            {
	            string strTag = f.Tag.ToString();
	            if (!string.IsNullOrEmpty(strTag))
	            {
	           		bs.Add(0x1f);
	           		byte[] t3 = Encoding.UTF8.GetBytes(strTag);
            	
	           		bs.AddRange(BitConverter.GetBytes(t3.Length));
	            	bs.AddRange(t3);
	            }
            }
            // These five fields are always written, after the optional blocks. Their byte widths
            // follow the property types.
            bs.AddRange(BitConverter.GetBytes(f.StrokeColor.ToArgb()));
            bs.AddRange(BitConverter.GetBytes(f.StrokeThickness));
            bs.AddRange(BitConverter.GetBytes((int)f.StrokeDashStyle));
            bs.AddRange(BitConverter.GetBytes(f.RotationAngle));
            bs.AddRange(BitConverter.GetBytes(f.Category));
        }
    }
    
	/// <summary>
	/// 핀 타입이 커넥터well pin인 경우, 피규어 종류에 따라 분기해서 Fill Circle로 핀을 그릴지 Poly Polyline으로 핀을 그릴지 분기해준다.
	/// </summary>
    public class ExpSplice : ExpBasic
    {
    	ExpFillCircle _expFC = null;
    	ExpFillPolyline _expFP = null;
    	
    	public ExpSplice(GeomFileExporter gfe) : base(gfe)
        {
    		_expFC = new ExpFillCircle(gfe);
    		_expFP = new ExpFillPolyline(gfe);
    	}
    
    	/// <summary>
    	/// A FillCircleFigure goes to the circle writer. Every other figure type falls to the
    	/// polyline writer. Both writers are this object's own instances, built in the constructor,
    	/// not entries from the exporter's table.
    	/// </summary>
    	public override void Write(List<byte> bs, IFigure f)
    	{
    		FillCircleFigure fCircleFigure = f as FillCircleFigure;
    		
    		if (fCircleFigure != null)
    		{
    			_expFC.Write(bs, f);
    		}
    		else
    		{
    			_expFP.Write(bs, f);
    		}
    	}
    }
}
