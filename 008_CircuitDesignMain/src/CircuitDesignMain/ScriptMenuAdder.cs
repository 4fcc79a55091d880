// using CktEditPkg; (no file declares this namespace)
using GuiLabs.Undo;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommPackage;
using ProjectSystem;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using ZenbeNex;
using System.Data.Common;
using System.Data.OleDb;
// using CadControl; (no file declares this namespace)
using PythonScriptSupport;
using LicensePackage;
using System.IO;
using DevExpress.BonusSkins;

namespace CircuitDesignMain
{
    /// <summary>
    /// Builds a script submenu with one button per file in the PythonScripts folder under the
    /// application path. Clicking a button sends a runfile command for its file to the console.
    /// </summary>
    class ScriptMenuAdder
    {
        readonly BarSubItem _scriptMenu;
        readonly BarManager _barMgr;
        readonly IConsoleTextBox _console;
        readonly string _appPath;


        Image bx;
        public Image ScriptImage
        {
            get { return bx; }
            set { bx = value; }
        }

        public ScriptMenuAdder(BarSubItem scriptMenu, BarManager barMgr, IConsoleTextBox console, string appPath)
        {
            _scriptMenu = scriptMenu;
            _barMgr = barMgr;
            _console = console;
            _appPath = appPath;
        }

        /// <summary>
        /// ScriptImage is read as each button is created, so it must be set before Register for the
        /// buttons to get a glyph.
        /// </summary>
        public void Register()
        {
            var path = _appPath + "\\PythonScripts";
            if (!Directory.Exists(path))
                return;

            var files = Directory.GetFiles(path);
            if (files.Length == 0)
                return;

           _barMgr.BeginInit();
            // Execution only reaches this point when the folder exists and holds files; otherwise
            // the existing links stay. Clearing here means each call rebuilds the list.
            _scriptMenu.LinksPersistInfo.Clear();

            // With MaxItemId 10 and three files, the buttons get ids 14, 15 and 16, while each
            // addition raises MaxItemId to 13 in the end.
            int id = _barMgr.MaxItemId + files.Length + 1;
            foreach (string file in files)
            {
                AddScriptButtomItem(file, id);
                id++;
            }

            _barMgr.EndInit();
        }

        private void AddScriptButtomItem(string fullPath, int id)
        {
            BarButtonItem buttonItem = new DevExpress.XtraBars.BarButtonItem();

            if (ScriptImage != null)
                buttonItem.Glyph = ScriptImage;

            buttonItem.Caption = Path.GetFileName(fullPath);
            buttonItem.Name = buttonItem.Caption;
            // ButtonItem_Click later reads this Tag to build the command.
            buttonItem.Tag = fullPath;
            buttonItem.Id = id;
            buttonItem.ItemClick += new ItemClickEventHandler(ButtonItem_Click);
            _scriptMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(buttonItem) });
            _barMgr.Items.Add(buttonItem);
            _barMgr.MaxItemId++;
        }
        private void ButtonItem_Click(object sender, ItemClickEventArgs e)
        {
            var btn = e.Item as BarButtonItem;
            if (btn == null) return;

            var tag = btn.Tag as string;
            // A button without a non-empty string Tag does nothing; otherwise the command is
            // "runfile " followed by the full path.
            if (string.IsNullOrEmpty(tag)) return;
            _console.EnterCommand("runfile " + tag);
        }
    }
}
