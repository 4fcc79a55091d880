/*
 * Resolves font family names and font file names against the fonts installed on the machine.
 * GetFilesForFont scans the system Fonts folder once and caches family-to-file lists and
 * per-family collection indices. GetReFontFileName, GetReFontFamilyName and
 * GetSystemFontFileName(string) read only that cache, and they pass names through or return empty
 * until GetFilesForFont has run. GetSystemFontFileName(Font) instead queries the Windows Fonts
 * registry key, which is opened once, kept in a static field and disposed when the process exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CircuitDesignPackage
{
	public static class FontUtils
	{
		static Dictionary<string, List<String>> _fontNameToFiles;		// Dictionary<fontName, fileNames>
		/// <summary>
		/// Set during the folder scan to a family's position inside the collection loaded from the
		/// first file that contains it.
		/// </summary>
		static Dictionary<string, int> _fontCollectionIndices = new Dictionary<string, int>();  // Dictionary<fontFamilyName, fontIndex>
		/// <summary>
		/// Maps a registry value name such as Arial Bold (TrueType) to the registry data found for
		/// it; only hits are stored.
		/// </summary>
		static Dictionary<string, string> _fontNameToFileName;		// Dictionary<fontName, fileName>

		static Dictionary<string, string> _reFontFamilyNames;			// Dictionary<fontFamilyName, unicodeFontFamilyName>
		/// <summary>
		/// Both substitution maps are created on first use after the scan and then grow as matches
		/// are found; misses are never cached.
		/// </summary>
		static Dictionary<string, string> _reFontFileNames;				// Dictionary<arial.ttf, Arial Unicode MS.ttf>

		static Microsoft.Win32.RegistryKey _fonts;						// closed during program exit

		static StringBuilder _sb = new StringBuilder();

		static FontUtils()
		{
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(CleanUp);
		}

		/// <summary>
		/// Returns the index of PrivateFontCollection for fontFamilyName.
		/// If there is no PrivateFontCollection inwhich such FontFamily exist, -1 return.
		/// </summary>
		public static int GetFontCollectionIndex(string fontFamilyName)
		{
			if (_fontCollectionIndices.ContainsKey(fontFamilyName)) return _fontCollectionIndices[fontFamilyName];
			else return -1;
		}

		public static string GetReFontFileName(string fontFileName)
		{
			if (_fontNameToFiles == null) return fontFileName;
			if (_reFontFileNames == null)
			{
				_reFontFileNames = new Dictionary<string, string>();
				if (_fontNameToFiles.ContainsKey("Arial Unicode MS")) _reFontFileNames.Add("arial.ttf", "Arial Unicode MS.ttf");
			}

			if (_reFontFileNames.ContainsKey(fontFileName))
			{
				return _reFontFileNames[fontFileName];
			}
			else
			{
				// For times.ttf the family is times, so a scanned family named times Unicode is
				// looked for, and the name of its first file is returned and remembered.
				string fontFamilyName = System.IO.Path.GetFileNameWithoutExtension(fontFileName);
				string ufontFamilyName = fontFamilyName + " Unicode";
				if (_fontNameToFiles.ContainsKey(ufontFamilyName))
				{
					List<string> fileNames = _fontNameToFiles[ufontFamilyName];
					if (fileNames.Count > 0 && !_reFontFileNames.ContainsKey(fontFileName))
					{
						string uFileName = System.IO.Path.GetFileName(fileNames[0]);
						_reFontFileNames.Add(fontFileName, uFileName);

						return uFileName;
					}
				}
				return fontFileName;
			}
		}

		public static string GetReFontFamilyName(string fontFamilyName)
		{
			if (_fontNameToFiles == null) return fontFamilyName;
			if (_reFontFamilyNames == null)
			{
				_reFontFamilyNames = new Dictionary<string, string>();
				// Arial is seeded separately because its Unicode family is Arial Unicode MS, not
				// Arial Unicode.
				if (_fontNameToFiles.ContainsKey("Arial Unicode MS")) _reFontFamilyNames.Add("Arial", "Arial Unicode MS");
			}

			if (_reFontFamilyNames.ContainsKey(fontFamilyName))
			{
				return _reFontFamilyNames[fontFamilyName];
			}
			else
			{
				string ufontFamilyName = fontFamilyName + " Unicode";
				if (_fontNameToFiles.ContainsKey(ufontFamilyName))
				{
					if (!_reFontFamilyNames.ContainsKey(fontFamilyName)) 
					{
						_reFontFamilyNames.Add(fontFamilyName, ufontFamilyName);
						return ufontFamilyName;
					}
				}
				return fontFamilyName;
			}
		}

		public static string GetSystemFontFileName(string fontFamilyName)
		{
			// Unknown names give an empty string here, whereas the Font overload returns null.
			if (_fontNameToFiles == null) return string.Empty;
			else if (_fontNameToFiles.ContainsKey(fontFamilyName))
			{
				var files = _fontNameToFiles[fontFamilyName];
				if (files.Count == 0) return string.Empty;
				else
				{
					var filename = Path.GetFileName(files[0]);
					return filename;
				}
			}
			else return string.Empty;
		}

		public static string GetSystemFontFileName(System.Drawing.Font font)
		{
			if (_fontNameToFileName == null) _fontNameToFileName = new Dictionary<string, string>();

			StringBuilder sb = _sb;

			sb.Clear();
			sb.Append(font.Name);
			// A bold italic Arial yields the key Arial Bold Italic (TrueType).
			if (font.Bold) sb.Append(" Bold");
			if (font.Italic) sb.Append(" Italic");
			sb.Append(" (TrueType)");

            var key = sb.ToString();

			if (_fontNameToFileName.ContainsKey(key)) return  _fontNameToFileName[key];
			else
			{
				var fonts = GetFontsResistryKey();
				if (fonts == null) return null;
				else {
					var subkey = font.Name + " (TrueType)";

					object fileName = fonts.GetValue(key);
					// If the styled entry is missing, the plain family entry is tried; key and
					// subkey differ only when bold or italic is set.
					if (fileName == null && key != subkey)
					{
						fileName = fonts.GetValue(subkey);
					}
					if (fileName != null)
					{
						string path = fileName.ToString();
                        _fontNameToFileName.Add(key, path);

						return path;
					}
					else return null;
				}
			}
		}

		public static IEnumerable<string> GetFilesForFont(string fontName)
		{
			if (_fontNameToFiles == null)
			{
				_fontNameToFiles = new Dictionary<string, List<string>>();

				var globalFontDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
				var fontFiles = Directory.GetFiles(globalFontDir);
				foreach (var file in fontFiles)	
				{
					System.Diagnostics.Debug.WriteLine(file);
					// A separate collection per file means d counts families within that one file.
					var pfc = new System.Drawing.Text.PrivateFontCollection();
					
					try
					{
						pfc.AddFontFile(file);
					}
					catch (FileNotFoundException)//This file is not a font.
					{
						continue;
					}
					if (pfc.Families.Length == 0)
					{
						//This font has no any Family.
						continue;
					}

					var count = pfc.Families.Length;
					for (int d = 0; d < count; d++)
					{
						var familyName = pfc.Families[d].Name;
						// The first file seen for a family keeps its index; later files only add
						// to the file list.
						if (!_fontCollectionIndices.ContainsKey(familyName)) _fontCollectionIndices.Add(familyName, d);

						List<string> fileList;
						if (!_fontNameToFiles.TryGetValue(familyName, out fileList))
						{
							fileList = new List<string>();
							_fontNameToFiles[familyName] = fileList;
						}
						fileList.Add(file);
					}
				}
			}

			List<string>  list;
			// Unknown names return an empty array; known names return the cached list itself.
			if (!_fontNameToFiles.TryGetValue(fontName, out list)) return new string[0];
			else return list;
		}

		static void CleanUp(object sender, EventArgs e)
		{
			if (_fonts != null)
			{
				_fonts.Dispose();
				_fonts = null;
			}
		}

		private static Microsoft.Win32.RegistryKey GetFontsResistryKey()
		{
			// A key that failed to open stays null, so the next call tries again.
			if (_fonts != null) return _fonts;
			else
			{
				try
				{
					_fonts = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts", false);
					if (_fonts == null)
					{
						_fonts = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Fonts", false);
					}
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine(ex.Message);
				}
				return _fonts;
			}
		}
	}
}
