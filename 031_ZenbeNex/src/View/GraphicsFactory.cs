/*
 * Keeps process-wide caches of GDI+ fonts, brushes, pens, cursors and point arrays, keyed by
 * strings or counts, so drawing code reuses one object per key instead of creating one on every
 * paint. It also holds single shared scratch objects: fixed pens, paths and matrices that are
 * reset on each property read, and a lazily built shadow blend, arrow cap and screen Graphics.
 * Initialize and ClearResources form a reference count. The static constructor runs Initialize
 * once, and a later Initialize creates the caches only when the count is zero. ClearResources
 * lowers the count and disposes everything when it reaches zero. Every caller asking for the same
 * key gets the same object, so a change made to it is seen by all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lemonade;

namespace ZenbeNex.View
{
    public static class GraphicsFactory
    {
        /// <summary>
        /// Win32 import that loads a cursor from a file path and returns its handle, or zero on
        /// failure; only ActuallyLoadCursor calls it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
        static extern IntPtr LoadCursorFromFile(string fileName);

        /// <summary>
        /// Em size, in pixels, of the fonts cached by GetFont.
        /// </summary>
        const int PIXEL_ONE_UNIT = 1;
        /// <summary>
        /// Em size, in pixels, of the fonts cached by GetThousandPixelUnitFont.
        /// </summary>
        const int THOUSAND_PIXEL_UNIT = 1000;
        /// <summary>
        /// Unique per load of the type and only written to debug output, so log lines from
        /// different loads can be told apart.
        /// </summary>
        static readonly string m_resourceId;
        static Dictionary<string, Font> m_fonts;
        static Dictionary<string, Font> m_thousandUnitFonts;
        static Dictionary<string, SolidBrush> m_solidBrushes;
        static Dictionary<string, HatchBrush> m_hatchBrushes;
        static Dictionary<string, Pen> m_pens;
        /// <summary>
        /// Keyed by array length, which is the requested point count plus one.
        /// </summary>
        static Dictionary<int, PointF[]> m_pointsPool;
        static Dictionary<string, Cursor> m_cursors;

        static Pen m_collisionPen;
        static Pen m_drawPen;
        static Pen m_debugPen;

        static GraphicsPath m_path;
        static GraphicsPath m_fillPath;
        static ColorBlend m_shadowBlendColor;
        static CustomLineCap m_customArrowCap;

        static Matrix m_shadowMatrix;
        static Matrix m_fillPathMatrix;
        static Matrix m_hitTestMatrix;

        static Graphics m_graphics;
        /// <summary>
        /// Number of Initialize calls not yet matched by a ClearResources call.
        /// </summary>
        static int m_refCount;

        /// <summary>
        /// The id is set before Initialize because Initialize logs it; after this constructor the
        /// count is already 1.
        /// </summary>
        static GraphicsFactory()
        {
            m_resourceId = "GraphicsPool_" + Guid.NewGuid();
            Initialize();
        }

        public static Font GetFont(string fontName)
        {
            return GetFont(fontName, FontStyle.Regular);
        }

        public static Font GetThousandPixelUnitFont(Font font)
        {
            // Size is not part of the key, so fonts that differ only in size share one entry:
            // Arial 12 Bold and Arial 9 Bold both map to "ArialBold" and get the same 1000-pixel
            // font.
            string key = font.Name + font.Style;
            lock (m_thousandUnitFonts)
            {
                if (m_thousandUnitFonts.ContainsKey(key))
                    return m_thousandUnitFonts[key];

                // Built from the family rather than the name, in pixel units, so the result does
                // not depend on the source font's unit.
                Font thousandPxUnitFont = new Font(font.FontFamily, THOUSAND_PIXEL_UNIT, font.Style, GraphicsUnit.Pixel);
                m_thousandUnitFonts.Add(key, thousandPxUnitFont);
                return thousandPxUnitFont;
            }
        }

        public static Font GetFont(string fontName, FontStyle style)
        {
      
            // For example "Arial" with Regular gives the key "ArialRegular".
            string key = fontName + style.ToString();
            lock (m_fonts)
            {
                if (m_fonts.ContainsKey(key))
                {
                    return m_fonts[key];
                }

                // Em size is one pixel in pixel units, whatever size the caller will draw at.
                Font font = new Font(fontName, PIXEL_ONE_UNIT, style, GraphicsUnit.Pixel);
                m_fonts.Add(key, font);

                return font;
            }
        }

        public static void AddPen(Pen pen, string key)
        {
            // When the key already exists the given pen is not stored, so ClearResources will not
            // dispose it and the caller keeps it.
            if (!m_pens.ContainsKey(key))
            {
                m_pens.Add(key, pen);
            }
        }

        public static Pen GetPen(string keyName)
        {
            if (m_pens.ContainsKey(keyName))
            {
                return m_pens[keyName];
            }
            else
            {
                // An unknown key gets a white, 1-pixel pen that is cached, so the next call with
                // that key returns this same object.
                Pen pen = new Pen(Color.White, 1.0f);
                m_pens.Add(keyName, pen);
                return pen;
            }
        }

        public static SolidBrush GetSolidBrush(string keyName)
        {
            if (m_solidBrushes.ContainsKey(keyName))
            {
                return m_solidBrushes[keyName];
            }
            else
            {
                // An unknown key gets a white brush that is cached under that key; only the Add
                // runs inside the lock.
                SolidBrush newBrush = new SolidBrush(Color.White);
                lock (m_solidBrushes)
                {
                    m_solidBrushes.Add(keyName, newBrush);
                }
                return newBrush;
            }
        }

        public static Brush GetHatchBrush(HatchStyle hatchStyle, Color foreColor, Color backColor)
        {
            // Built from the three ToString results, so each distinct style and color pair gets
            // its own cached brush.
            string keyName = hatchStyle.ToString() + foreColor.ToString() + backColor.ToString();

            if (m_hatchBrushes.ContainsKey(keyName))
            {
                return m_hatchBrushes[keyName];
            }
            else
            {
                HatchBrush newBrush = new HatchBrush(hatchStyle, foreColor, backColor);
                lock (m_hatchBrushes)
                {
                    m_hatchBrushes.Add(keyName, newBrush);
                }
                return newBrush;
            }
        }

        public static bool ExistCursor(string keyName)
        {
            return m_cursors.ContainsKey(keyName);
        }

        public static bool AddCursor(string keyName, MemoryStream cursorMemStream)
        {
            // The key test comes before the null test, so an existing key returns false even when
            // a stream is given.
            if (m_cursors.ContainsKey(keyName))
                return false;

            if (cursorMemStream == null)
                return false;

            Cursor cursor = new Cursor(cursorMemStream);
            lock (m_cursors)
            {
                m_cursors.Add(keyName, cursor);
            }
            return true;
        }

        public static bool AddCursor(string keyName, IntPtr cursorHandle)
        {
            if (m_cursors.ContainsKey(keyName))
                return false;

            // A zero handle is refused, so no cursor wraps an invalid handle.
            if (cursorHandle.Equals(IntPtr.Zero))
                return false;

            Cursor cursor = new Cursor(cursorHandle);
            m_cursors.Add(keyName, cursor);
            return true;
        }

        public static Cursor GetCursor(string keyName)
        {
            if (m_cursors.ContainsKey(keyName))
            {
                return m_cursors[keyName];
            }

            // A missing key falls back to the default cursor, and nothing is cached for it.
            return Cursors.Default;
        }

        /// <summary>
        /// The path itself is the cache key. If the load fails, Cursors.Default is returned and
        /// nothing is cached.
        /// </summary>
        public static Cursor ActuallyLoadCursor(string path)
        {
            // The cache is checked before the file is read, so each path is loaded from disk at
            // most once.
            if (m_cursors.ContainsKey(path))
                return m_cursors[path];

            IntPtr handle = LoadCursorFromFile(path);
            if (handle == IntPtr.Zero)
                return Cursors.Default;

            Cursor cursor = new Cursor(handle);
            m_cursors.Add(path, cursor);
            return cursor;
        }

        public static PointF[] GetPhysicalClosedPoints(int numOfPoint)
        {
            int requirePointCount = numOfPoint + 1; // 닫힌 도형으로 만들기 위해서 폐곡선을 마지막 점의 값으로 설정

            // Every caller asking for the same count gets the same array, holding whatever the
            // last caller wrote into it. For example numOfPoint 4 gives a 5-element array stored
            // under key 5.
            if (m_pointsPool.ContainsKey(requirePointCount))
                return m_pointsPool[requirePointCount];

            PointF[] pArray = new PointF[requirePointCount];
            
            for (int i = 0; i < requirePointCount; i++)
            {
                pArray[i].X = 0;
                pArray[i].Y = 0;
            }

            m_pointsPool.Add(requirePointCount, pArray);
            return pArray;
        }

        public static GraphicsPath CollisionPath
        {
            // Each read clears the shared path, so read it once into a local and build on that; a
            // second read erases the figures added after the first.
            get { m_path.Reset(); return m_path; }
        }

        public static GraphicsPath FillPath
        {
            // Same reset-on-read rule as CollisionPath, applied to a separate path so the two can
            // be built at the same time.
            get { m_fillPath.Reset(); return m_fillPath; }
        }

        public static Pen CollisionPen
        {
            get { return m_collisionPen; }
        }

        public static Pen DrawPen
        {
            get { return m_drawPen; }
        }

        public static Pen DebugPen
        {
            get { return m_debugPen; }
        }

        public static ColorBlend ShadowBlend
        {
            get
            {
                // Built on first read. Positions pair with colors: transparent at 0, then
                // 180-alpha dim gray from 0.1 through 1, so only the first tenth fades in.
                if (CheckUtil.NotExistObject(m_shadowBlendColor))
                {
                    ColorBlend colorBlend = new ColorBlend(3);
                    colorBlend.Colors = new Color[] { Color.Transparent, Color.FromArgb(180, Color.DimGray), Color.FromArgb(180, Color.DimGray) };
                    colorBlend.Positions = new float[] { 0, 0.1f, 1 };
                    m_shadowBlendColor = colorBlend;
                }
                return m_shadowBlendColor;
            }
        }

        public static Matrix ShadowMatrix
        {
            get
            {
                // Reset to identity on each read, so transforms applied through an earlier read
                // are discarded; the same holds for the next two matrices.
                m_shadowMatrix.Reset();
                return m_shadowMatrix;
            }

        }

        public static Matrix FillPathMatrix
        {
            get
            {
                m_fillPathMatrix.Reset();
                return m_fillPathMatrix;
            }
        }

        public static Matrix HitTestMatrix
        {
            get
            {
                m_hitTestMatrix.Reset();
                return m_hitTestMatrix;
            }
        }

        public static CustomLineCap CustomArrowCap
        {
            get
            {
                // Built on the first read as an unfilled arrow cap of width and height 5.
                return m_customArrowCap ?? (m_customArrowCap = new AdjustableArrowCap(5, 5, false));
            }
        }

        /// <summary>
        /// A screen Graphics (the whole screen, as the desktop window has it), created lazily and disposed when the last
        /// reference is cleared.
        /// </summary>
        public static Graphics GraphicsInstance
        {
            get
            {
                return m_graphics ?? (m_graphics = Graphics.FromHwnd(IntPtr.Zero));
            }

        }

        public static Color GetRandomColor(int alpha)
        {
            // Seeded with the current millisecond (0 to 999), so two calls within the same
            // millisecond return the same color.
            Random rand = new Random(DateTime.Now.Millisecond);
            // Next(256) gives 0 to 255 for each channel.
            int red = rand.Next(256);
            int green = rand.Next(256);
            int blue = rand.Next(256);
            return Color.FromArgb(alpha, red, green, blue);
        }

        public static Color GetRandomKnownColor
        {
            get
            {
                Random rand = new Random(DateTime.Now.Millisecond);
                // The upper bound is exclusive, so KnownColor values 1 through 173 can be picked.
                return Color.FromKnownColor((KnownColor)rand.Next(1, 174)); // Color의 knownColor 값의 총개수는 174개
            }
        }

        public static void Initialize()
        {
            System.Diagnostics.Debug.WriteLine("");
            System.Diagnostics.Debug.WriteLine("Initalize Graphics Resources...");
            System.Diagnostics.Debug.WriteLine("ID : " + m_resourceId);
            // The caches are created only when no reference is held; otherwise the existing
            // objects are kept and only the count rises.
            if (CanResourceCreate())
            {
                System.Diagnostics.Debug.WriteLine("Start of initialization...");
                m_fonts = new Dictionary<string, Font>();
                m_thousandUnitFonts = new Dictionary<string, Font>();
                m_solidBrushes = new Dictionary<string, SolidBrush>();
                m_hatchBrushes = new Dictionary<string, HatchBrush>();
                m_pens = new Dictionary<string, Pen>();
                m_pointsPool = new Dictionary<int, PointF[]>();
                m_cursors = new Dictionary<string, Cursor>();

                m_collisionPen = new Pen(Brushes.Black, 8);
                m_drawPen = new Pen(Brushes.WhiteSmoke);
                m_debugPen = new Pen(Brushes.Red);

                m_path = new GraphicsPath();
                m_fillPath = new GraphicsPath();
                // Set to null so ShadowBlend and CustomArrowCap rebuild them on their next read.
                m_shadowBlendColor = null;
                m_customArrowCap = null;

                m_shadowMatrix = new Matrix();
                m_fillPathMatrix = new Matrix();
                m_hitTestMatrix = new Matrix();

                m_graphics = null;
                System.Diagnostics.Debug.WriteLine("End of initialization...");
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("");
                System.Diagnostics.Debug.WriteLine("Don't need to allocate graphics resource!");
            }

            // Raised in both branches, so each Initialize call must be matched by one
            // ClearResources call.
            IncreaseRefCount();
            System.Diagnostics.Debug.WriteLine("Reference count is : " + m_refCount);
            System.Diagnostics.Debug.WriteLine("");
        }

        public static void ClearResources()
        {
            // Does nothing at zero, so extra calls cannot drive the count negative.
            if (IsZeroReferenceCount())
                return;

            DecreaseRefCount();
            System.Diagnostics.Debug.WriteLine("");
            System.Diagnostics.Debug.WriteLine("Clear resources...");
            System.Diagnostics.Debug.WriteLine("Reference count is : " + m_refCount);
            System.Diagnostics.Debug.WriteLine("ID : " + m_resourceId);

            // Disposes only when the last reference is released. After this the pens, paths and
            // matrices are null, so Initialize must run again before CollisionPath, FillPath or
            // the matrix properties are read.
            if (IsZeroReferenceCount())
            {
                System.Diagnostics.Debug.WriteLine("");
                System.Diagnostics.Debug.WriteLine("Starting clear to resources...");

                ClearResources(m_fonts.Values);
                ClearResources(m_thousandUnitFonts.Values);
                ClearResources(m_solidBrushes.Values);
                ClearResources(m_hatchBrushes.Values);
                ClearResources(m_pens.Values);
                ClearResources(m_cursors.Values);
                ClearResource(ref m_collisionPen);
                ClearResource(ref m_drawPen);
                ClearResource(ref m_debugPen);
                ClearResource(ref m_path);
                ClearResource(ref m_fillPath);
                ClearResource(ref m_shadowMatrix);
                ClearResource(ref m_fillPathMatrix);
                ClearResource(ref m_hitTestMatrix);
                // The field is set to null, so the next GraphicsInstance read creates a new screen
                // Graphics.
                ClearResource(ref m_graphics);

                System.Diagnostics.Debug.WriteLine("End of clear to resources...");
                System.Diagnostics.Debug.WriteLine("");
            }
        }

        private static void IncreaseRefCount()
        {
            ++m_refCount;
        }

        private static void DecreaseRefCount()
        {
            --m_refCount;
        }

        /// <summary>
        /// Same test as IsZeroReferenceCount; it is used by Initialize to decide whether to create
        /// the caches.
        /// </summary>
        private static bool CanResourceCreate()
        {
            return (m_refCount == 0);
        }

        private static bool IsZeroReferenceCount()
        {
            return (m_refCount == 0);
        }

        /// <summary>
        /// Square brush that blends from c1 at the top to c2 at the bottom.
        /// </summary>
        static LinearGradientBrush CreateLinearGradBrush(int brushSize, Color c1, Color c2)
        {
            return new LinearGradientBrush(new Rectangle(0, 0, brushSize, brushSize), c1, c2, LinearGradientMode.Vertical);
        }

        static void ClearResources<TV>(IEnumerable<TV> values)
            where TV : IDisposable
        {
            // A null collection is skipped rather than enumerated.
            if (values == null)
                return;

            foreach (TV obj in values)
            {
                obj.Dispose();
            }
        }

        /// <summary>
        /// Takes the field by ref so the field itself is set to null after disposal and is not
        /// disposed twice.
        /// </summary>
        static void ClearResource<TV>(ref TV value)
            where TV : class, IDisposable
        {
            if (value != null)
            {
                value.Dispose();
                value = null;
            }
        }
    }
}
