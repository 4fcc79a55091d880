using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorMain;
using CADvizor.Tests.Network;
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
        private readonly FrmTray _tray;
        private readonly string _domain = AccessConfiguration.Domain;
        private readonly List<string> _copied;

        public LibraryTool(params string[] rights)
        {
            // The panels name their grid columns by the captions read beside the program.
            CADvizor.Tests.Reports.EnglishCaptions.Install();
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            var detail = NetObjGetter.FindDocument<SzUserDtl>(DatabaseNames.Auth, CollectionNames.UserDtl, "kim") ?? new SzUserDtl { Id = "kim" };
            detail.Permissions = new List<Permission> { new Permission { AppId = "Library", Value = rights.ToDictionary(r => r, r => "") } };
            var nm = new NetMessage("kim");
            NetObjAdder.AddSaveDoc(nm, DatabaseNames.Auth, CollectionNames.UserDtl, detail);
            Assert.True(NetObjUtil.Send(nm, false, out bool ok) != null && ok);
            // NHibernate reads hibernate.cfg.xml (the local cache's settings) beside the program;
            // here the program is the test runner.
            string shipped = Path.GetDirectoryName(typeof(FrmLibrary).Assembly.Location);
            _copied = new[] { "hibernate.cfg.xml" }.Select(f => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f)).Where(f => !File.Exists(f)).ToList();
            foreach (string f in _copied) File.Copy(Path.Combine(shipped, Path.GetFileName(f)), f);
            _tray = new FrmTray();
            var menu = (ContextMenuStrip)typeof(FrmTray).GetField("trayMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_tray);
            menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == ModuleNames.Library).PerformClick();
            Window = Application.OpenForms.OfType<FrmLibrary>().Single(f => f.Visible);
        }

        public LibraryTool() : this(Rights) { }

        /// <summary>Clicks a tile of the window's tile bar (tile_btn_Wire, tile_btn_Symbol ...).</summary>
        public void Tile(string tile)
        {
            var item = Window.GetType().GetField(tile, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
            // As a click on the tile bar does (a disabled tile does nothing).
            typeof(DevExpress.XtraEditors.TileItem).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
        }

        public void Dispose()
        {
            try { Window.Close(); }
            finally
            {
                _tray.Dispose();
                foreach (string f in _copied) File.Delete(f);
                AccessConfiguration.Domain = _domain;
            }
        }
    }
}
