/*
 * Decodes a binary drawing blob into figures, layers, dash patterns and sets of hidden figure ids.
 * Every record starts with a one-byte type code. The constructor maps each figure code to a reader
 * method, and GetImporter looks readers up for the top-level loops and for the nested readers of
 * blocks, plugs and net segments, so dispatch can recurse. Each reader receives the offset of its
 * type byte, fills a new object field by field through SetBasic and the BinTo* helpers, and
 * reports how many bytes it consumed so the caller can step to the next record. ToFigures walks a
 * bare run of figures, while ToBFC first checks the export header and then reads tagged sections
 * into a BasicFigureContainer. All readers share one blob and a few small scratch buffers, and an
 * unknown code or truncated data ends in an exception.
 */
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Holds one blob for its whole life; every offset passed between the methods below is a
    /// position in that blob, and the readers index into it directly.
    /// </summary>
    public class GeomFileImporter
    {
        /// <summary>
        /// Stored by reference as given, so changes the caller makes to the array after
        /// construction show up in later reads.
        /// </summary>
        private byte[] _blob;
        /// <summary>
        /// Scratch buffers sized for Int32, Double, Single and Boolean conversions; each BinTo*
        /// call overwrites its own buffer before converting, so no array is allocated per value.
        /// </summary>
        private byte[] _i;
        private byte[] _d;
        private byte[] _f;
        private byte[] _b;

        /// <summary>
        /// Reader contract: startIdx is the offset of the record's type byte, and totalReads is set
        /// to the full record length including that byte, so the caller adds it to startIdx to
        /// reach the next record.
        /// </summary>
        public delegate IFigure DelImp(int startIdx, out int totalReads);

        /// <summary>
        /// Maps a figure type byte to its reader. Only figure codes are registered here; the
        /// section bytes 36 to 40 are handled directly by ToBFC.
        /// </summary>
        private Dictionary<byte, DelImp> _impDels;

        public GeomFileImporter(byte[] blob)
        {
            _blob = blob;
            _i = new byte[4];
            _d = new byte[8];
            _f = new byte[4];
            _b = new byte[1];

            // figure
            _impDels = new Dictionary<byte, DelImp>();
            // Dictionary.Add throws on a repeated key, so each type byte can be registered once.
            // Plug (18) and pin (15) reuse the block and pixel-circle layouts through
            // ToBlockInternal and ToPixelCircleInternal.
            _impDels.Add(3, new DelImp(ToArc));
            _impDels.Add(11, new DelImp(ToBezierSpline));
            _impDels.Add(12, new DelImp(ToBlock));
            _impDels.Add(2, new DelImp(ToCircle));
            _impDels.Add(16, new DelImp(ToFillCircle));
            _impDels.Add(18, new DelImp(ToPlug));
            _impDels.Add(4, new DelImp(ToEllipse));
            _impDels.Add(8, new DelImp(ToImage));
            _impDels.Add(5, new DelImp(ToPolyline));
            _impDels.Add(17, new DelImp(ToFillPolyline));
            _impDels.Add(10, new DelImp(ToRect));
            _impDels.Add(1, new DelImp(ToSegment));
            _impDels.Add(22, new DelImp(ToNetSegment));
            _impDels.Add(9, new DelImp(ToTable));
            _impDels.Add(6, new DelImp(ToText));
            _impDels.Add(7, new DelImp(ToBackFillText));
            _impDels.Add(19, new DelImp(ToAlignBoxText));
            _impDels.Add(14, new DelImp(ToPixelCircle));
            _impDels.Add(15, new DelImp(ToPin));
            _impDels.Add(20, new DelImp(ToFillRect));
            _impDels.Add(21, new DelImp(ToFillEllipse));

        }

        /// <summary>
        /// An unknown type byte throws ArgumentException carrying the byte value; none of the
        /// callers shown catch it, so the whole import stops.
        /// </summary>
        public DelImp GetImporter(byte sig)
        {
            if (_impDels.ContainsKey(sig))
                return _impDels[sig];
            
            throw new ArgumentException("Importer is not existing such a signal : " + sig);
        }

        /// <summary>
        /// Reads the blob from offset 0 as a flat, back-to-back run of figure records, with no
        /// header and no section bytes.
        /// </summary>
        public List<IFigure> ToFigures()
        {
            int maxLen = _blob.Length;
            List<IFigure> figs = new List<IFigure>();

            // The loop advances only by each reader's totalReads. Every reader counts at least its
            // type byte, so the offset always moves forward. A record that runs past the blob end
            // throws IndexOutOfRangeException from the array access.
            for (int i = 0; i < maxLen;)
            {
                int totReads = 0;
                DelImp imp = GetImporter(_blob[i]);
                IFigure fg = imp(i, out totReads);
                figs.Add(fg);
                i += totReads;
            }

            return figs;
        }

        /// <summary>
        /// Returns null when the blob does not start with the export header. Otherwise it reads
        /// sections until it meets a byte it does not accept, then returns whatever it has built so
        /// far.
        /// </summary>
        public BasicFigureContainer ToBFC(IView view = null)
        {
            int maxLn = _blob.Length;
            ExpFile ef = new ExpFile();

            // export 용 헤더를 만들기 위한 것이므로, 실제 데이타를 생성할 필요가 없음. 임시 리스트 변수 사용
            List<byte> pars = new List<byte>();
            // Writing a header with these arguments into the throwaway list only measures the
            // header's length, and that length becomes the offset of the first section.
            ef.Write(pars, 1, 0, 0);
            int minPos = pars.Count;

            // ExactHeader is given the blob itself; the list above only supplied minPos.
            if (!ef.ExactHeader(_blob))
                return null;

            int i = minPos;

            BasicFigureContainer bfc = new BasicFigureContainer(view);

            // 도형 신호가 3가지임.  figures, dashpatterns, unvisibles
            Dictionary<byte, int> sigIdx = new Dictionary<byte, int>();
            // Only the keys matter: they form the set of one-time sections not yet seen. Removing
            // a key after its section has been read sends a second occurrence of that section to
            // the else branch, which stops the loop.
            sigIdx.Add(36, 0);
            sigIdx.Add(38, 0);
            sigIdx.Add(39, 0);

            for (; i < maxLn;)
            {
                int im = 0;

                // The ContainsKey check together with the exact byte test lets the figures section
                // (36) be read only once; its list replaces SaveFigures.
                if (sigIdx.ContainsKey(_blob[i]) && _blob[i] == 36)
                {
                    List<IFigure> figs = ToDefaultFigures(i, out im);
                    bfc.SaveFigures = figs;
                    i += im;
                    sigIdx.Remove(36);
                }
                else if (_blob[i] == 37)
                {
                    // Layer sections (37 and 40) are not in the set and may repeat. Each one
                    // appends a layer, so the order of Layers follows the blob.
                    ILayer df = ToDefaultLayer(i, out im);
                    bfc.Layers.Add(df);
                    i += im;
                }
                else if (_blob[i] == 40)
                {
                    ILayer df = ToCircuitGridLayer(i, out im);
                    bfc.Layers.Add(df);
                    i += im;
                }
                else if (sigIdx.ContainsKey(_blob[i]) && _blob[i] == 38)
                {
                    // Dash patterns (38) and hidden ids (39) are one-time sections that replace
                    // the container's dictionary outright.
                    Dictionary<string, float[]> patterns = ToDashPatterns(i, out im);
                    bfc.DashPatterns = patterns;
                    i += im;
                    sigIdx.Remove(38);
                }
                else if (sigIdx.ContainsKey(_blob[i]) && _blob[i] == 39)
                {
                    Dictionary<string, string> unvisibles = ToUnvisibleFigureIds(i, out im);
                    bfc.UnvisibleFigureIds = unvisibles;
                    i += im;
                    sigIdx.Remove(39);
                }
                else
                {
                    // Any other byte ends parsing without an error, so trailing bytes, or a second
                    // figures, dash or hidden section, are ignored.
                    break;
                }
            }

            return bfc;
        }

        /// <summary>
        /// After the common header come X1, Y1, X2 and Y2 as four 8-byte doubles. With a 25-byte
        /// header that carries no optional strings, the record is 25 + 32 = 57 bytes.
        /// </summary>
        public IFigure ToSegment(int startIdx, out int totalReads)
        {
            SegmentFigure fg = new SegmentFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            // curIdx is always recomputed as startIdx plus the running count, so totalReads must
            // be incremented right after each read, or the next field would be read from the same
            // bytes.
            int curIdx = startIdx + totalReads;
            double x1 = BinToDouble(curIdx);
            fg.X1 = x1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y1 = BinToDouble(curIdx);
            fg.Y1 = y1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double x2 = BinToDouble(curIdx);
            fg.X2 = x2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y2 = BinToDouble(curIdx);
            fg.Y2 = y2;
            totalReads += 8;

            return fg;
        }

        /// <summary>
        /// Uses the same 32-byte endpoint layout as ToSegment, followed by nested figure records
        /// that end with a 154 byte.
        /// </summary>
        public IFigure ToNetSegment(int startIdx, out int totalReads)
        {
            ExtendFigure.NetSegmentFigure fg = new ExtendFigure.NetSegmentFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x1 = BinToDouble(curIdx);
            fg.X1 = x1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y1 = BinToDouble(curIdx);
            fg.Y1 = y1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double x2 = BinToDouble(curIdx);
            fg.X2 = x2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y2 = BinToDouble(curIdx);
            fg.Y2 = y2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            int startPos = curIdx;

            // Nested records are dispatched through GetImporter like top-level ones, so any
            // registered type may appear. Each result is handed to ConvertArcLine rather than
            // stored directly. The terminator byte is counted in totalReads; if it is missing, the
            // reads run past the blob and throw.
            for (; ; )
            {
                if (_blob[startPos] == 154)
                {
                    totalReads++;
                    break;
                }

                int tot = 0;
                DelImp imp = GetImporter(_blob[startPos]);
                IFigure fg1 = imp(startPos, out tot);
                fg.ConvertArcLine(fg1);
                // startPos and totalReads advance together, so startPos always equals startIdx +
                // totalReads.
                startPos += tot;
                totalReads += tot;
            }

            return fg;
        }

        /// <summary>
        /// Same layout as ToSegment: two corner points as doubles after the header.
        /// </summary>
        public IFigure ToRect(int startIdx, out int totalReads)
        {
            RectangleFigure fg = new RectangleFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x1 = BinToDouble(curIdx);
            fg.X1 = x1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y1 = BinToDouble(curIdx);
            fg.Y1 = y1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double x2 = BinToDouble(curIdx);
            fg.X2 = x2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y2 = BinToDouble(curIdx);
            fg.Y2 = y2;
            totalReads += 8;

            return fg;
        }

        /// <summary>
        /// Rectangle layout followed by a 4-byte fill colour. Color.FromArgb unpacks alpha, red,
        /// green and blue from that int. With a 25-byte header the record is 61 bytes.
        /// </summary>
        public IFigure ToFillRect(int startIdx, out int totalReads)
        {
            FillRectFigure fg = new FillRectFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x1 = BinToDouble(curIdx);
            fg.X1 = x1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y1 = BinToDouble(curIdx);
            fg.Y1 = y1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double x2 = BinToDouble(curIdx);
            fg.X2 = x2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y2 = BinToDouble(curIdx);
            fg.Y2 = y2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            return fg;
        }

        /// <summary>
        /// Center X, center Y and radius as three doubles, 24 bytes after the header.
        /// </summary>
        public IFigure ToCircle(int startIdx, out int totalReads)
        {
            CircleFigure fg = new CircleFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.CenterX = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.CenterY = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double r = BinToDouble(curIdx);
            fg.Radius = r;
            totalReads += 8;

            return fg;
        }

        /// <summary>
        /// Circle layout plus a 4-byte ARGB fill colour, 28 bytes after the header.
        /// </summary>
        public IFigure ToFillCircle(int startIdx, out int totalReads)
        {
            FillCircleFigure fg = new FillCircleFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.CenterX = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.CenterY = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double r = BinToDouble(curIdx);
            fg.Radius = r;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            return fg;
        }

        /// <summary>
        /// The layout is read by ToPixelCircleInternal, which also returns the record length.
        /// </summary>
        public IFigure ToPixelCircle(int startIdx, out int totalReads)
        {
            PixelCircleFigure pcf = new PixelCircleFigure();

            totalReads = ToPixelCircleInternal(startIdx, pcf);

            return pcf;
        }

        /// <summary>
        /// PinFigure is accepted where a PixelCircleFigure is expected, so pins share the
        /// pixel-circle layout exactly; only the type of object created differs.
        /// </summary>
        public IFigure ToPin(int startIdx, out int totalReads)
        {
            ExtendFigure.PinFigure pf = new ExtendFigure.PinFigure();

            totalReads = ToPixelCircleInternal(startIdx, pf);

            return pf;
        }

        /// <summary>
        /// Reads the header, then three doubles (center X, center Y, radius) and one CanSee byte.
        /// With a 25-byte header this returns 25 + 24 + 1 = 50.
        /// </summary>
        public int ToPixelCircleInternal(int startIdx, PixelCircleFigure pcf)
        {
            int read = 0;
            SetBasic(pcf, startIdx, out read);

            int curIdx = startIdx + read;
            double x = BinToDouble(curIdx);
            pcf.CenterX = x;
            read += 8;

            curIdx = startIdx + read;
            double y = BinToDouble(curIdx);
            pcf.CenterY = y;
            read += 8;

            curIdx = startIdx + read;
            double r = BinToDouble(curIdx);
            pcf.Radius = r;
            read += 8;
            
            curIdx = startIdx + read;
            bool canSee = BinToBool(curIdx);
            pcf.CanSee = canSee;
            read += 1;

            return read;
        }

        /// <summary>
        /// Reads center X, center Y, radius, start angle and end angle (five doubles, 40 bytes) and
        /// derives the remaining arc fields from them.
        /// </summary>
        public IFigure ToArc(int startIdx, out int totalReads)
        {
            ArcFigure fg = new ArcFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.CenterX = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.CenterY = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double r = BinToDouble(curIdx);
            fg.Radius = r;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double sAngle = BinToDouble(curIdx);
            fg.StartAngle = sAngle;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double eAngle = BinToDouble(curIdx);
            fg.EndAngle = eAngle;
            totalReads += 8;

            // Angles are stored in degrees and converted to radians only for GetRotatePoint, while
            // StartAngle and EndAngle keep the degree values. StartPoint, EndPoint and SweepAngle
            // are computed here rather than read, so they always match the stored center, radius
            // and angles.
            fg.StartPoint = GeometryUtil.GetRotatePoint(x, y, r, MathUtil.DegreeToRadian(sAngle));
            fg.EndPoint = GeometryUtil.GetRotatePoint(x, y, r, MathUtil.DegreeToRadian(eAngle));
            fg.SweepAngle = GeometryUtil.GetSweepAngle(sAngle, eAngle);
            fg.CanCenterPointHitTestDraw = true;

            return fg;
        }

        /// <summary>
        /// Center X, center Y, major and minor as four doubles, 32 bytes after the header.
        /// </summary>
        public IFigure ToEllipse(int startIdx, out int totalReads)
        {
            EllipseFigure fg = new EllipseFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.CenterX = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.CenterY = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double maj = BinToDouble(curIdx);
            fg.Major = maj;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double min = BinToDouble(curIdx);
            fg.Minor = min;
            totalReads += 8;

            return fg;
        }

        /// <summary>
        /// Ellipse layout plus a 4-byte ARGB fill colour, 36 bytes after the header.
        /// </summary>
        public IFigure ToFillEllipse(int startIdx, out int totalReads)
        {
            FillEllipseFigure fg = new FillEllipseFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.CenterX = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.CenterY = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double maj = BinToDouble(curIdx);
            fg.Major = maj;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double min = BinToDouble(curIdx);
            fg.Minor = min;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            return fg;
        }

        /// <summary>
        /// Layout: header, an optional 32 byte, an Int32 point count, that many pairs of doubles,
        /// then one closed-flag byte. For 3 points after a 25-byte header without the 32 byte: 25 +
        /// 4 + 48 + 1 = 78 bytes.
        /// </summary>
        public IFigure ToPolyline(int startIdx, out int totalReads)
        {
            PolylineFigure fg = new PolylineFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;

            // 더미 체크
            if (_blob[curIdx] == 32)
            {
                // Only a single 32 byte is consumed, and its value is not used further.
                totalReads++;
                curIdx = startIdx + totalReads;
            }

            int count = BinToInt(curIdx);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            // CheckCount throws before the array is allocated when the count is negative or needs
            // more than the remaining bytes at 16 per point, so a corrupt count cannot request a
            // huge array.
            CheckCount(count, curIdx, 16);

            PointD[] pos = new PointD[count];
            // Each iteration reads x, then y, and leaves curIdx at the next unread byte; with a
            // count of 0, curIdx already points just past the count.
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;
                double y = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;

                pos[i] = new PointD(x, y);
            }

            fg.Points = pos;

            // Read after the loop, so this byte sits right after the last point; BinToBool treats
            // any nonzero byte as true.
            bool isClosed = BinToBool(curIdx);
            fg.IsClosed = isClosed;
            totalReads += 1;

            return fg;
        }

        /// <summary>
        /// Same layout as ToPolyline, except that the trailing flag byte is replaced by a 4-byte
        /// ARGB fill colour and IsClosed is always set to true instead of being read.
        /// </summary>
        public IFigure ToFillPolyline(int startIdx, out int totalReads)
        {
            FillPolylineFigure fg = new FillPolylineFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;

            // 더미 체크
            if (_blob[curIdx] == 32)
            {
                totalReads++;
                curIdx = startIdx + totalReads;
            }

            int count = BinToInt(curIdx);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            CheckCount(count, curIdx, 16);

            PointD[] pos = new PointD[count];
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;
                double y = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;

                pos[i] = new PointD(x, y);
            }

            fg.Points = pos;
            fg.IsClosed = true;

            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            return fg;
        }

        /// <summary>
        /// Same header, optional 32 byte, count and point pairs as ToPolyline, with nothing after
        /// the last point.
        /// </summary>
        public IFigure ToBezierSpline(int startIdx, out int totalReads)
        {
            BezierSplineFigure fg = new BezierSplineFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;

            // 더미 체크
            if (_blob[curIdx] == 32)
            {
                totalReads++;
                curIdx = startIdx + totalReads;
            }

            int count = BinToInt(curIdx);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            CheckCount(count, curIdx, 16);

            PointD[] pos = new PointD[count];
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;
                double y = BinToDouble(curIdx);
                totalReads += 8;

                curIdx = startIdx + totalReads;

                pos[i] = new PointD(x, y);
            }

            fg.Points = pos;

            return fg;
        }

        /// <summary>
        /// Two corners and two pixel sizes (six doubles, 48 bytes after the header), then two
        /// optional length-prefixed strings.
        /// </summary>
        public IFigure ToImage(int startIdx, out int totalReads)
        {
            ImageFigure fg = new ImageFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x1 = BinToDouble(curIdx);
            fg.X1 = x1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y1 = BinToDouble(curIdx);
            fg.Y1 = y1;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double x2 = BinToDouble(curIdx);
            fg.X2 = x2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y2 = BinToDouble(curIdx);
            fg.Y2 = y2;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double pixelSzX = BinToDouble(curIdx);
            fg.PixelSizeX = pixelSzX;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double pixelSzY = BinToDouble(curIdx);
            fg.PixelSizeY = pixelSzY;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            // The two optional strings are told apart only by position: the first 31-tagged string
            // is the resource id and the second is the file path. GetString's count excludes the
            // tag byte, hence the + 1.
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string resID = GetString(curIdx, out reads);
                fg.ImgResourceID = resID;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string filePath = GetString(curIdx, out reads);
                fg.FilePath = filePath;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            return fg;
        }

        /// <summary>
        /// The fixed part after the header is X, Y and Height as doubles, FontWidthRatio as a
        /// float, and FontStyle and fill colour as ints, 36 bytes in all. After it come an optional
        /// font family name and an optional text string, in that order.
        /// </summary>
        public IFigure ToText(int startIdx, out int totalReads)
        {
            TextFigure tf = new TextFigure();
            int read = 0;
            SetBasic(tf, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            tf.X = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            tf.Y = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double height = BinToDouble(curIdx);
            tf.Height = height;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            float widthRatio = BinToFloat(curIdx);
            tf.FontWidthRatio = widthRatio;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fontStyle = BinToInt(curIdx);
            // The int is cast straight to the FontStyle flags enum, so combined bits such as Bold
            // | Italic (1 | 2 = 3) come through exactly as stored.
            tf.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            tf.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string fontFamily = GetString(curIdx, out reads);
                tf.FontFamilyName = fontFamily;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string text = GetString(curIdx, out reads);
                tf.Text = text;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            return tf;
        }

        /// <summary>
        /// ToText layout plus a trailing 4-byte ARGB background colour after the optional strings.
        /// </summary>
        public IFigure ToBackFillText(int startIdx, out int totalReads)
        {
            BackFillTextFigure fg = new BackFillTextFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.X = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.Y = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double height = BinToDouble(curIdx);
            fg.Height = height;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            float widthRatio = BinToFloat(curIdx);
            fg.FontWidthRatio = widthRatio;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fontStyle = BinToInt(curIdx);
            fg.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string fontFamily = GetString(curIdx, out reads);
                fg.FontFamilyName = fontFamily;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string text = GetString(curIdx, out reads);
                fg.Text = text;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }


            // curIdx already points past whichever optional strings were present, because each
            // branch above recomputes it.
            int bkColor = BinToInt(curIdx);
            fg.BackgroundColor = Color.FromArgb(bkColor);
            totalReads += 4;

            curIdx = startIdx + totalReads;

            return fg;
        }

        /// <summary>
        /// ToText layout followed by an align box of four doubles and an Int32 category, 36 more
        /// bytes.
        /// </summary>
        public IFigure ToAlignBoxText(int startIdx, out int totalReads)
        {
            AlignBoxTextFigure fg = new AlignBoxTextFigure();
            int read = 0;
            SetBasic(fg, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;
            double x = BinToDouble(curIdx);
            fg.X = x;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double y = BinToDouble(curIdx);
            fg.Y = y;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double height = BinToDouble(curIdx);
            fg.Height = height;
            totalReads += 8;

            curIdx = startIdx + totalReads;
            float widthRatio = BinToFloat(curIdx);
            fg.FontWidthRatio = widthRatio;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fontStyle = BinToInt(curIdx);
            fg.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int fillColor = BinToInt(curIdx);
            fg.FillColor = Color.FromArgb(fillColor);
            totalReads += 4;

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string fontFamily = GetString(curIdx, out reads);
                fg.FontFamilyName = fontFamily;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string text = GetString(curIdx, out reads);
                fg.Text = text;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            // The align-box values are read into locals and assigned to the figure together once
            // all 36 bytes have been consumed.
            double alb_x1 = BinToDouble(curIdx);
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double alb_y1 = BinToDouble(curIdx);
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double alb_x2 = BinToDouble(curIdx);
            totalReads += 8;

            curIdx = startIdx + totalReads;
            double alb_y2 = BinToDouble(curIdx);
            totalReads += 8;

            curIdx = startIdx + totalReads;
            int category = BinToInt(curIdx);
            totalReads += 4;

            curIdx = startIdx + totalReads;

            fg.AlignBoxX1 = alb_x1;
            fg.AlignBoxY1 = alb_y1;
            fg.AlignBoxX2 = alb_x2;
            fg.AlignBoxY2 = alb_y2;
            fg.AlignCategory = category;

            return fg;
        }

        /// <summary>
        /// Layout: header, an optional 34-tagged segment list, Rows and Cols as Int32, then an
        /// optional 35-tagged list of cell text strings.
        /// </summary>
        public IFigure ToTable(int startIdx, out int totalReads)
        {
            TableFigure tf = new TableFigure();
            // Both collections are created before reading, so a table without the optional
            // sections still ends up with empty, non-null ones.
            tf.CellTextIds = new Dictionary<string, int>();
            tf.TableInfos = new List<TableInfo>();

            int read = 0;
            SetBasic(tf, startIdx, out read);

            totalReads = read;

            int curIdx = startIdx + totalReads;

            if (_blob[curIdx] == 34)
            {
                // Each entry after the count is 40 bytes: an Int32 index, an Int32 category and
                // four doubles. For example, 5 entries take 4 + 200 bytes after the 34 byte.
                totalReads++;

                curIdx = startIdx + totalReads;
                int totalCnt = BinToInt(curIdx);
                totalReads += 4;

                curIdx = startIdx + totalReads;

                for (int i = 1; i <= totalCnt; i++)
                {
                    int index = BinToInt(curIdx);
                    totalReads += 4;

                    curIdx = startIdx + totalReads;
                    int catg = BinToInt(curIdx);
                    totalReads += 4;

                    curIdx = startIdx + totalReads;
                    double x1 = BinToDouble(curIdx);
                    totalReads += 8;

                    curIdx = startIdx + totalReads;
                    double y1 = BinToDouble(curIdx);
                    totalReads += 8;

                    curIdx = startIdx + totalReads;
                    double x2 = BinToDouble(curIdx);
                    totalReads += 8;

                    curIdx = startIdx + totalReads;
                    double y2 = BinToDouble(curIdx);
                    totalReads += 8;

                    curIdx = startIdx + totalReads;

                    SegmentFigure sf = new SegmentFigure(x1, y1, x2, y2);

                    // Each segment copies the table's stroke colour, thickness and dash style,
                    // which SetBasic has already filled in, so SetBasic must run before this loop.
                    sf.StrokeColor = tf.StrokeColor;
                    sf.StrokeThickness = tf.StrokeThickness;
                    sf.StrokeDashStyle = tf.StrokeDashStyle;

                    TableInfo ti = new TableInfo();
                    ti.Index = index;
                    ti.TableCatg = (TableCatg)catg;
                    ti.Figure = sf;

                    tf.TableInfos.Add(ti);
                }
            }

            // 테이블 셀 구성 정보
            int rows = BinToInt(curIdx);
            // Rows and Cols are read from wherever the optional segment list left curIdx, so they
            // sit directly after that list, or directly after the header when there is no list.
            tf.Rows = rows;
            totalReads += 4;

            curIdx = startIdx + totalReads;
            int cols = BinToInt(curIdx);
            tf.Cols = cols;
            totalReads += 4;

            curIdx = startIdx + totalReads;

            // 테이블 내부 텍스트
            if (_blob[curIdx] == 35)
            {
                // Cell texts are stored only as keys of CellTextIds, each with value 0;
                // Dictionary.Add throws ArgumentException if the same text appears twice.
                totalReads += 1;

                curIdx = startIdx + totalReads;

                int totalCnt = BinToInt(curIdx);
                totalReads += 4;

                curIdx = startIdx + totalReads;

                for (int i = 1; i <= totalCnt; i++)
                {
                    if (_blob[curIdx] == 31)
                    {
                        int reads = 0;
                        string text = GetString(curIdx, out reads);

                        tf.CellTextIds.Add(text, 0);

                        totalReads += reads + 1;
                        curIdx = startIdx + totalReads;
                    }
                }
            }

            return tf;
        }

        /// <summary>
        /// Figures is created before ToBlockInternal runs, because that method appends the nested
        /// figures to it.
        /// </summary>
        public IFigure ToBlock(int startIdx, out int totalReads)
        {
            CompoundFigure fg = new CompoundFigure();
            fg.Figures = new List<IFigure>();

            totalReads = ToBlockInternal(startIdx, fg);

            return fg;
        }
        /// <summary>
        /// Same layout as a block; PlugFigure is passed where a CompoundFigure is expected, and its
        /// Figures list is prepared the same way.
        /// </summary>
        public IFigure ToPlug(int startIdx, out int totalReads)
        {
            ExtendFigure.PlugFigure fg = new ExtendFigure.PlugFigure();
            fg.Figures = new List<IFigure>();

            totalReads = ToBlockInternal(startIdx, fg);
            
            return fg;
        }
        /// <summary>
        /// Reads the header, pivot X and Y as doubles, then nested figure records until a 152 or
        /// 153 byte. Nested readers come from GetImporter, so blocks may contain blocks, and the
        /// recursion depth follows the data. Returns the full record length, including the
        /// terminator byte.
        /// </summary>
        protected int ToBlockInternal(int startIdx, CompoundFigure cf)
        {
            int read = 0;
            SetBasic(cf, startIdx, out read);

            int curIdx = startIdx + read;
            double x = BinToDouble(curIdx);
            cf.PivotX = x;
            read += 8;

            curIdx = startIdx + read;
            double y = BinToDouble(curIdx);
            cf.PivotY = y;
            read += 8;

            curIdx = startIdx + read;
            int startPos = curIdx;

            for (; ; )
            {
                // Either byte ends the block and is counted as one byte; the code treats the two
                // values the same.
                if (_blob[startPos] == 152 || _blob[startPos] == 153)
                {
                    read += 1;
                    break;
                }

                int tot = 0;
                DelImp imp = GetImporter(_blob[startPos]);
                IFigure fg = imp(startPos, out tot);
                cf.Figures.Add(fg);

                startPos += tot;
                read += tot;
            }

            return read;
        }

        /// <summary>
        /// Skips the 36 section byte, then reads figure records until a 151 byte, which is also
        /// counted in totalReads.
        /// </summary>
        public List<IFigure> ToDefaultFigures(int startIdx, out int totalReads)
        {
            List<IFigure> figs = new List<IFigure>();
            Dictionary<string, int> idxs = new Dictionary<string, int>();

            totalReads = 1;
            int curIdx = startIdx + totalReads;

            int startPos = curIdx;

            for (; ; )
            {
                if (_blob[startPos] == 151)
                {
                    totalReads += 1;
                    curIdx = startIdx + totalReads;
                    break;
                }

                int tot = 0;
                DelImp imp = GetImporter(_blob[startPos]);
                IFigure fg = imp(startPos, out tot);
                // Figures are deduplicated by UniqueName and the first record with a given name
                // wins. Later records with the same name are still parsed, so the offset advances,
                // but they are dropped.
                if (idxs.ContainsKey(fg.UniqueName) == false)
                {
                    idxs.Add(fg.UniqueName, 0);
                    figs.Add(fg);
                }

                startPos += tot;
                totalReads += tot;
            }

            return figs;
        }

        /// <summary>
        /// Skips the 37 byte and reads figures until a 151 byte, with the same first-wins
        /// deduplication by UniqueName. It then reads an optional name string and two flag bytes.
        /// </summary>
        public ILayer ToDefaultLayer(int startIdx, out int totalReads)
        {
            DefaultLayer lyr = new DefaultLayer();

            Dictionary<string, int> idxs = new Dictionary<string, int>();

            lyr.SaveFigures = new List<IFigure>();

            totalReads = 1;
            int curIdx = startIdx + totalReads;

            int startPos = curIdx;

            for (; ; )
            {
                if (_blob[startPos] == 151)
                {
                    totalReads += 1;
                    curIdx = startIdx + totalReads;
                    break;
                }

                int tot = 0;
                DelImp imp = GetImporter(_blob[startPos]);
                IFigure fg = imp(startPos, out tot);
                if (idxs.ContainsKey(fg.UniqueName) == false)
                {
                    idxs.Add(fg.UniqueName, 0);
                    lyr.SaveFigures.Add(fg);
                }

                startPos += tot;
                totalReads += tot;
            }

            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string name = GetString(curIdx, out reads);
                lyr.Name = name;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            // The byte order is edit flag, then visibility flag. canEdit is held in a local and
            // assigned only after visibility has been read, but it comes from the first byte.
            bool canEdit = BinToBool(curIdx);
            totalReads += 1;
            curIdx = startIdx + totalReads;

            bool canVisible = BinToBool(curIdx);
            lyr.CanVisible = canVisible;
            totalReads += 1;
            curIdx = startIdx + totalReads;
            lyr.CanEditFigure = canEdit;

            return lyr;
        }

        /// <summary>
        /// Skips the 40 byte; unlike ToDefaultLayer it reads no figures, so SaveFigures stays
        /// empty. It then reads an optional name, a visibility byte, the X and Y grid steps as
        /// doubles, and an ARGB pen colour. Without a name the section is 1 + 1 + 16 + 4 = 22
        /// bytes.
        /// </summary>
        public ILayer ToCircuitGridLayer(int startIdx, out int totalReads)
        {
            ExtendLayer.CircuitGridLayer lyr = new ExtendLayer.CircuitGridLayer();

            lyr.SaveFigures = new List<IFigure>();

            totalReads = 1;
            int curIdx = startIdx + totalReads;
            if (_blob[curIdx] == 31)
            {
                int reads = 0;
                string name = GetString(curIdx, out reads);
                lyr.Name = name;

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            bool canVisible = BinToBool(curIdx);
            lyr.CanVisible = canVisible;
            totalReads += 1;
            curIdx = startIdx + totalReads;

            double stpX = BinToDouble(curIdx);
            lyr.GridStepX = stpX;
            totalReads += 8;
            curIdx = startIdx + totalReads;

            double stpY = BinToDouble(curIdx);
            lyr.GridStepY = stpY;
            totalReads += 8;
            curIdx = startIdx + totalReads;

            int penColor = BinToInt(curIdx);
            lyr.PenColor = Color.FromArgb(penColor);
            totalReads += 4;
            curIdx = startIdx + totalReads;

            return lyr;
        }

        /// <summary>
        /// Skips the 38 byte and reads an Int32 entry count. Each entry then holds an optional name
        /// string and an optional 33-tagged float list.
        /// </summary>
        public Dictionary<string, float[]> ToDashPatterns(int startIdx, out int totalReads)
        {
            totalReads = 1;
            int curIdx = startIdx + totalReads;

            Dictionary<string, float[]> patterns = new Dictionary<string, float[]>();

            int totalCnt = BinToInt(curIdx);
            totalReads += 4;
            curIdx = startIdx + totalReads;

            for (int i = 0; i < totalCnt; i++)
            {
                string name = "";
                // Without a name the key is the empty string; Dictionary.Add throws if two entries
                // end up with the same key.
                if (_blob[curIdx] == 31)
                {
                    int reads = 0;
                    name = GetString(curIdx, out reads);

                    totalReads += reads + 1;
                    curIdx = startIdx + totalReads;
                }

                if (_blob[curIdx] == 33)
                {
                    totalReads += 1;
                    curIdx = startIdx + totalReads;

                    int cnt = BinToInt(curIdx);
                    totalReads += 4;
                    curIdx = startIdx + totalReads;

                    // The float count is checked against the remaining bytes at 4 per value before
                    // allocation. For example, 2 dash values take 1 + 4 + 8 = 13 bytes after the
                    // name.
                    CheckCount(cnt, curIdx, 4);
                    float[] ds = new float[cnt];
                    for (int k = 0; k < cnt; k++)
                    {
                        float fv = BinToFloat(curIdx);
                        ds[k] = fv;
                        totalReads += 4;
                        curIdx = startIdx + totalReads;
                    }

                    patterns.Add(name, ds);
                }
            }

            return patterns;
        }

        /// <summary>
        /// Skips the 39 byte, reads an Int32 count and then that many 31-tagged strings, which
        /// become keys with empty values; a repeated id makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> ToUnvisibleFigureIds(int startIdx, out int totalReads)
        {
            totalReads = 1;
            int curIdx = startIdx + totalReads;

            Dictionary<string, string> ids = new Dictionary<string, string>();

            int totalCnt = BinToInt(curIdx);
            totalReads += 4;
            curIdx = startIdx + totalReads;

            for (int i = 0; i < totalCnt; i++)
            {
                if (_blob[curIdx] == 31)
                {
                    int reads = 0;
                    string name = GetString(curIdx, out reads);

                    ids.Add(name, "");

                    totalReads += reads + 1;
                    curIdx = startIdx + totalReads;
                }
            }

            return ids;
        }

        /// <summary>
        /// Reads the header every figure shares, starting one byte past the type byte, which is why
        /// totalReads starts at 1. Optional UniqueName (31), DashPatternName (41) and Tag (31)
        /// strings come first. Then come 24 fixed bytes: stroke colour Int32, thickness float, dash
        /// style Int32, rotation double and category Int32. Without strings the header is 25 bytes;
        /// a 4-byte name adds 1 + 4 + 4 = 9, giving 34.
        /// </summary>
        private void SetBasic(IFigure fg, int startIdx, out int totalReads)
        {
            totalReads = 1;
            int reads = 0;

            int curIdx = startIdx + totalReads;

            if (_blob[curIdx] == 31)
            {
                fg.UniqueName = GetString(curIdx, out reads);

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            if (_blob[curIdx] == 41)
            {
                fg.DashPatternName = GetString(curIdx, out reads);

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            // UniqueName and Tag share the 31 byte, so they are matched by position: the 31 string
            // before the optional 41 string is the name, and the one after it is the tag.
            if (_blob[curIdx] == 31)
            {
                fg.Tag = GetString(curIdx, out reads);

                totalReads += reads + 1;
                curIdx = startIdx + totalReads;
            }

            int strokeColor = BinToInt(curIdx);
            fg.StrokeColor = Color.FromArgb(strokeColor);
            totalReads += 4;
            curIdx = startIdx + totalReads;

            float strokeThick = BinToFloat(curIdx);
            fg.StrokeThickness = strokeThick;
            totalReads += 4;
            curIdx = startIdx + totalReads;

            int strokeDashStyle = BinToInt(curIdx);
            // The int is cast straight to System.Drawing.Drawing2D.DashStyle.
            fg.StrokeDashStyle = (DashStyle)strokeDashStyle;
            totalReads += 4;
            curIdx = startIdx + totalReads;

            double rotationAngle = BinToDouble(curIdx);
            fg.RotationAngle = rotationAngle;
            totalReads += 8;
            curIdx = startIdx + totalReads;

            int category = BinToInt(curIdx);
            fg.Category = category;
            totalReads += 4;
            curIdx = startIdx + totalReads;
        }

        /// <summary>
        /// i points at the tag byte, which is skipped; an Int32 length follows, then that many
        /// UTF-8 bytes. reads excludes the tag byte, so callers add reads + 1. For example, a tag
        /// at 10 with length 3 occupies bytes 10 to 17, reads is 7, and the caller advances 8.
        /// </summary>
        private string GetString(int i, out int reads)
        {
            reads = 0;
            int startIdx = i;

            startIdx++;
            int len = BinToInt(startIdx);
            startIdx += 4;

            string str = BinToString(len, startIdx);
            // The length counts bytes, not characters, so multibyte UTF-8 text yields fewer chars
            // than len.
            reads = len + 4;

            return str;
        }

        /// <summary>
        /// Copies four bytes into the shared _i buffer and converts them with BitConverter, which
        /// follows the machine's byte order; on little-endian hosts the first byte is the least
        /// significant. Reading past the blob end throws IndexOutOfRangeException from the array
        /// access.
        /// </summary>
        private int BinToInt(int os)
        {
            _i[0] = _blob[os];
            _i[1] = _blob[os + 1];
            _i[2] = _blob[os + 2];
            _i[3] = _blob[os + 3];

            int iRes = BitConverter.ToInt32(_i, 0);
            return iRes;
        }

        /// <summary>
        /// BitConverter.ToBoolean returns true for any nonzero byte.
        /// </summary>
        private bool BinToBool(int os)
        {
            _b[0] = _blob[os];

            bool bres = BitConverter.ToBoolean(_b, 0);
            return bres;
        }

        /// <summary>
        /// Same four-byte copy as BinToInt, but the bytes are reinterpreted as an IEEE 754 single
        /// in machine byte order.
        /// </summary>
        private float BinToFloat(int os)
        {
            _f[0] = _blob[os];
            _f[1] = _blob[os + 1];
            _f[2] = _blob[os + 2];
            _f[3] = _blob[os + 3];
            float iRes = BitConverter.ToSingle(_f, 0);
            return iRes;
        }


        /// <summary>
        /// Copies eight bytes into _d and reinterprets them as an IEEE 754 double in machine byte
        /// order.
        /// </summary>
        private double BinToDouble(int os)
        {
            _d[0] = _blob[os];
            _d[1] = _blob[os + 1];
            _d[2] = _blob[os + 2];
            _d[3] = _blob[os + 3];
            _d[4] = _blob[os + 4];
            _d[5] = _blob[os + 5];
            _d[6] = _blob[os + 6];
            _d[7] = _blob[os + 7];
            double iRes = BitConverter.ToDouble(_d, 0);
            return iRes;
        }

        /// <summary>
        /// os equal to the blob length passes only when count is 0. Dividing the remaining bytes by
        /// elemSize avoids the overflow that count * elemSize could hit. Example: with blob length
        /// 100, os 60 and elemSize 16, (100 - 60) / 16 = 2, so a count of 2 passes and 3 throws.
        /// </summary>
        private void CheckCount(int count, int os, int elemSize)
        {
            if (count < 0 || os < 0 || os > _blob.Length || count > (_blob.Length - os) / elemSize)
                throw new IndexOutOfRangeException("Count exceeds the remaining data : " + count);
        }

        private string BinToString(int len, int os)
        {
            CheckCount(len, os, 1);
            // CheckCount runs first, so a negative or oversized length throws before the byte
            // array is allocated.
            Byte[] str = new Byte[len];
            for (int i = 0; i < len; i++)
                str[i] = _blob[os + i];
            return System.Text.Encoding.UTF8.GetString(str);
        }
    }
}
