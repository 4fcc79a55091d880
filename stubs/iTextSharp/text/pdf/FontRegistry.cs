// Stand-in for iTextSharp 4.x (not the real library): the font file registry and the PDFsharp font resolver behind FontFactory and BaseFont, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Fonts;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// Knows which font file (or which face of a .ttc collection) each name stands for, and
    /// hands the font data to PDFsharp. A face is identified by a key "path" or "path,index".
    /// </summary>
    internal static class FontRegistry
    {
        private const string FaceKeyPrefix = "itx:";

        private static readonly object s_lock = new object();
        private static readonly Dictionary<string, string> s_namedFaces = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, byte[]> s_faceData = new Dictionary<string, byte[]>(StringComparer.Ordinal);
        private static string s_fallbackSans;
        private static string s_fallbackSerif;

        static FontRegistry()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new Resolver();
        }

        public static void Register(string path)
        {
            // A missing path or a file that cannot be read as a font is silently skipped here,
            // whereas iTextSharp's FontFactory.Register throws for such a file.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            try
            {
                byte[] data = File.ReadAllBytes(path);
                List<int> offsets = FaceOffsets(data);
                lock (s_lock)
                {
                    for (int i = 0; i < offsets.Count; i++)
                    {
                        string key = offsets.Count > 1 || IsCollection(data) ? path + "," + i : path;
                        foreach (string name in FaceNames(data, offsets[i]))
                        {
                            // A name that is already registered keeps its first file here;
                            // iTextSharp instead maps the name to the file registered last.
                            if (!s_namedFaces.ContainsKey(name))
                                s_namedFaces.Add(name, key);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        public static bool Contains(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            lock (s_lock)
                return s_namedFaces.ContainsKey(name);
        }

        /// <summary>
        /// The PDFsharp family name for a registered name, a file path or "path.ttc,index";
        /// an unknown font gets a font of the system (serif when asked for).
        /// </summary>
        public static string Resolve(string fontName, bool serif)
        {
            string key = null;
            if (!string.IsNullOrEmpty(fontName))
            {
                lock (s_lock)
                    s_namedFaces.TryGetValue(fontName, out key);
                if (key == null && IsFontFileKey(fontName))
                    key = fontName;
            }
            // An unknown name falls back to a system font file here (serif only when asked for),
            // where iTextSharp's BaseFont.CreateFont throws a DocumentException for a font it does
            // not recognise.
            if (key == null)
                key = serif ? FallbackSerif() : FallbackSans();
            if (key == null)
                throw new IOException("No font file was found on this system for \"" + fontName + "\".");
            return FaceKeyPrefix + key;
        }

        private static bool IsFontFileKey(string name)
        {
            string path = name;
            int comma = name.LastIndexOf(',');
            int index;
            if (comma > 0 && int.TryParse(name.Substring(comma + 1), out index))
                path = name.Substring(0, comma);
            return File.Exists(path);
        }

        private static string FallbackSans()
        {
            if (s_fallbackSans == null)
                s_fallbackSans = FindSystemFont("DejaVuSans.ttf", "LiberationSans-Regular.ttf", "arial.ttf", "FreeSans.ttf");
            return s_fallbackSans;
        }

        private static string FallbackSerif()
        {
            if (s_fallbackSerif == null)
                s_fallbackSerif = FindSystemFont("LiberationSerif-Regular.ttf", "DejaVuSerif.ttf", "times.ttf", "FreeSerif.ttf") ?? FallbackSans();
            return s_fallbackSerif;
        }

        /// <summary>The first of the wanted files found in the font folders, else any TrueType file there.</summary>
        private static string FindSystemFont(params string[] wanted)
        {
            List<string> files = new List<string>();
            foreach (string folder in FontFolders())
            {
                try
                {
                    files.AddRange(Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            foreach (string name in wanted)
            {
                string match = files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                    return match;
            }
            return files.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        }

        private static IEnumerable<string> FontFolders()
        {
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string[] folders =
            {
                windows,
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                string.IsNullOrEmpty(home) ? null : Path.Combine(home, ".fonts"),
                string.IsNullOrEmpty(home) ? null : Path.Combine(home, ".local/share/fonts"),
                "/Library/Fonts",
                "/System/Library/Fonts"
            };
            return folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f));
        }

        /// <summary>The font file of a face key; a face of a collection is cut out as a font file of its own.</summary>
        private static byte[] FaceData(string key)
        {
            lock (s_lock)
            {
                byte[] data;
                if (s_faceData.TryGetValue(key, out data))
                    return data;

                string path = key;
                int index = 0;
                int comma = key.LastIndexOf(',');
                if (comma > 0 && int.TryParse(key.Substring(comma + 1), out index))
                    path = key.Substring(0, comma);
                else
                    index = 0;

                byte[] file = File.ReadAllBytes(path);
                if (IsCollection(file))
                {
                    List<int> offsets = FaceOffsets(file);
                    if (index < 0 || index >= offsets.Count)
                        throw new IOException("The font collection " + path + " has no face " + index + ".");
                    data = ExtractFace(file, offsets[index]);
                }
                else
                {
                    data = file;
                }
                s_faceData.Add(key, data);
                return data;
            }
        }

        private static bool IsCollection(byte[] data)
        {
            return data.Length >= 12 && data[0] == 't' && data[1] == 't' && data[2] == 'c' && data[3] == 'f';
        }

        private static List<int> FaceOffsets(byte[] data)
        {
            List<int> offsets = new List<int>();
            if (IsCollection(data))
            {
                int count = (int)ReadUInt32(data, 8);
                for (int i = 0; i < count; i++)
                    offsets.Add((int)ReadUInt32(data, 12 + 4 * i));
            }
            else
            {
                offsets.Add(0);
            }
            return offsets;
        }

        /// <summary>Family (name id 1) and full names (name id 4) of the face, in every language stored.</summary>
        private static List<string> FaceNames(byte[] data, int faceOffset)
        {
            List<string> names = new List<string>();
            int tableCount = ReadUInt16(data, faceOffset + 4);
            for (int t = 0; t < tableCount; t++)
            {
                int record = faceOffset + 12 + 16 * t;
                if (Encoding.ASCII.GetString(data, record, 4) != "name")
                    continue;

                int table = (int)ReadUInt32(data, record + 8);
                int count = ReadUInt16(data, table + 2);
                int strings = table + ReadUInt16(data, table + 4);
                for (int i = 0; i < count; i++)
                {
                    int entry = table + 6 + 12 * i;
                    int platform = ReadUInt16(data, entry);
                    int nameId = ReadUInt16(data, entry + 6);
                    int length = ReadUInt16(data, entry + 8);
                    int offset = ReadUInt16(data, entry + 10);
                    if (nameId != 1 && nameId != 4)
                        continue;

                    string name;
                    if (platform == 0 || platform == 3)
                        name = Encoding.BigEndianUnicode.GetString(data, strings + offset, length);
                    else if (platform == 1)
                        name = Encoding.ASCII.GetString(data, strings + offset, length);
                    else
                        continue;
                    name = name.Trim('\0', ' ');
                    if (name.Length > 0 && !names.Contains(name, StringComparer.OrdinalIgnoreCase))
                        names.Add(name);
                }
            }
            return names;
        }

        /// <summary>Copies the tables of one face of a collection into a stand-alone font file.</summary>
        private static byte[] ExtractFace(byte[] file, int faceOffset)
        {
            int tableCount = ReadUInt16(file, faceOffset + 4);
            int headerLength = 12 + 16 * tableCount;
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(file, faceOffset, 12);
                byte[] directory = new byte[16 * tableCount];
                output.Write(directory, 0, directory.Length);

                int position = headerLength;
                for (int t = 0; t < tableCount; t++)
                {
                    int record = faceOffset + 12 + 16 * t;
                    int offset = (int)ReadUInt32(file, record + 8);
                    int length = (int)ReadUInt32(file, record + 12);

                    Array.Copy(file, record, directory, 16 * t, 8);
                    WriteUInt32(directory, 16 * t + 8, (uint)position);
                    WriteUInt32(directory, 16 * t + 12, (uint)length);

                    output.Write(file, offset, length);
                    position += length;
                    while (position % 4 != 0)
                    {
                        output.WriteByte(0);
                        position++;
                    }
                }

                byte[] result = output.ToArray();
                Array.Copy(directory, 0, result, 12, directory.Length);
                return result;
            }
        }

        private static int ReadUInt16(byte[] data, int offset)
        {
            return (data[offset] << 8) | data[offset + 1];
        }

        private static uint ReadUInt32(byte[] data, int offset)
        {
            return ((uint)data[offset] << 24) | ((uint)data[offset + 1] << 16) | ((uint)data[offset + 2] << 8) | data[offset + 3];
        }

        private static void WriteUInt32(byte[] data, int offset, uint value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        /// <summary>Gives PDFsharp the font data of the faces named by Resolve.</summary>
        private sealed class Resolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                string face = familyName.StartsWith(FaceKeyPrefix, StringComparison.Ordinal)
                    ? familyName
                    : Resolve(familyName, false);
                return new FontResolverInfo(face, isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return FaceData(faceName.Substring(FaceKeyPrefix.Length));
            }
        }
    }
}
