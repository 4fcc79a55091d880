/*
 * Fills a script submenu with one button per file in the PythonScripts folder under the given
 * application path. Clicking a button sends a runfile command with that file's full path to the
 * console. ScriptImage must be set before Register for the buttons to get a glyph.
 */
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lemonade;
using PythonScriptSupport;
using System.Drawing;

namespace CircuitDesignMain
{
    class ScriptMenuAdder
    {
        private readonly BarSubItem _scriptMenu;
        private readonly BarManager _barMgr;
        private readonly IConsoleTextBox _console;
        private readonly string _appPath;

        public ScriptMenuAdder(BarSubItem scriptMenu, BarManager barMgr, IConsoleTextBox console, string appPath)
        {
            _scriptMenu = scriptMenu;
            _barMgr = barMgr;
            _console = console;
            _appPath = appPath;
        }

        public void Register()
        {
            var path = _appPath + "\\PythonScripts";
            // A missing or empty folder leaves the existing menu untouched. Otherwise every file
            // is listed, whatever its extension, and the old links are cleared.
            if (!Directory.Exists(path)) return;
            var files = Directory.GetFiles(path);

            if (files.Length == 0) return;

            _barMgr.BeginInit();

            _scriptMenu.LinksPersistInfo.Clear();

            // Ids start past the current maximum plus the file count. With MaxItemId 10 and three
            // files, the buttons get 14, 15 and 16, and MaxItemId ends at 13.
            var id = _barMgr.MaxItemId + files.Length + 1;
            foreach (var fullPath in files)
            {
                AddScriptButtomItem(fullPath, id);
                id++;
            }

            _barMgr.EndInit();
        }

        private void AddScriptButtomItem(string fullPath, int id)
        {
            var btn = new BarButtonItem();
            if (ScriptImage != null) btn.Glyph = ScriptImage;
            btn.Caption = Path.GetFileName(fullPath);
            btn.Name = btn.Caption;
            btn.Tag = fullPath;
            btn.Id = id;
            btn.ItemClick += ButtonItem_Click;
            _scriptMenu.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(btn) });
            _barMgr.Items.Add(btn);
            _barMgr.MaxItemId++;
        }

        private void ButtonItem_Click(object sender, ItemClickEventArgs e)
        {
            var item = e.Item as BarButtonItem;
            if (item == null) return;
            var path = item.Tag as string;
            if (string.IsNullOrEmpty(path)) return;
            _console.EnterCommand("runfile " + path);
        }

        public Image ScriptImage { get; set; }
    }
}
