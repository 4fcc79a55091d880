/*
 * Serves localized menu texts, looked up by the name of a MenuStrings value, from a dictionary
 * that Load replaces with a CSV file's contents. Until Load succeeds the dictionary is empty, so
 * every lookup misses.
 */
using System.Collections.Generic;

namespace Localization
{
    public class MenuLocalizer
    {
        private Dictionary<string, LocMenu> _menus;
        private LocMenu _defaultMenu;

        public MenuLocalizer()
        {
            _menus = new Dictionary<string, LocMenu>();
            // GetMenu returns this one shared instance on every miss, so a caller that changes it
            // changes what later misses return.
            _defaultMenu = new LocMenu()
            {
                Id = "", 
                Caption = "None", 
                Content = "No"
            };
        }

        private LocMenu GetMenu(string id)
        {
            if (_menus.ContainsKey(id))
                return _menus[id];
            else
                return _defaultMenu;
        }
        public LocMenu GetMenu(LocalizationPackage.MenuStrings ms)
        {
            // ToString gives the enum member's name, which must match the first CSV column
            // exactly, case included. A number with no named member gives its digits and so
            // misses.
            return GetMenu(ms.ToString());
        }

        private string GetCaption(string id)
        {
            // Unlike GetMenu, a miss here yields an empty string, not the default menu's caption.
            if (_menus.ContainsKey(id))
                return _menus[id].Caption;
            else
                return "";
        }
        public string GetCaption(LocalizationPackage.MenuStrings ms)
        {
            return GetCaption(ms.ToString());
        }
        public string GetCaption(int ms) => GetCaption((LocalizationPackage.MenuStrings)ms); // the older form: the menu string as its number (008 PnlWireStandardInfo)

        private string GetContent(string id)
        {
            if (_menus.ContainsKey(id))
                return _menus[id].Content;
            else
                return "";
        }
        public string GetContent(LocalizationPackage.MenuStrings ms)
        {
            return GetContent(ms.ToString());
        }

        public void Load(string locCsvFilePath)
        {
            // The loader builds a fresh dictionary; the entries loaded before stay when it throws.
            _menus = new CsvLocFileLoader().Load(locCsvFilePath);
        }
    }
}
