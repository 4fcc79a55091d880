/*
 * Builds a skin submenu with one check item per registered skin and keeps only one item checked at
 * a time. Register applies and checks the skin saved in AppSettings.ini beside the executable, and
 * SaveSkinName writes the current skin back. Register must run before SaveSkinName, since only
 * Register opens the ini file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using Lemonade;

namespace CircuitDesignMain
{
    class SkinMenuAdder
    {
        private readonly BarSubItem _skinMenu;
        private readonly BarManager _barMgr;
        private readonly Dictionary<string, BarCheckItem> _chkItems;
        private string _initSkinName;

        private IniUtil _ini;

        public SkinMenuAdder(BarSubItem skinMenu, BarManager barMgr)
        {
            _skinMenu = skinMenu;
            _barMgr = barMgr;
            _chkItems = new Dictionary<string, BarCheckItem>();
            // The current skin is the one checked when no ini file exists.
            _initSkinName = UserLookAndFeel.Default.SkinName;
        }

        public void Register()
        {
            ResetInitSkinName();

            _barMgr.BeginInit();

            _skinMenu.LinksPersistInfo.Clear();
           
            var cols = SkinManager.Default.Skins;
            for (int i = 0, count = cols.Count; i < count; i++)
            {
                var name = cols[i].SkinName;
                AddSkinChkButtonItem(name);
            }
            _barMgr.EndInit();
        }

        public void SaveSkinName()
        {
            // If no ini file was found when Register ran, nothing is saved.
            if (_ini == null) return;
            _ini.SetIniValue("Ui", "SkinName", UserLookAndFeel.Default.SkinName);
        }

        private void ResetInitSkinName()
        {
            var path = IniFilePath();
            if (string.IsNullOrEmpty(path)) return;
            _ini = new IniUtil(path);
            var skinName = _ini.GetIniValue("Ui", "SkinName");
            // An existing ini file replaces that fallback with whatever GetIniValue returns for
            // Ui/SkinName.
            _initSkinName = skinName;
            UserLookAndFeel.Default.SetSkinStyle(_initSkinName);
        }

        private void AddSkinChkButtonItem(string skinName)
        {
            var item = new BarCheckItem();
            if (skinName.Equals(_initSkinName))
                item.Checked = true;
            // Post-increment gives the item the current MaxItemId and then advances the counter.
            // With MaxItemId 5, the first skin gets 5 and the next gets 6.
            var id = _barMgr.MaxItemId++;

            item.Caption = skinName;
            item.Name = skinName;
            item.ItemClick += ButtonItem_Click;
            item.Id = id;
            _skinMenu.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(item) });
            _barMgr.Items.Add(item);
            // Dictionary.Add rejects a repeated key, so each skin name can be added only once per
            // instance.
            _chkItems.Add(skinName, item);
        }


        private void ButtonItem_Click(object sender, ItemClickEventArgs e)
        {
            var item = e.Item as BarCheckItem;
            if (item == null) return;

            // Every skin item is unchecked before the clicked one is checked, so exactly one stays
            // checked. The skin is then applied by the item's caption.
            foreach (var chkItem in _chkItems.Values)
            {
                chkItem.Checked = false;
            }

            item.Checked = true;
            UserLookAndFeel.Default.SetSkinStyle(item.Caption);
        }

        private string IniFilePath()
        {
            var fileInfo = new FileInfo(Application.ExecutablePath);
            var appPath = fileInfo.Directory.FullName;
            var postName = "\\AppSettings.ini";
            var iniPath = appPath + postName;
            if (!File.Exists(iniPath)) return "";
            return iniPath;
        }
    }
}
