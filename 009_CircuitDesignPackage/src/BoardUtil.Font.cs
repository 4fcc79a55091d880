/*
 * Maps font family names and font files to system font files, and to " Unicode" variants of them,
 * using caches that live for the whole process. GetFilesForFont builds the main family-to-files
 * table by loading every file in the system Fonts folder. GetReFontFileName, GetReFontFamilyName,
 * GetSystemFontFileName(string) and GetFontCollectionIndex all read that table or values recorded
 * with it. GetSystemFontFileName(Font) reads font file names from the Windows registry Fonts key
 * and caches each hit, and GetReFontFamilyName also reads that cache. The registry key is opened
 * once and disposed when the process exits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Text;
using Microsoft.Win32;


namespace CircuitDesignPackage
{
    /// <summary>
    /// Static font lookups cached for the whole process. Until GetFilesForFont has run,
    /// GetReFontFileName and GetReFontFamilyName return their input unchanged. GetReFontFamilyName
    /// also needs GetSystemFontFileName(Font) to have run first, or its cache is null.
    /// </summary>
    public static class FontUtils
    {
        /// <summary>
        /// Registers CleanUp for process exit, so the registry key cached by GetFontsResistryKey is
        /// disposed at that point.
        /// </summary>
        static FontUtils()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            domain.ProcessExit += CleanUp;
        }
        
        #region Privates

        /// <summary>
        /// Maps a family name to the full paths of every file in the system Fonts folder that holds
        /// that family, in folder enumeration order. It is null until the first GetFilesForFont
        /// call, and the null checks elsewhere test for that.
        /// </summary>
        private static Dictionary<string, List<string>> _fontNameToFiles;
        /// <summary>
        /// Maps a family name to its position within the first file it was found in. Only the first
        /// file seen for a name is recorded.
        /// </summary>
        private static Dictionary<string, int> _fontCollectionIndices = new Dictionary<string, int>();
        /// <summary>
        /// Maps a registry value name such as "Arial Bold (TrueType)" to the file name stored under
        /// it. Only GetSystemFontFileName(Font) fills it, and only on registry hits.
        /// </summary>
        private static Dictionary<string, string> _fontNameToFileName;
        /// <summary>
        /// Caches successful family-name mappings to " Unicode" variants. It is created and seeded
        /// on first use after the family table exists, and misses are never stored.
        /// </summary>
        private static Dictionary<string, string> _reFontFamilyNames;
        /// <summary>
        /// Caches successful file-name mappings to " Unicode" files, created and seeded the same
        /// way as the family cache.
        /// </summary>
        private static Dictionary<string, string> _reFontFileNames;
        
        /// <summary>
        /// Opened once by GetFontsResistryKey and disposed by CleanUp.
        /// </summary>
        private static RegistryKey _fonts;
        /// <summary>
        /// Scratch builder reused by GetSystemFontFileName(Font) to form registry value names.
        /// </summary>
        private static StringBuilder _sb = new StringBuilder();

        #endregion

        #region Publics

        /// <summary>
        /// Returns -1 for any family not seen by GetFilesForFont, which includes every family
        /// before that method has run.
        /// </summary>
        public static int GetFontCollectionIndex(string fontFamilyName)
        {
            if (_fontCollectionIndices.ContainsKey(fontFamilyName))
                return _fontCollectionIndices[fontFamilyName];
            else
                return -1;
        }
        
        /// <summary>
        /// Maps a font file name to the file of a " Unicode" family when one is installed. In the
        /// seeded case, "arial.ttf" gives "Arial Unicode MS.ttf" if that family was found.
        /// Otherwise the extension is dropped and " Unicode" appended, so "Tahoma.ttf" looks up the
        /// family "Tahoma Unicode". The lookup is case-sensitive, so "tahoma.ttf" looks up "tahoma
        /// Unicode". A hit returns and caches a file name; a miss returns the input.
        /// </summary>
        public static string GetReFontFileName(string fontFileName)
        {
            if (_fontNameToFiles == null) return fontFileName;
            if (_reFontFileNames == null)
            {
                _reFontFileNames = new Dictionary<string, string>();
                if (_fontNameToFiles.ContainsKey("Arial Unicode MS"))
                    _reFontFileNames.Add("arial.ttf", "Arial Unicode MS.ttf");
            }

            if (_reFontFileNames.ContainsKey(fontFileName))
            {
                return _reFontFileNames[fontFileName];
            }
            else
            {
                string coreFontName = Path.GetFileNameWithoutExtension(fontFileName);
                string newFontName = coreFontName + " Unicode";

                if (_fontNameToFiles.ContainsKey(newFontName))
                {
                    List<string> fileNames = _fontNameToFiles[newFontName];
                    if (fileNames.Count > 0)
                    {
                        if (!_reFontFileNames.ContainsKey(fontFileName))
                        {
                            // Only the first file listed for the family is used, with its
                            // directory removed.
                            string alterFileName = Path.GetFileName(fileNames[0]);
                            _reFontFileNames.Add(fontFileName, alterFileName);
                            return alterFileName;
                        }
                    }
                }
                return fontFileName;
            }
        }

        /// <summary>
        /// Applies the same scheme to family names, with "Arial" seeded to "Arial Unicode MS". Any
        /// other hit needs the registry cache to already hold the plain " (TrueType)" name of the "
        /// Unicode" family. GetSystemFontFileName(Font) adds that entry only after a lookup of that
        /// exact unstyled font.
        /// </summary>
        public static string GetReFontFamilyName(string fontFamilyName)
        {
            if (_fontNameToFiles == null) return fontFamilyName;
            if (_reFontFamilyNames == null)
            {
                _reFontFamilyNames = new Dictionary<string, string>();
                if (_fontNameToFiles.ContainsKey("Arial Unicode MS"))
                    _reFontFamilyNames.Add("Arial", "Arial Unicode MS");
            }
            
            if (_reFontFamilyNames.ContainsKey(fontFamilyName))
            {
                return _reFontFamilyNames[fontFamilyName];
            }
            else
            {
                // For example "Arial" looks for "Arial Unicode (TrueType)" among the keys of
                // _fontNameToFileName.
                string newFontName = fontFamilyName + " Unicode";

                if (_fontNameToFileName.ContainsKey(newFontName + " (TrueType)"))
                {
                    if (!_reFontFamilyNames.ContainsKey(fontFamilyName))
                    {
                        _reFontFamilyNames.Add(fontFamilyName, newFontName);
                        return newFontName;
                    }
                }
                return fontFamilyName;
            }
        }

        /// <summary>
        /// Returns the name of the family's first file without its directory. It returns an empty
        /// string when the table is not built, the family is unknown or the family has no files.
        /// </summary>
        public static string GetSystemFontFileName(string fontFamilyName)
        {
            if (_fontNameToFiles == null)
                return string.Empty;
            else if (_fontNameToFiles.ContainsKey(fontFamilyName))
            {
                List<string> fileNames = _fontNameToFiles[fontFamilyName];
                if (fileNames.Count == 0)
                    return string.Empty;
                string alterFileName = Path.GetFileName(fileNames[0]);
                return alterFileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Forms the registry value name from the font name, " Bold" and " Italic" as set, then "
        /// (TrueType)"; a bold italic Arial gives "Arial Bold Italic (TrueType)". A cache hit
        /// returns at once. Otherwise the registry value is read, and for a styled font the plain
        /// "Arial (TrueType)" value is tried as a fallback. A found file name is cached under the
        /// styled name. Null means there was no key or no value, and null results are not cached.
        /// </summary>
        public static string GetSystemFontFileName(Font font)
        {
            if(_fontNameToFileName == null)
                _fontNameToFileName = new Dictionary<string, string>();

            StringBuilder sb = _sb;
            sb.Clear();
            sb.Append(font.Name);

            if (font.Bold)
                sb.Append(" Bold");
            if (font.Italic)
                sb.Append(" Italic");

            sb.Append(" (TrueType)");

            string fontName = sb.ToString();
            if (_fontNameToFileName.ContainsKey(fontName))
                return _fontNameToFileName[fontName];
            else
            {
                RegistryKey fonts = GetFontsResistryKey();
                if (fonts == null)
                    return null;

                string notBoldNotItalicFontName = font.Name + " (TrueType)";
                object value = fonts.GetValue(fontName);
                // The plain-name fallback is skipped for an unstyled font, because that name was
                // already tried.
                if (value == null && fontName != notBoldNotItalicFontName)
                {
                    value = fonts.GetValue(notBoldNotItalicFontName);
                }
                if (value != null)
                {
                    string fileName = value.ToString();
                    _fontNameToFileName.Add(fontName, fileName);
                    return fileName;
                }
                else
                    return null;
                    
            }
        }

        /// <summary>
        /// The first call scans the system Fonts folder and builds the family tables; later calls
        /// only look up. Each file is loaded into its own PrivateFontCollection, and every family
        /// it holds gets the file path appended to its list. A file that throws
        /// FileNotFoundException or yields no families is skipped, and other exceptions pass to the
        /// caller. Returns the cached list itself, or a new empty array for an unknown family.
        /// </summary>
        public static IEnumerable<string> GetFilesForFont(string fontName)
        {
            if(_fontNameToFiles == null)
            {
                _fontNameToFiles = new Dictionary<string, List<string>>();
                string systemFont = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
                string[] fileNames = Directory.GetFiles(systemFont);
                foreach (string s in fileNames)
                {
                    Debug.WriteLine(s);
                    PrivateFontCollection pfc = new PrivateFontCollection();
                    try
                    {
                        pfc.AddFontFile(s);
                    }
                    catch (FileNotFoundException)
                    {
                        continue;
                    }

                    if (pfc.Families.Length <= 0)
                        continue;

                    int famNum = pfc.Families.Length;
                    for (int i = 0; i < famNum; i++)
                    {
                        string name = pfc.Families[i].Name;
                        // The index i is the family's position within this file. A name already
                        // recorded from an earlier file keeps its first index.
                        if (!_fontCollectionIndices.ContainsKey(name))
                            _fontCollectionIndices.Add(name, i);
                        List<string> nameToFilesList;
                        if (!_fontNameToFiles.TryGetValue(name, out nameToFilesList))
                        {
                            nameToFilesList = new List<string>();
                            _fontNameToFiles[name] = nameToFilesList;
                        }
                        nameToFilesList.Add(s);
                    }
                }    
            }

            List<string> fileList;
            if(!_fontNameToFiles.TryGetValue(fontName, out fileList))
                return new string[0];
            return fileList;
        }

        /// <summary>
        /// Process-exit handler that disposes the cached registry key and clears the field.
        /// </summary>
        private static void CleanUp(object sender, EventArgs e)
        {
            if (_fonts != null)
            {
                _fonts.Dispose();
                _fonts = null;
            }
        }

        /// <summary>
        /// Opens the machine-wide Fonts registry key read-only, trying the Windows NT path first
        /// and the second path if the first is absent. Exceptions go to debug output and give null.
        /// Only a key that opened is cached, so a null result is retried on the next call.
        /// </summary>
        private static RegistryKey GetFontsResistryKey()
        {
            if (_fonts != null)
                return _fonts;

            try {
                _fonts = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts", false);
                if (_fonts == null)
                {
                    _fonts = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Fonts", false);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            return _fonts;

        }

    #endregion
    }
}
