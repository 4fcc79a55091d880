using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CacheDB;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPresentor;
using DevExpress.XtraBars;
using Gui.Editor;
using NetDataPkg;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    [Collection(ServerStandIn.Collection)]
    public class LibraryCacheJobTests
    {
        // The tray's Library entry opens the library tool with kim's rights;
        // closing it updates the local library cache (the "update library" command).
        [Fact]
        public void TrayLibraryEntryOpensTheLibraryTool()
        {
            using (var tool = new LibraryTool())
            {
                Assert.Equal("kim", tool.Window.Controls.Find("label_user", true).Single().Text);
                Assert.True(Field<DevExpress.XtraEditors.TileItem>(tool.Window, "tile_btn_Compare").Enabled);
            }
            Assert.NotNull(LocalCacheDB.GetDatabase());
        }

        // Update the local library cache: the design program's "update library" command
        // (application menu) rebuilds the local cache's stores (no marker of a finished first
        // build is in them, so the update starts them anew): a record left in them is gone, and
        // the cache answers for a part it does not hold.
        [Fact]
        public void UpdateLibraryCommandRebuildsTheLocalCache()
        {
            string domain = AccessConfiguration.Domain, settings = LibraryTool.CacheSettings();
            Form main = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = main.Controls.OfType<PackageEditor>().Single();
                // The module is chosen on the backstage's Start tab, which puts its commands on the ribbon.
                DesignSession.Choose(package, "Logic");
                LocalDBQueryUtil.Create(LocalCacheDB.GetDatabase(), new List<SWire> { new SWire { Id = "stale", Material = "AVSS" } });
                // The ribbon's copy of the command wants an open project: with none it does nothing.
                Field<BarButtonItem>(package, "bar_btn_update_library").PerformClick();
                Assert.Equal("AVSS", LocalCacheDB.FindEntityOneByRecently<SWire>("stale").Material);

                Field<BarButtonItem>(package, "barsub_library_update").PerformClick();
                Assert.Null(LocalCacheDB.FindEntityOneByRecently<SWire>("stale"));
                Assert.Empty(LocalDBQueryUtil.FindAll<SWire>(LocalCacheDB.GetDatabase()));
                Assert.Equal(-1, LocalCacheDB.GetLastEntityRevisionNumber("stale"));
                Assert.True(LocalCacheDB.DeletedEntity("stale"));
            }
            finally
            {
                DesignSession.End(main, domain);
                if (settings != null) File.Delete(settings);
            }
        }
    }
}
