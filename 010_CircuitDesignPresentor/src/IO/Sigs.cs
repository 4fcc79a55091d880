using System.Drawing;
using MsgPack.Serialization;
using MsgPack;

namespace CircuitDesignPresentor.IO
{
    public class Sigs
    {
        /*創立 fig*/
        public const byte Segment       = 1;    //線段(兩點線)
        public const byte Circle        = 2;    //圓
        public const byte Arc           = 3;    //弧
        public const byte Ellipse       = 4;    //橢圓
        public const byte Polyline      = 5;    //多線段
        public const byte Text          = 6;    //文字
        public const byte BackFillText  = 7;    //有背景色的文字
        public const byte Image         = 8;    //圖片
        public const byte Table         = 9;    //表格
        public const byte Rect          = 10;   //矩形
        public const byte BezierSpline  = 11;   //貝茲曲線
        public const byte Block         = 12;   //圖塊
        public const byte CustomHitBlock= 13;   //自訂圖塊，為一個具有Custom Hit Test函數的單一building block，
                                                //例如若其中有文字(內容文字的框不大於圖塊的框的話)，測試Hit時就只會
                                                //測試圖塊本身( 內容文字會無法被測試到 )，而不會將圖塊內的building
                                                //block一個個測試
        public const byte PixelCircle   = 14;   //很小的圓(只有幾十個pixel)，不考慮view scale影響。
        public const byte Pin           = 15;
        public const byte FillCircle    = 16;
        public const byte FillPolyline  = 17;
        public const byte Plug = 18;
        public const byte AlignBoxText  = 19;   //AlignBoxText 可調整頂端貼邊或底端貼邊。
                                                //適用於 box 固定但字型會被改變，但需要bottom對齊的text在box中的情形 ( 如 WBS內容固定，但使用紅色圓圈註解時，希望紅色圓圈註解底邊固定)。
        public const byte FillRect      = 20;   //填滿的矩形
        public const byte FillEllipse   = 21;
        /// <summary>
        /// Figure type codes are written into the binary stream, so an existing value must never be
        /// renumbered or reused or older files will read as the wrong figure.
        /// </summary>
        public const byte NetSegment    = 22;   // Net is a segment, but has more properties, eg. Color.  I put NetSegment next to Segment.  (2019/5/21)

        /// <summary>
        /// Begin markers use 31 to 41 and end markers 151 to 154, so they never collide with the
        /// figure codes 1 to 22 when read from the same stream.
        /// </summary>
        public const byte BeginStringLength         = 31,
                          BeginPointArray           = 32,
                          BeginFloatArray           = 33,
                          BeginTableInfoLength      = 34,
                          BeginCellTextIdLength     = 35,
                          BeginDefaultFigures       = 36,
                          BeginLayer                = 37,
                          BeginDashPatterns         = 38,
                          BeginUnvisibleFigureIDs   = 39,
                          BeginCircuitGridLayer     = 40,
                          BeginDashPatternStringLength = 41;

        public const byte EndFigure        = 151,
                          EndBlock         = 152,
                          EndCustomHitBlock= 153,
                          EndSubFigure     = 154;

        /// <summary>
        /// Byte widths used to step through the binary stream; they match the sizes of int, float,
        /// double, bool and byte.
        /// </summary>
        public const int LenInteger = 4;
        public const int LenFloat = 4;
        public const int LenDouble = 8;
        public const int LenBool = 1;
        public const int LenByte = 1;
    }

    /// <summary>
    /// Packs a Color as one 32-bit ARGB integer, so alpha survives the round trip, while a named
    /// color comes back as an unnamed one with equal ARGB.
    /// </summary>
#if DUPLICATE_COPY // ColorMsgSerializer builds from 051_CircuitDesignPresentor/src/IO/ColorMsgSerializer.cs
    public class ColorMsgSerializer : MessagePackSerializer<Color>
    {
        public ColorMsgSerializer(SerializationContext ownerContext)
            : base(ownerContext) { }

        protected override void PackToCore(Packer packer, Color objectTree)
        {
            packer.Pack(objectTree.ToArgb());
        }

        protected override Color UnpackFromCore(Unpacker unpacker)
        {
            // Reads the value already consumed by the unpacker, which must be the integer written
            // by PackToCore.
            var r = unpacker.LastReadData.AsInt32();
            return Color.FromArgb(r);
        }
    }
#endif

}
