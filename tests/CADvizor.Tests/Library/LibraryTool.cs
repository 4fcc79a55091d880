using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorMain;
using CADvizor.Tests.Network;
using CADvizor.Tests.Tray;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using NewLibrary;
using Xunit;

namespace CADvizor.Tests.Library
{
    /// <summary>
    /// The library tool (NewLibrary.FrmLibrary) as the tray's Library entry opens it, after kim's
    /// login, with kim granted the library rights in the user's detail record (the setting
    /// module's job; stored here directly). Dispose closes it, which updates the local library
    /// cache as the window does on closing.
    /// </summary>
    public sealed class LibraryTool : IDisposable
    {
        public static readonly string[] Rights = { "Edit Data Library", "Edit Symbol Library", NewLibraryCols.EcdCompare, NewLibraryCols.Dataportal };
        public readonly FrmLibrary Window;
        /// <summary>The logged-in domain's library database, where the library tool keeps the parts.</summary>
        public readonly string Db;
        private readonly FrmTray _tray;
        private readonly string _domain = AccessConfiguration.Domain;
        private readonly string _copied;

        public LibraryTool(params string[] rights)
        {
            // The panels name their grid columns by the captions read beside the program.
            CADvizor.Tests.Reports.EnglishCaptions.Install();
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            Db = DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Library.ToString());
            var detail = NetObjGetter.FindDocument<SzUserDtl>(DatabaseNames.Auth, CollectionNames.UserDtl, "kim") ?? new SzUserDtl { Id = "kim" };
            detail.Permissions = new List<Permission> { new Permission { AppId = "Library", Value = rights.ToDictionary(r => r, r => "") } };
            var nm = new NetMessage("kim");
            NetObjAdder.AddSaveDoc(nm, DatabaseNames.Auth, CollectionNames.UserDtl, detail);
            Assert.True(NetObjUtil.Send(nm, false, out bool ok) != null && ok);
            _copied = CacheSettings();
            _tray = new FrmTray();
            var menu = (ContextMenuStrip)typeof(FrmTray).GetField("trayMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_tray);
            menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == ModuleNames.Library).PerformClick();
            Window = Application.OpenForms.OfType<FrmLibrary>().Single(f => f.Visible);
        }

        public LibraryTool() : this(Rights) { }

        /// <summary>NHibernate reads the local cache's settings (hibernate.cfg.xml) beside the
        /// program; here the program is the test runner. Returns the file copied there, if any,
        /// for the caller to delete.</summary>
        public static string CacheSettings()
        {
            string f = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hibernate.cfg.xml");
            if (File.Exists(f)) return null;
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FrmLibrary).Assembly.Location), "hibernate.cfg.xml"), f);
            return f;
        }

        /// <summary>Clicks a tile of the window's tile bar (tile_btn_Wire, tile_btn_Symbol ...).</summary>
        public void Tile(string tile)
        {
            var item = Window.GetType().GetField(tile, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
            // As a click on the tile bar does (a disabled tile does nothing).
            typeof(DevExpress.XtraEditors.TileItem).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
        }

        /// <summary>Clicks the command button of the window's bottom bar with that caption
        /// (New, Save, Delete, Import, Replace, Export, Revision ...), as a user does.</summary>
        public void Command(string caption)
        {
            var bar = (DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel)Window.GetType().GetField("panel_bottombar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
            var button = bar.Buttons.OfType<DevExpress.XtraBars.Docking2010.WindowsUIButton>().First(b => b.Caption == caption);
            typeof(DevExpress.XtraBars.Docking2010.WindowsUIButton).GetMethod("PerformClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, null);
        }

        /// <summary>Answers the next open or save dialog shown, as a user does: types the path and
        /// clicks Open or Save; with no path, clicks Cancel.</summary>
        public static void WhenFileAsked(string path)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                if (dialog == null) return;
                timer.Dispose();
                if (path != null)
                    SettingJobTests.Field<ComboBox>(SettingJobTests.Field<FileDialog>(dialog, "owner"), "fileNameComboBox").Text = path;
                dialog.Controls.OfType<Button>().Single(b => path == null ? b.Text == "Cancel" : b.Text == "Open" || b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        /// <summary>Closes the next message box shown, as a user does; the function returned gives
        /// its message once it was closed, else null. It looks when the box's loop is idle, before
        /// any timer another test may have left waiting for a box.</summary>
        public static Func<string> WhenNoticed()
        {
            string text = null;
            EventHandler look = null;
            look = (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                Application.Idle -= look;
                text = SettingJobTests.Field<string>(box, "msgbox_text");
                box.Close();
            };
            Application.Idle += look;
            return () => { Application.Idle -= look; return text; };
        }

        /// <summary>The control and all controls inside it.</summary>
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        public void Dispose()
        {
            try { Window.Close(); }
            finally
            {
                _tray.Dispose();
                if (_copied != null) File.Delete(_copied);
                AccessConfiguration.Domain = _domain;
            }
        }
    }
}
