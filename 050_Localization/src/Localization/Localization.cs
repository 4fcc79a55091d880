using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;

using CsvHelper;
using System.Runtime.CompilerServices;

namespace Localization
{
    internal class CsvLocFileLoader
    {
        public Dictionary<string, LocMenu> Load(string path)
        {
            Dictionary<string, LocMenu> sendItems = new Dictionary<string, LocMenu>();

            // The file must be EUC-KR encoded. Other encodings will decode Korean text wrongly.
            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("euc-kr")))
            {
                CsvReader xmlRead = new CsvReader(sr);
                xmlRead.Configuration.Encoding = sr.CurrentEncoding;
                xmlRead.Configuration.AllowComments = true;

                while (xmlRead.Read())
                {
                    LocMenu depItem = new LocMenu();
                    int cnt = 6;
                    for (int i = 0; i < cnt; i++)
                    {
                        string data = xmlRead.GetField(i);

                        // An empty field ends the row. With an empty description, any tooltip
                        // columns after it are never read.
                        if (string.IsNullOrEmpty(data))
                        {
                            break;
                        }
                        // A literal backslash-n in the file becomes a real line break, so captions
                        // can span lines.
                        data = data.Replace("\\n", Environment.NewLine);

                        if (string.IsNullOrEmpty(data) && i == 0)
                        {
                            break;
                        }

                        // The first row with a given identifier wins. A later duplicate still
                        // builds a LocMenu, but it is never stored. The entry is added before its
                        // fields are set, and later columns fill the same object.
                        if (!sendItems.ContainsKey(data) && i == 0) sendItems.Add(data, depItem);

                        // A non-empty fourth column creates the tooltip. After that, columns four
                        // and five go to the tooltip instead of the menu.
                        if (!string.IsNullOrEmpty(data) && i == 3)
                        {
                            depItem.Supertip = new LocSuperTooltip();
                            depItem.Supertip.Title = data;
                        }

                        if (depItem.Supertip == null)
                        {
                            switch (i)
                            {
                                case 0: depItem.Id = data; break;
                                case 1: depItem.Caption = data; break;
                                case 2: depItem.Content = data; break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (i)
                            {
                                case 4: depItem.Supertip.Content = data; break;
                                case 5: depItem.Supertip.Footer = data; break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return sendItems;
        }
    }

    public class LocMenu
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public string Content { get; set; }
        public LocSuperTooltip Supertip { get; set; }
    }

    public class LocSuperTooltip
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Footer { get; set; }
    }

#if DUPLICATE_COPY // MenuLocalizer builds from 065_Localization/src/Localization/MenuLocalizer.cs
    public class MenuLocalizer
    {
        Dictionary<string, LocMenu> _menus;

        LocMenu _defaultMenu;

        public MenuLocalizer()
        {
            _menus = new Dictionary<string, LocMenu>();
            _defaultMenu = new LocMenu() { Id = "", Caption = "None", Content = "No" };
        }

        /// <summary>
        /// A missing identifier returns one shared default object. Changing that object affects
        /// every later miss.
        /// </summary>
        LocMenu GetMenu(string id) { if (_menus.ContainsKey(id)) return _menus[id]; else return _defaultMenu; }
        /// <summary>
        /// The enum member name is the lookup key. It must match the file's first column exactly,
        /// including case.
        /// </summary>
        public LocMenu GetMenu(LocalizationPackage.MenuStrings ms) { return GetMenu(ms.ToString()); }

        /// <summary>
        /// A missing identifier gives an empty string. A found entry without a caption gives null.
        /// </summary>
        string GetCaption(string id) { if (_menus.ContainsKey(id)) return _menus[id].Caption; else return ""; }
        public string GetCaption(LocalizationPackage.MenuStrings ms) { return GetCaption(ms.ToString()); }

        string GetContent(string id) { if (_menus.ContainsKey(id)) return _menus[id].Content; else return ""; }
        public string GetContent(LocalizationPackage.MenuStrings ms) { return GetContent(ms.ToString()); }

        public void Load(string locCsvFilePath)
        {
            if (_menus == null)
            {
                _menus = new Dictionary<string, LocMenu>();
            }
            else
            {
                // The old dictionary is emptied before it is replaced. Callers holding a reference
                // to the old dictionary see it empty.
                _menus.Clear();
                _menus = null;
            }

            CsvLocFileLoader csvLoader = new CsvLocFileLoader();

            _menus = csvLoader.Load(locCsvFilePath);
        }
    }
#endif
}
