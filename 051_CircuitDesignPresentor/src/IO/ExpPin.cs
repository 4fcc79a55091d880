using System;
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO {
    public class ExpPin : ExpPixelCircle {
        private ExpCircle _expC;

        public ExpPin(GeomFileExporter gfe) : base(gfe) 
        {
            _expC = new ExpCircle(gfe);
        }

        /// <summary>
        /// PinF replaces the PixelCircleF tag; the body layout is the same as a pixel circle.
        /// </summary>
        public override void Write(List<Byte> bs, IFigure f) {
            // If it is a normal pin, just treat it as a circle figure.
            var pf = f as PinFigure;
            if (pf == null) {
                // A non-pin figure is written as a plain circle, so it must be a CircleFigure.
                _expC.Write(bs, f);
                return;
            }
            // Else, it is really a pin figure.
            bs.Add((Byte)ExpConst.PinF);
            this.WriteInternal(bs, f);
        }
    }
}
