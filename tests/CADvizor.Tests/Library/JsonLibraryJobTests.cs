/*
 * Runs the library tool's Terminal tab through its Import, Export and Replace commands. Each
 * command gets a file path for its file dialog, and the notice it shows is read back. After each
 * step, the terminals stored in the tool's database are listed by part number. The two JSON files
 * each hold one terminal keyed by its id, and the exported file is read back in that same shape.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Newtonsoft.Json;
using Xunit;

namespace CADvizor.Tests.Library
{
    [Collection(ServerStandIn.Collection)]
    public class JsonLibraryJobTests
    {
        // Import, export or replace library data as JSON, on the library tool's Terminal
        // tab: an import adds the file's terminals, an export writes the library's, a replace
        // leaves only the file's; an import whose file dialog is cancelled reports it and stores
        // nothing.
        [Fact]
        public void TerminalsAreImportedExportedAndReplaced()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string one = Path.Combine(dir, "one.json"), two = Path.Combine(dir, "two.json"), export = Path.Combine(dir, "export.json");
            File.WriteAllText(one, JsonConvert.SerializeObject(new Dictionary<string, Terminal> { { "j-t1", new Terminal { Id = "j-t1", PartNumber = "TRM-J1" } } }));
            File.WriteAllText(two, JsonConvert.SerializeObject(new Dictionary<string, Terminal> { { "j-t2", new Terminal { Id = "j-t2", PartNumber = "TRM-J2" } } }));
            try
            {
                using (var tool = new LibraryTool())
                {
                    tool.Tile("tile_btn_Terminal");
                    // A null path answers the file dialog as cancelled, so this import reports the
                    // cancel before the real imports run.
                    Assert.Contains("Impcancel", Run(tool, "Import", null));

                    Assert.Contains("Impcompelete", Run(tool, "Import", one));
                    Assert.Contains("TRM-J1", Terminals(tool.Db));
                    Assert.Contains("Expcomplete", Run(tool, "Export", export));
                    Assert.Contains("j-t1", JsonConvert.DeserializeObject<Dictionary<string, Terminal>>(File.ReadAllText(export)).Keys);

                    // Replace leaves only two.json's terminal, so TRM-J1 from the earlier import
                    // is gone and the list is exactly TRM-J2.
                    Assert.Contains("Repcomplete", Run(tool, "Replace", two));
                    Assert.Equal(new[] { "TRM-J2" }, Terminals(tool.Db));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Arms both the file answer and the notice hook before running the command, since both are
        /// used while it runs, then returns the notice text.
        /// </summary>
        private static string Run(LibraryTool tool, string command, string file)
        {
            LibraryTool.WhenFileAsked(file);
            var notice = LibraryTool.WhenNoticed();
            tool.Command(command);
            return notice();
        }

        /// <summary>
        /// Reads every terminal in the database's Terminal collection, passing null as the filter,
        /// and keeps only the part numbers.
        /// </summary>
        private static string[] Terminals(string db) =>
            NetObjGetter.FindDocuments<Terminal>(db, CollectionNames.Terminal, null).Values.Select(t => t.PartNumber).ToArray();
    }
}
