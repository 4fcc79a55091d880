/*
 * Turns a byte array of tagged records into drawing figures, layers and a figure container for
 * display. Every record begins with a one-byte signal that selects an importer method. Each
 * importer reads its fields at fixed offsets and reports how many bytes it consumed, so the caller
 * can step to the next record. ToBFC checks the header, then walks the top-level sections.
 * Composite records such as blocks, plugs, net segments and figure lists recurse through the same
 * signal lookup until their terminator byte. All reads go through a few small decoders that copy
 * bytes into scratch buffers owned by the instance.
 */
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.ExtendLayer;
using ZenbeNex;
// using ZenbeNex.Figures; (no file declares this namespace)
// using ZenbeNex.FileIO; (no file declares this namespace)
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
    /// Parses a single blob, given at construction; the read position is passed explicitly to each
    /// method and is not stored in the object.
    /// </summary>
    public class GeomFileImporter
    {
        /// <summary>
        /// Every decoder and importer indexes into this array. Reading past its end raises
        /// IndexOutOfRangeException, because only counts are range-checked.
        /// </summary>
        byte[] _blob;
        /// <summary>
        /// These scratch buffers are sized for an int, a double, a float and a bool, and BinToInt,
        /// BinToDouble, BinToFloat and BinToBool overwrite them on every call. Since the buffers
        /// are shared, two calls on one instance must not run at the same time.
        /// </summary>
        byte[] _i;
        byte[] _d;
        byte[] _f;
        byte[] _b;
        /// <summary>
        /// Maps a record's leading signal byte to the method that decodes that record. GetImporter
        /// and every nested reader rely on it.
        /// </summary>
        Dictionary<byte, DelImp> _impDels;


        /// <summary>
        /// The blob is kept by reference, not copied. The dispatch table is filled here, so
        /// GetImporter works as soon as construction finishes.
        /// </summary>
        public GeomFileImporter(byte[] blob)
        {
            _blob   = blob;
            _i      = new byte[4];
            _d      = new byte[8];
            _f      = new byte[4];
            _b      = new byte[1];
            
            // Dictionary.Add throws on a repeated key, so each signal constant listed below must
            // have a distinct byte value.
            this._impDels = new Dictionary<byte, DelImp>();
            _impDels.Add((byte)SignalCore.S_Arc, this.ToArc);
            _impDels.Add((byte)SignalCore.S_BezierSpline, this.ToBezierSpline);
            _impDels.Add((byte)SignalCore.S_Block, this.ToBlock);
            _impDels.Add((byte)SignalCore.S_Circle, this.ToCircle);
            _impDels.Add((byte)SignalCore.S_FillCircle, this.ToFillCircle);
            _impDels.Add((byte)SignalCore.S_Plug, this.ToPlug);
            _impDels.Add((byte)SignalCore.S_Ellipse, this.ToEllipse);
            _impDels.Add((byte)SignalCore.S_Image, this.ToImage);
            _impDels.Add((byte)SignalCore.S_Polyline, this.ToPolyline);
            _impDels.Add((byte)SignalCore.S_FillPolyline, this.ToFillPolyline);
            _impDels.Add((byte)SignalCore.S_Rectangle, this.ToRect);
            _impDels.Add((byte)SignalCore.S_Segment, this.ToSegment);
            _impDels.Add((byte)SignalCore.S_NetSegment, this.ToNetSegment);
            _impDels.Add((byte)SignalCore.S_Table, this.ToTable);
            _impDels.Add((byte)SignalCore.S_Text, this.ToText);
            _impDels.Add((byte)SignalCore.S_BackFillText, this.ToBackFillText);
            _impDels.Add((byte)SignalCore.S_AlignBoxText, this.ToAlignBoxText);
            _impDels.Add((byte)SignalCore.S_PixelCiorcle, this.ToPixelCircle);
            _impDels.Add((byte)SignalCore.S_Pin, this.ToPin);
            _impDels.Add((byte)SignalCore.S_FillRectangle,this.ToFillRect);
            _impDels.Add((byte)SignalCore.S_FillEllipse,this.ToFillEllipse);
        }
        /// <summary>
        /// Looks up the importer for a signal byte. An unknown byte raises ArgumentException that
        /// names the byte, which stops any loop that was walking records.
        /// </summary>
        public DelImp GetImporter(byte sig)
        {
            if (_impDels.ContainsKey(sig))
                return _impDels[sig];
            else
                throw new ArgumentException("Importer is not existing such a signal : "  + sig);
        }
        /// <summary>
        /// Decodes the whole blob as one flat run of figure records, starting at offset 0 with no
        /// header check. This is unlike ToBFC.
        /// </summary>
        public List<IFigure> ToFigures()
        {
            int limit = _blob.Length;
            List<ZenbeNex.IFigure> lst = new List<IFigure>();
            
            int os = 0;
            while (os < limit)
            {
                int read = 0;
                // The byte at the current offset must be a figure signal. Any other byte, such as
                // a section marker, makes GetImporter throw.
                var impdel = GetImporter(_blob[os]);
                var fg = impdel(os, out read);
                lst.Add(fg);
                // Every importer counts at least its own signal byte, so the offset always moves
                // forward and the loop ends once it reaches the blob length.
                os += read;
            }
            return lst;
        }
        /// <summary>
        /// Builds a container from a blob that carries a header. Returns null when the header does
        /// not match. Otherwise it reads sections until it meets a byte it does not accept, and
        /// returns whatever it has built up to that point.
        /// </summary>
        public BasicFigureContainer ToBFC(IView view=null)
        {
            int length = _blob.Length;
            // ExpFile writes a header into an empty list, and the length of that list gives the
            // header size. The first section is then read at that offset.
            ExpFile exp = new ExpFile();
            var zero = new List<byte>();
            exp.Write(zero, 1, 0, 0);
            int headerCount = zero.Count;
            // The match is judged by ExpFile.ExactHeader. On a mismatch, no container is created.
            if(!exp.ExactHeader(_blob))
                return null;
            int os = headerCount;
           
            BasicFigureContainer bfc = new BasicFigureContainer(view);
            // Holds the section kinds that may appear only once. Each key is removed after its
            // first use, so a second occurrence falls through to the final else and stops parsing.
            // The int values are not read.
            Dictionary<byte, int> dicImp = new Dictionary<byte, int>();
            dicImp.Add(SignalCore.S_DefaultShapes, 0);
            dicImp.Add(SignalCore.S_DashPatterns, 0);
            dicImp.Add(SignalCore.S_UnvisibleFigureIds, 0);
            while (os < length)
            {
                int read = 0;
                // Only the last of the shapes, dash-pattern and hidden-id sections would survive
                // if each could repeat; the dictionary test lets each one be read once. Layer
                // sections below have no such limit, and every one is added.
                if (dicImp.ContainsKey(_blob[os]) && _blob[os] == SignalCore.S_DefaultShapes)
                {
                    var figures = this.ToDefaultFigures(os, out read);
                    bfc.SaveFigures = figures;
                    os += read;
                    dicImp.Remove(SignalCore.S_DefaultShapes);
                }
                else if (_blob[os] == SignalCore.S_DefaultLayer)
                {
                    var layer = this.ToDefaultLayer(os, out read);
                    bfc.Layers.Add(layer);
                    os += read;

                }
                else if (_blob[os] == SignalCore.S_CircuitGridLayer)
                {
                    var layer = this.ToCircuitGridLayer(os, out read);
                    bfc.Layers.Add(layer);
                    os += read;

                }
                else if (dicImp.ContainsKey(_blob[os]) && _blob[os] == SignalCore.S_DashPatterns)
                {
                    var dashPatterns = this.ToDashPatterns(os, out read);
                    bfc.DashPatterns = dashPatterns;
                    os += read;
                    dicImp.Remove(SignalCore.S_DashPatterns);
                }
                else if (dicImp.ContainsKey(_blob[os]) && _blob[os] == SignalCore.S_UnvisibleFigureIds)
                {
                    var unfds = this.ToUnvisibleFigureIds(os, out read);
                    bfc.UnvisibleFigureIds = unfds;
                    os += read;
                    dicImp.Remove(SignalCore.S_UnvisibleFigureIds);
                }
                else
                {
                    // An unrecognised or repeated section byte ends the walk without error, and
                    // any bytes after it are ignored.
                    break;
                }
            }

            return bfc;
        }
        /// <summary>
        /// Layout: the common header read by SetBasic, then X1, Y1, X2 and Y2 as four doubles. That
        /// is 32 bytes after the header, so with no optional strings the record takes 25 + 32 = 57
        /// bytes.
        /// </summary>
        public IFigure ToSegment(int startIdx, out int totalReads)
        {
            var seg = new SegmentFigure();
            int read = 0;
            SetBasic(seg, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x1 = BinToDouble(os);
            seg.X1 = x1;
            totalReads += 8;
            os = startIdx + totalReads;
            var y1 = BinToDouble(os);
            seg.Y1 = y1;
            totalReads += 8;
            os = startIdx + totalReads;
            var x2 = BinToDouble(os);
            seg.X2 = x2;
            totalReads += 8;
            os = startIdx + totalReads;
            var y2 = BinToDouble(os);
            seg.Y2 = y2;
            totalReads += 8;
            return seg;
        }
        /// <summary>
        /// Same fields as ToSegment, followed by a run of nested figure records ended by
        /// S_EndNetSegment. Each nested figure goes to ConvertArcLine and is not kept as a child.
        /// </summary>
        public IFigure ToNetSegment(int startIdx, out int totalReads)
        {
            var seg = new NetSegmentFigure();
            int read = 0;
            SetBasic(seg, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x1 = BinToDouble(os);
            seg.X1 = x1;
            totalReads += 8;
            os = startIdx + totalReads;
            var y1 = BinToDouble(os);
            seg.Y1 = y1;
            totalReads += 8;
            os = startIdx + totalReads;
            var x2 = BinToDouble(os);
            seg.X2 = x2;
            totalReads += 8;
            os = startIdx + totalReads;
            var y2 = BinToDouble(os);
            seg.Y2 = y2;
            totalReads += 8;
            os = startIdx + totalReads;
            // The variable ends walks the nested records, while totalReads grows by the same
            // amounts, so the two stay in step.
            int ends = os;
            while (true)
            {
                // The terminator byte counts toward the total, so the caller resumes just after
                // it.
                if (_blob[ends] == SignalCore.S_EndNetSegment)
                {
                    totalReads++;
                    break;
                }
                int readNum = 0;
                var impdel = GetImporter(_blob[ends]);
                var fg = impdel(ends, out readNum);
                // A nested record with an unknown signal throws from GetImporter before this line
                // is reached.
                seg.ConvertArcLine(fg);
                ends += readNum;
                totalReads += readNum;
            }
            return seg;
        }

        /// <summary>
        /// Reads the common header and four doubles for the corners, in the same layout as a
        /// segment.
        /// </summary>
        public IFigure ToRect(int startIdx, out int totalReads)
        {
            var rect = new RectangleFigure();
            int read = 0;
            SetBasic(rect, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x1 = BinToDouble(os);
            rect.X1 = x1;
            totalReads += 8;
            os = startIdx + totalReads;
            var y1 = BinToDouble(os);
            rect.Y1 = y1;
            totalReads += 8;
            os = startIdx + totalReads;
            var x2 = BinToDouble(os);
            rect.X2 = x2;
            totalReads += 8;
            os = startIdx + totalReads;
            var y2 = BinToDouble(os);
            rect.Y2 = y2;
            totalReads += 8;
            return rect;
        }
        /// <summary>
        /// Same as a rectangle, followed by a 4-byte ARGB fill colour, for 36 bytes after the
        /// header.
        /// </summary>
        public IFigure ToFillRect(int startIdx, out int totalReads)
        {
            var fillrect = new FillRectFigure();
            int read = 0;
            SetBasic(fillrect, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x1 = BinToDouble(os);
            fillrect.X1 = x1;
            totalReads += 8;
            os = startIdx + totalReads;
            var y1 = BinToDouble(os);
            fillrect.Y1 = y1;
            totalReads += 8;
            os = startIdx + totalReads;
            var x2 = BinToDouble(os);
            fillrect.X2 = x2;
            totalReads += 8;
            os = startIdx + totalReads;
            var y2 = BinToDouble(os);
            fillrect.Y2 = y2;
            totalReads += 8;
            os = startIdx + totalReads;
            var fillColorVal = BinToInt(os);
            // Color.FromArgb(int) takes alpha from the high byte. For example, the bits 0xFF00FF00
            // give opaque green.
            fillrect.FillColor = Color.FromArgb(fillColorVal);
            totalReads += 4;
            return fillrect;
        }
        /// <summary>
        /// Reads the common header, then center X, center Y and radius as doubles, for 24 bytes.
        /// </summary>
        public IFigure ToCircle(int startIdx, out int totalReads)
        {
            var cirle = new CircleFigure();
            int read = 0;
            SetBasic(cirle, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var cx = BinToDouble(os);
            cirle.CenterX = cx;
            totalReads += 8;
            os = startIdx + totalReads;
            var cy = BinToDouble(os);
            cirle.CenterY = cy;
            totalReads += 8;
            os = startIdx + totalReads;
            var rx = BinToDouble(os);
            cirle.Radius = rx;
            totalReads += 8;
            return cirle;
        }
        /// <summary>
        /// Reads the circle fields followed by a 4-byte ARGB fill colour.
        /// </summary>
        public IFigure ToFillCircle(int startIdx, out int totalReads)
        {
            var fillCirle = new FillCircleFigure();
            int read = 0;
            SetBasic(fillCirle, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var cx = BinToDouble(os);
            fillCirle.CenterX = cx;
            totalReads += 8;
            os = startIdx + totalReads;
            var cy = BinToDouble(os);
            fillCirle.CenterY = cy;
            totalReads += 8;
            os = startIdx + totalReads;
            var rx = BinToDouble(os);
            fillCirle.Radius = rx;
            totalReads += 8;
            os = startIdx + totalReads;
            var fillColorVal = BinToInt(os);
            fillCirle.FillColor = Color.FromArgb(fillColorVal);
            totalReads += 4;
            return fillCirle;
        }
        /// <summary>
        /// Shares its layout with pins through ToPixelCircleInternal.
        /// </summary>
        public IFigure ToPixelCircle(int startIdx, out int totalReads)
        {
            var pixelCircle = new PixelCircleFigure();
            totalReads = ToPixelCircleInternal(startIdx, pixelCircle);
            return pixelCircle;
        }
        /// <summary>
        /// A PinFigure is passed where a PixelCircleFigure is expected, so it is decoded with
        /// exactly the pixel-circle layout.
        /// </summary>
        public IFigure ToPin(int startIdx, out int totalReads)
        {
            var pin = new PinFigure();
            totalReads = ToPixelCircleInternal(startIdx, pin);
            return pin;
        }
        /// <summary>
        /// Fills a pixel circle or a subtype and returns the total bytes consumed: the header,
        /// three doubles and a one-byte CanSee flag. With no optional strings, that is 25 + 24 + 1
        /// = 50 bytes.
        /// </summary>
        public int ToPixelCircleInternal(int startIdx, PixelCircleFigure pcf)
        {
            int read = 0;
            SetBasic(pcf, startIdx, out read);
            int os = startIdx + read;
            var cx = BinToDouble(os);
            pcf.CenterX = cx;
            read += 8;
            os = startIdx + read;
            var cy = BinToDouble(os);
            pcf.CenterY = cy;
            read += 8;
            os = startIdx + read;
            var rx = BinToDouble(os);
            pcf.Radius = rx;
            read += 8;
            os = startIdx + read;
            // Any nonzero byte reads as true.
            var canSee = BinToBool(os);
            pcf.CanSee = canSee;
            read += 1;
            return read;
        }
        /// <summary>
        /// Reads the common header, then center, radius, start angle and end angle as five doubles
        /// (40 bytes). The stored angles are in degrees. The end points and sweep are computed from
        /// them and are not read from the blob.
        /// </summary>
        public IFigure ToArc(int startIdx, out int totalReads)
        {
            var arc = new ArcFigure();
            int read = 0;
            SetBasic(arc, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var cx = BinToDouble(os);
            arc.CenterX = cx;
            totalReads += 8;
            os = startIdx + totalReads;
            var cy = BinToDouble(os);
            arc.CenterY = cy;
            totalReads += 8;
            os = startIdx + totalReads;
            var rx = BinToDouble(os);
            arc.Radius = rx;
            totalReads += 8;
            os = startIdx + totalReads;
            var start = BinToDouble(os);
            arc.StartAngle = start;
            totalReads += 8;
            os = startIdx + totalReads;
            var end = BinToDouble(os);
            arc.EndAngle = end;
            totalReads += 8;
            // The angles are converted to radians before the rotation, because the values read
            // from the blob are in degrees and the points are placed on the circle of the given
            // radius.
            arc.StartPoint = GeometryUtil.GetRotatePoint(cx, cy, rx, MathUtil.DegreeToRadian(start));
            arc.EndPoint = GeometryUtil.GetRotatePoint(cx, cy, rx, MathUtil.DegreeToRadian(end));
            // GeometryUtil.GetSweepAngle gets the start and end angles in degrees, just as they
            // were read.
            arc.SweepAngle = GeometryUtil.GetSweepAngle(start, end);
            arc.CanCenterPointHitTestDraw = true;
            return arc;
        }
        /// <summary>
        /// Reads the common header, then center X, center Y, Major and Minor as four doubles.
        /// </summary>
        public IFigure ToEllipse(int startIdx, out int totalReads)
        {
            var ellipse = new EllipseFigure();
            int read = 0;
            SetBasic(ellipse, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var cx = BinToDouble(os);
            ellipse.CenterX = cx;
            totalReads += 8;
            os = startIdx + totalReads;
            var cy = BinToDouble(os);
            ellipse.CenterY = cy;
            totalReads += 8;
            os = startIdx + totalReads;
            var major = BinToDouble(os);
            ellipse.Major = major;
            totalReads += 8;
            os = startIdx + totalReads;
            var minor = BinToDouble(os);
            ellipse.Minor = minor;
            totalReads += 8;
            return ellipse;
        }
        /// <summary>
        /// Reads the ellipse fields followed by a 4-byte ARGB fill colour.
        /// </summary>
        public IFigure ToFillEllipse(int startIdx, out int totalReads)
        {
            var fillEllipse = new FillEllipseFigure();
            int read = 0;
            SetBasic(fillEllipse, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var cx = BinToDouble(os);
            fillEllipse.CenterX = cx;
            totalReads += 8;
            os = startIdx + totalReads;
            var cy = BinToDouble(os);
            fillEllipse.CenterY = cy;
            totalReads += 8;
            os = startIdx + totalReads;
            var major = BinToDouble(os);
            fillEllipse.Major = major;
            totalReads += 8;
            os = startIdx + totalReads;
            var minor = BinToDouble(os);
            fillEllipse.Minor = minor;
            totalReads += 8;
            os = startIdx + totalReads;
            var fillColorVal = BinToInt(os);
            fillEllipse.FillColor = Color.FromArgb(fillColorVal);
            totalReads += 4;
            return fillEllipse;
        }
        /// <summary>
        /// Reads the common header, an optional S_PointsCount marker byte, a 4-byte point count,
        /// that many X/Y double pairs, and a one-byte closed flag. For 3 points, after the header
        /// that is 1 + 4 + 48 + 1 = 54 bytes.
        /// </summary>
        public IFigure ToPolyline(int startIdx, out int totalReads)
        {
            var polyline = new PolylineFigure();
            int read = 0;
            SetBasic(polyline, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            // The marker is skipped only when it is present, so records with and without it both
            // decode.
            if (_blob[os] == SignalCore.S_PointsCount)
            {
                totalReads++;
                os = startIdx + totalReads;
            }
            
            var count = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            // Each point takes 16 bytes. The count is checked against the remaining bytes before
            // the array is allocated, so a negative or oversized count throws ArgumentException
            // instead.
            CheckCount(os, count, 16);
            PointD[] pts = new PointD[count];
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                double y = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                pts[i] = new PointD(x, y);
            }
            polyline.Points = pts;
            // The flag byte comes right after the last point.
            var isClose = BinToBool(os);
            polyline.IsClosed = isClose;
            totalReads++;
            return polyline;
        }
        /// <summary>
        /// Same point layout as ToPolyline. The trailing field is 4 bytes, not 1, and holds the
        /// fill colour.
        /// </summary>
        public IFigure ToFillPolyline(int startIdx, out int totalReads)
        {
            var fillPolyline = new FillPolylineFigure();
            int read = 0;
            SetBasic(fillPolyline, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            if (_blob[os] == SignalCore.S_PointsCount)
            {
                totalReads++;
                os = startIdx + totalReads;
            }
            var count = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            CheckCount(os, count, 16);
            PointD[] pts = new PointD[count];
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                double y = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                pts[i] = new PointD(x, y);
            }
            fillPolyline.Points = pts;
            // These four bytes are used as the ARGB fill colour, and IsClosed is set to true
            // whatever they contain.
            var isClose = BinToInt(os);
            fillPolyline.IsClosed = true;
            fillPolyline.FillColor = Color.FromArgb(isClose);
            totalReads += 4;
            return fillPolyline;
        }
        /// <summary>
        /// Same point layout as a polyline, but with no trailing flag or colour, so the record ends
        /// right after the last point.
        /// </summary>
        public IFigure ToBezierSpline(int startIdx, out int totalReads)
        {
            var bzf = new BezierSplineFigure();
            int read = 0;
            SetBasic(bzf, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            if (_blob[os] == SignalCore.S_PointsCount)
            {
                totalReads++;
                os = startIdx + totalReads;
            }

            var count = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            CheckCount(os, count, 16);
            PointD[] pts = new PointD[count];
            for (int i = 0; i < count; i++)
            {
                double x = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                double y = BinToDouble(os);
                totalReads += 8; os = startIdx + totalReads;
                pts[i] = new PointD(x, y);
            }
            bzf.Points = pts;
            return bzf;
        }
        /// <summary>
        /// Reads the common header and six doubles: two corners and the pixel size in X and Y. Two
        /// optional strings follow, the resource id and then the file path.
        /// </summary>
        public IFigure ToImage(int startIdx, out int totalReads)
        {
            var image = new ImageFigure();
            int read = 0;
            SetBasic(image, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x1 = BinToDouble(os);
            image.X1 = x1;
            totalReads += 8;
            os = startIdx + totalReads;
            var y1 = BinToDouble(os);
            image.Y1 = y1;
            totalReads += 8;
            os = startIdx + totalReads;
            var x2 = BinToDouble(os);
            image.X2 = x2;
            totalReads += 8;
            os = startIdx + totalReads;
            var y2 = BinToDouble(os);
            image.Y2 = y2;
            totalReads += 8;
            os = startIdx + totalReads;
            var pszeX = BinToDouble(os);
            image.PixelSizeX = pszeX;
            totalReads += 8;
            os = startIdx + totalReads;
            var pszeY = BinToDouble(os);
            image.PixelSizeY = pszeY;
            totalReads += 8;
            os = startIdx + totalReads;
            // Each string is read only if its marker is present. When a marker is missing, the
            // property is left as constructed and no bytes are consumed.
            if (_blob[os] == SignalCore.S_String)
            {
                int subread = 0;
                var resID = GetString(os, out subread);
                image.ImgResourceID = resID;
                // GetString does not count the marker byte, so one is added here.
                totalReads += subread + 1;
                os = startIdx + totalReads;
            }
            if (_blob[os] == SignalCore.S_String)
            {
                int subread = 0;
                var path = GetString(os, out subread);
                image.FilePath = path;
                totalReads += subread + 1;
                os = startIdx + totalReads;
            }
            return image;
        }
        /// <summary>
        /// Reads the common header, then X, Y and Height as doubles, a float width ratio, an int
        /// font style, an int ARGB colour, and two optional strings: font family first, then text
        /// content.
        /// </summary>
        public IFigure ToText(int startIdx, out int totalReads)
        {
            var text = new TextFigure();
            int read = 0;
            SetBasic(text, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x = BinToDouble(os);
            text.X = x;
            totalReads += 8;
            os = startIdx + totalReads;
            var y = BinToDouble(os);
            text.Y = y;
            totalReads += 8;
            os = startIdx + totalReads;
            var height = BinToDouble(os);
            text.Height = height;
            totalReads += 8;
            os = startIdx + totalReads;
            // This field is 4 bytes because it is a float, unlike the 8-byte doubles before it.
            var fontWidthRatio = BinToFloat(os);
            text.FontWidthRatio = fontWidthRatio;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontStyle = BinToInt(os);
            // The int is cast straight to System.Drawing.FontStyle, so its bits are the flag
            // values, such as Bold | Italic = 3.
            text.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontColorVal = BinToInt(os);
            text.FillColor = Color.FromArgb(fontColorVal);
            totalReads += 4;
            os = startIdx + totalReads;
            // The two strings share the same marker and are told apart only by order. When only
            // one is present, it becomes the font name.
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var fontName = GetString(os, out subRead);
                text.FontFamilyName = fontName;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var content = GetString(os, out subRead);
                text.Text = content;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            return text;
        }
        /// <summary>
        /// Same layout as ToText, followed by a 4-byte ARGB background colour.
        /// </summary>
        public IFigure ToBackFillText(int startIdx, out int totalReads)
        {
            var backFillText = new BackFillTextFigure();
            int read = 0;
            SetBasic(backFillText, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x = BinToDouble(os);
            backFillText.X = x;
            totalReads += 8;
            os = startIdx + totalReads;
            var y = BinToDouble(os);
            backFillText.Y = y;
            totalReads += 8;
            os = startIdx + totalReads;
            var height = BinToDouble(os);
            backFillText.Height = height;
            totalReads += 8;
            os = startIdx + totalReads;
            var fontWidthRatio = BinToFloat(os);
            backFillText.FontWidthRatio = fontWidthRatio;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontStyle = BinToInt(os);
            backFillText.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontColorVal = BinToInt(os);
            backFillText.FillColor = Color.FromArgb(fontColorVal);
            totalReads += 4;
            os = startIdx + totalReads;
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var fontName = GetString(os, out subRead);
                backFillText.FontFamilyName = fontName;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var content = GetString(os, out subRead);
                backFillText.Text = content;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            // The colour is read where the optional strings ended, so it follows the text content
            // directly.
            var bgroundVal = BinToInt(os);
            backFillText.BackgroundColor = Color.FromArgb(bgroundVal);
            totalReads += 4;
            os = startIdx + totalReads;

            return backFillText;
        }
        /// <summary>
        /// Same layout as ToText, followed by an align box of four doubles and a 4-byte align
        /// category. That is 36 bytes after the strings.
        /// </summary>
        public IFigure ToAlignBoxText(int startIdx, out int totalReads)
        {
            var alignBoxText = new AlignBoxTextFigure();
            int read = 0;
            SetBasic(alignBoxText, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            var x = BinToDouble(os);
            alignBoxText.X = x;
            totalReads += 8;
            os = startIdx + totalReads;
            var y = BinToDouble(os);
            alignBoxText.Y = y;
            totalReads += 8;
            os = startIdx + totalReads;
            var height = BinToDouble(os);
            alignBoxText.Height = height;
            totalReads += 8;
            os = startIdx + totalReads;
            var fontWidthRatio = BinToFloat(os);
            alignBoxText.FontWidthRatio = fontWidthRatio;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontStyle = BinToInt(os);
            alignBoxText.FontStyle = (FontStyle)fontStyle;
            totalReads += 4;
            os = startIdx + totalReads;
            var fontColorVal = BinToInt(os);
            alignBoxText.FillColor = Color.FromArgb(fontColorVal);
            totalReads += 4;
            os = startIdx + totalReads;
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var fontName = GetString(os, out subRead);
                alignBoxText.FontFamilyName = fontName;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var content = GetString(os, out subRead);
                alignBoxText.Text = content;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            
            // The values are held in locals and assigned only after all five have been read.
            var alignBoxX1 = BinToDouble(os);
            totalReads += 8;
            os = startIdx + totalReads;
            var alignBoxY1 = BinToDouble(os);
            totalReads += 8;
            os = startIdx + totalReads;
            var alignBoxX2 = BinToDouble(os);
            totalReads += 8;
            os = startIdx + totalReads;
            var alignBoxY2 = BinToDouble(os);
            totalReads += 8;
            os = startIdx + totalReads;
            var alignCategory = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            alignBoxText.AlignBoxX1 = alignBoxX1;
            alignBoxText.AlignBoxY1 = alignBoxY1;
            alignBoxText.AlignBoxX2 = alignBoxX2;
            alignBoxText.AlignBoxY2 = alignBoxY2;
            alignBoxText.AlignCategory = alignCategory;
            return alignBoxText;
        }
        /// <summary>
        /// Reads the common header, an optional table-info section, the row and column counts, and
        /// an optional list of cell text ids. Both collections are created first, so they are empty
        /// rather than null when their sections are absent.
        /// </summary>
        public IFigure ToTable(int startIdx, out int totalReads)
        {
            var table = new TableFigure();
            table.CellTextIds = new Dictionary<string, int>();
            table.TableInfos = new List<TableInfo>();
            int read = 0;
            SetBasic(table, startIdx, out read);
            totalReads = read;
            int os = startIdx + totalReads;
            // Each info entry takes 40 bytes: an int index, an int category, then the two end
            // points of a line as four doubles.
            if (_blob[os] == SignalCore.S_TableInfo)
            {
                totalReads++;
                os = startIdx + totalReads;
                var infoCount = BinToInt(os);
                totalReads += 4;
                os = startIdx + totalReads;
                for (int i = 1; i <= infoCount; i++)
                {
                    var index = BinToInt(os);
                    totalReads += 4;
                    os = startIdx + totalReads;
                    var tableCatg = BinToInt(os);
                    totalReads += 4;
                    os = startIdx + totalReads;
                    var ltX = BinToDouble(os);
                    totalReads += 8;
                    os = startIdx + totalReads;
                    var ltY = BinToDouble(os);
                    totalReads += 8;
                    os = startIdx + totalReads;
                    var rbX = BinToDouble(os);
                    totalReads += 8;
                    os = startIdx + totalReads;
                    var rbY = BinToDouble(os);
                    totalReads += 8;
                    os = startIdx + totalReads;
                    // SetBasic has already run, so the stroke colour, thickness and dash style
                    // copied here are the table's own decoded values.
                    var seg = new SegmentFigure(ltX, ltY, rbX, rbY){ StrokeColor = table.StrokeColor,
                        StrokeThickness = table.StrokeThickness, StrokeDashStyle = table.StrokeDashStyle };
                    table.TableInfos.Add(new TableInfo() { Index = index, TableCatg = (TableCatg) tableCatg, Figure = seg });
                }
            }
            // The row and column counts are required and are read whether or not the info section
            // was present.
            var rowCount = BinToInt(os);
            table.Rows = rowCount;
            totalReads += 4;
            os = startIdx + totalReads;
            var columnCount = BinToInt(os);
            table.Cols = columnCount;
            totalReads += 4;
            os = startIdx + totalReads;
            // Each id is stored as a key with value 0. Dictionary.Add throws on a repeated id.
            if (_blob[os] == SignalCore.S_CellTextIds)
            {
                totalReads++;
                os = startIdx + totalReads;
                var cellTextCount = BinToInt(os);
                totalReads += 4;
                os = startIdx + totalReads;
                for (int i = 1; i <= cellTextCount; i++)
                {
                    if (_blob[os] == SignalCore.S_String)
                    {
                        int subRead = 0;
                        var textId = GetString(os, out subRead);
                        table.CellTextIds.Add(textId, 0);
                        totalReads += subRead + 1;
                        os = startIdx + totalReads;
                    }
                }
            }
            return table;
        }
        /// <summary>
        /// Decodes a block as a generic compound figure. Its children are read by ToBlockInternal.
        /// </summary>
        public IFigure ToBlock(int startIdx, out int totalReads)
        {
            var blk = new CompoundFigure();
            blk.Figures = new List<IFigure>();
            totalReads = ToBlockInternal(startIdx, blk);
            return blk;
        }
        /// <summary>
        /// Same layout as ToBlock. Only the figure type created differs.
        /// </summary>
        public IFigure ToPlug(int startIdx, out int totalReads)
        {
            var plug = new PlugFigure();
            plug.Figures = new List<IFigure>();
            totalReads = ToBlockInternal(startIdx, plug);
            return plug;
        }
        /// <summary>
        /// Reads the common header and a pivot point as two doubles. Then it reads child records
        /// until byte 152 or 153, counting that terminator, and returns the total bytes consumed.
        /// Children are decoded through GetImporter, so blocks can nest to any depth.
        /// </summary>
        protected int ToBlockInternal(int startIdx, CompoundFigure cf)
        {
            int read = 0;
            SetBasic(cf, startIdx, out read);
            int os = startIdx + read;
            var x = BinToDouble(os);
            cf.PivotX = x;
            read += 8;
            os = startIdx + read;
            var y = BinToDouble(os);
            cf.PivotY = y;
            read += 8;
            os = startIdx + read;
            int ends = os;
            while (true)
            {
                // Either terminator value ends the child list, and the children already read are
                // kept.
                if (_blob[ends] == 152 || _blob[ends] == 153)
                {
                    read++;
                    break;
                }
                int readNum = 0;
                var impdel = GetImporter(_blob[ends]);
                var fg = impdel(ends, out readNum);

                cf.Figures.Add(fg);
                ends += readNum;
                read += readNum;
            }
            return read;
        }
        /// <summary>
        /// Reads figure records after the section signal until S_EndFigures. When records share a
        /// UniqueName, only the first is kept, but every record's bytes are still consumed.
        /// </summary>
        public List<IFigure> ToDefaultFigures(int startIdx, out int totalReads)
        {
            List<IFigure> figures = new List<IFigure>();
            Dictionary<string, int> inWhich = new Dictionary<string, int>();
            totalReads = 1; // Read the signal 'S_DefaultShapes'.
            int os = startIdx + totalReads;
            int ends = os;
            while (true)
            {
                if (_blob[ends] == SignalCore.S_EndFigures)
                {
                    totalReads++;
                    os = startIdx + totalReads;
                    break;
                }
                int readNum = 0;
                var impdel = GetImporter(_blob[ends]);
                var fg = impdel(ends, out readNum);
                // Dictionary keys cannot be null, so every figure in this section needs a
                // UniqueName.
                if (!inWhich.ContainsKey(fg.UniqueName))
                {
                    inWhich.Add(fg.UniqueName, 0);
                    figures.Add(fg);
                }

                ends += readNum;
                totalReads += readNum;
            }
            return figures;
        }
        /// <summary>
        /// Reads a figure list like ToDefaultFigures, including the rule that the first UniqueName
        /// wins. Then come an optional layer name and two bool bytes: the first is CanEditFigure
        /// and the second is CanVisible.
        /// </summary>
        public ILayer ToDefaultLayer(int startIdx, out int totalReads)
        {
            ZenbeNex.DefaultLayer layer = new DefaultLayer();
            Dictionary<string, int> inWhich = new Dictionary<string, int>();
            layer.SaveFigures = new List<IFigure>();
            totalReads = 1; // Read the signal 'S_DefaultLayer'.
            int os = startIdx + totalReads;
            int ends = os;
            while (true)
            {
                if (_blob[ends] == SignalCore.S_EndFigures)
                {
                    totalReads++;
                    os = startIdx + totalReads;
                    break;
                }
                int readNum = 0;
                var impdel = GetImporter(_blob[ends]);
                var fg = impdel(ends, out readNum);
                if (!inWhich.ContainsKey(fg.UniqueName))
                {
                    inWhich.Add(fg.UniqueName, 0);
                    layer.SaveFigures.Add(fg);
                }

                ends += readNum;
                totalReads += readNum;
            }

            // The offset here points just past S_EndFigures, because the terminator was counted
            // when the loop ended.
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var name = GetString(os, out subRead);
                layer.Name = name;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            // Order matters: the edit flag is stored before the visibility flag, even though it is
            // assigned to the layer later.
            var canEditFigure = BinToBool(os);
            totalReads++;
            os = startIdx + totalReads;
            var canVisible = BinToBool(os);
            layer.CanVisible = canVisible;
            totalReads++;
            os = startIdx + totalReads;
            layer.CanEditFigure = canEditFigure;
            return layer;
        }
        /// <summary>
        /// A grid layer carries no figures; its SaveFigures list stays empty. After the signal come
        /// an optional name, a visibility byte, X and Y grid steps as doubles, and a 4-byte ARGB
        /// pen colour. With no name, that totals 1 + 1 + 16 + 4 = 22 bytes.
        /// </summary>
        public ILayer ToCircuitGridLayer(int startIdx, out int totalReads)
        {
            CircuitGridLayer layer = new CircuitGridLayer();
            layer.SaveFigures = new List<IFigure>();
            totalReads = 1; // Read the signal 'S_CircuitGridLayer'.
            int os = startIdx + totalReads;
            if (_blob[os] == SignalCore.S_String)
            {
                int subRead = 0;
                var name = GetString(os, out subRead);
                layer.Name = name;
                totalReads += subRead + 1;
                os = startIdx + totalReads;
            }
            var canVisible = BinToBool(os);
            layer.CanVisible = canVisible;
            totalReads++;
            os = startIdx + totalReads;
            var gridStepX = BinToDouble(os);
            layer.GridStepX = gridStepX;
            totalReads += 8;
            os = startIdx + totalReads;
            var gridStepY = BinToDouble(os);
            layer.GridStepY = gridStepY;
            totalReads += 8;
            os = startIdx + totalReads;
            var gridColor = BinToInt(os);
            layer.PenColor = Color.FromArgb(gridColor);
            totalReads += 4;
            os = startIdx + totalReads;
            return layer;
        }
        /// <summary>
        /// Reads a 4-byte entry count. Each entry is an optional name string and an S_FloatArray
        /// block: a 4-byte length followed by that many 4-byte floats.
        /// </summary>
        public Dictionary<string, float[]> ToDashPatterns(int startIdx, out int totalReads)
        {
            totalReads = 1; // Read the signal 'S_DashPatterns'.
            int os = startIdx + totalReads;

            Dictionary<string, float[]> dashPatterns = new Dictionary<string, float[]>();

            var count = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            for (int i = 0; i < count; i++)
            {
                // When no name string is present, the entry is stored under the empty key.
                string patternName = "";
                if (_blob[os] == SignalCore.S_String)
                {
                    int read = 0;
                    patternName = GetString(os, out read);
                    totalReads += read + 1;
                    os = startIdx + totalReads;
                }
                // An entry without the S_FloatArray marker adds nothing to the result.
                if (_blob[os] == SignalCore.S_FloatArray)
                {
                    totalReads++;
                    os = startIdx + totalReads; // Add one byte of 'S_FloatArray'.
                    int lengths = BinToInt(os);
                    totalReads += 4;  //read the data length value which is four byte.
                    os = startIdx + totalReads;
                    // The length is checked against the remaining bytes before the array is
                    // allocated.
                    CheckCount(os, lengths, 4);
                    float[] flts = new float[lengths];
                    for (int j = 0; j < lengths; j++)
                    {
                        var flt = BinToFloat(os);
                        flts[j] = flt;
                        totalReads += 4;
                        os = startIdx + totalReads;
                    }
                    // Dictionary.Add throws if two entries have the same name.
                    dashPatterns.Add(patternName, flts);
                }
            }
            return dashPatterns;
        }
        /// <summary>
        /// Reads a 4-byte count followed by that many strings. Each string becomes a key with an
        /// empty value, so the dictionary acts as a set of ids.
        /// </summary>
        public Dictionary<string, string> ToUnvisibleFigureIds(int startIdx, out int totalReads)
        {
            //S_UnvisibleFigureIds -> S_String 圖元UniqueIds
            totalReads = 1; // Read the signal 'S_UnvisibleFigureIds'.
            int os = startIdx + totalReads;

            Dictionary<string, string> unvisibleFigureIds = new Dictionary<string, string>();
            var count = BinToInt(os);
            totalReads += 4;
            os = startIdx + totalReads;
            for (int i = 0; i < count; i++)
            {
                if (_blob[os] == SignalCore.S_String)
                {
                    int read = 0;
                    var id = GetString(os, out read);
                    // Dictionary.Add throws if the same id appears twice.
                    unvisibleFigureIds.Add(id, "");
                    totalReads += read + 1;
                    os = startIdx + totalReads;
                }
            }
            return unvisibleFigureIds;
        }
        /// <summary>
        /// Reads the header that every figure record shares, and returns its length, signal byte
        /// included. The fields are an optional unique name, an optional dash-pattern name (marker
        /// byte 41), an optional tag, then a 4-byte stroke colour, a float thickness, a 4-byte dash
        /// style, a double rotation and a 4-byte category. The fixed part is 24 bytes, so a header
        /// with no strings is 25 bytes.
        /// </summary>
        void SetBasic(IFigure fg, int startIdx, out int totalReads)
        {
            totalReads = 1;

            int read = 0;
            int os = startIdx + totalReads;
            // The signal byte itself is skipped, and the first optional field starts one byte in.
            if (_blob[os] == SignalCore.S_String)
            {
                fg.UniqueName = GetString(os, out read);
                totalReads += read + 1;
                os = startIdx + totalReads;
            }
            // GetString skips whatever marker byte comes first, so a value stored under 41 has the
            // same length-prefixed layout as S_String.
            if (_blob[os] == 41)
            {
                fg.DashPatternName = GetString(os, out read);
                totalReads += read + 1;
                os = startIdx + totalReads;
            }

            // The name and the tag use the same marker, so position alone decides which is which.
            // A lone string before the fixed fields is taken as the unique name.
            if (_blob[os] == SignalCore.S_String)
            {
                fg.Tag = GetString(os, out read);
                totalReads += read + 1;
                os = startIdx + totalReads;
            }

            // From here on, every field is required and read at a fixed width.
            var scolor = BinToInt(os);
            fg.StrokeColor = Color.FromArgb(scolor);
            totalReads += 4;
            os = startIdx + totalReads;
            var sthick = BinToFloat(os);
            fg.StrokeThickness = sthick;
            totalReads += 4;
            os = startIdx + totalReads;
            var dash = BinToInt(os);
            // The int is cast directly to System.Drawing.Drawing2D.DashStyle.
            fg.StrokeDashStyle = (DashStyle)dash;
            totalReads += 4;
            os = startIdx + totalReads;
            var angle = BinToDouble(os);
            fg.RotationAngle = angle;
            totalReads += 8;
            os = startIdx + totalReads;
            var cat = BinToInt(os);
            fg.Category = cat;
            totalReads += 4;
            os = startIdx + totalReads;
        }

        /// <summary>
        /// Reads a string laid out as a marker byte, a 4-byte length, then that many UTF-8 bytes.
        /// The marker is not checked here. The callers test it before calling.
        /// </summary>
        private string GetString(int i, out int reads)
        {
            reads = 0;
            var os = i;
            os++;
            int strLen = BinToInt(os);
            os += 4;
            string str = BinToString(strLen, os);
            // The count returned leaves out the marker byte, and every caller adds one for it. For
            // example, a 3-byte string reports 7, and the caller advances 8.
            reads = strLen + 4;
            return str;
        }

        /// <summary>
        /// BitConverter decodes in the machine's byte order, which is little-endian on the usual
        /// .NET platforms.
        /// </summary>
        private int BinToInt(int os)
        {
            _i[0] = _blob[os];
            _i[1] = _blob[os + 1];
            _i[2] = _blob[os + 2];
            _i[3] = _blob[os + 3];
            var val = BitConverter.ToInt32(_i, 0);
            return val;
        }
        /// <summary>
        /// BitConverter.ToBoolean returns true for any nonzero byte.
        /// </summary>
        private bool BinToBool(int os)
        {
            _b[0] = _blob[os];
            var val = BitConverter.ToBoolean(_b, 0);
            return val;
        }
        /// <summary>
        /// Decodes a 4-byte IEEE single-precision value in host byte order.
        /// </summary>
        private float BinToFloat(int os)
        {
            _f[0] = _blob[os];
            _f[1] = _blob[os + 1];
            _f[2] = _blob[os + 2];
            _f[3] = _blob[os + 3];
            var val = BitConverter.ToSingle(_f, 0);
            return val;
        }
        /// <summary>
        /// Decodes an 8-byte IEEE double-precision value in host byte order.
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
            var val = BitConverter.ToDouble(_d, 0);
            return val;
        }
        /// <summary>
        /// The length is checked before the array is allocated, and a length of 0 yields an empty
        /// string.
        /// </summary>
        private string BinToString(int len, int os)
        {
            CheckCount(os, len, 1);
            byte[] strs = new byte[len];
            for (int i = 0; i < len; i++)
            {
                strs[i] = _blob[os + i];
            }
            return Encoding.UTF8.GetString(strs);
        }
        /// <summary>
        /// Checks that count items of itemSize bytes fit between offset os and the end of the blob.
        /// Throws ArgumentException when they do not fit or when the count is negative.
        /// </summary>
        private void CheckCount(int os, int count, int itemSize)
        {
            // The product is taken in long, so a large count cannot overflow int and slip past the
            // check. For example, with a 100-byte blob and os at 90, one 16-byte point fails
            // because 16 > 10.
            if (count < 0 || (long)count * itemSize > (long)_blob.Length - os)
                throw new ArgumentException("Data length is out of range : " + count);
        }
        /// <summary>
        /// This is the importer signature. It takes the offset of a record's signal byte and
        /// returns the decoded figure. It also reports, through the out parameter, how many bytes
        /// the record took, signal byte included.
        /// </summary>
        public delegate IFigure DelImp(int startIdx, out int totalReads);
    }
}
