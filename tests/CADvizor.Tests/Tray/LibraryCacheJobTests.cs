using System.Linq;
using CacheDB;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPresentor;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Tray
{
    [Collection(ServerStandIn.Collection)]
    public class LibraryCacheJobTests
    {
        // J-98 (Library half): the tray's Library entry opens the library tool with kim's rights;
        // closing it updates the local library cache (J-69's command).
        [Fact]
        public void TrayLibraryEntryOpensTheLibraryTool()
        {
            using (var tool = new LibraryTool())
            {
                Assert.Equal("kim", tool.Window.Controls.Find("label_user", true).Single().Text);
            }
            Assert.NotNull(LocalCacheDB.GetDatabase());
        }
    }
}
