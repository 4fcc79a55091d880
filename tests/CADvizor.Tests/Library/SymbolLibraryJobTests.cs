using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.UI;
using CircuitDesignPackage.Misc;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Library
{
    [Collection(ServerStandIn.Collection)]
    public class SymbolLibraryJobTests
    {
        // Edit the symbol library in the library tool: the Symbol tile shows the symbol
        // tree; its New Project menu stores a symbol project the dialog names in the symbol tree
        // and shows it (the dialog asks for a name left empty).
        [Fact]
        public void SymbolProjectMadeInTheLibraryToolIsStored()
        {
            using (var tool = new LibraryTool())
            {
                tool.Tile("tile_btn_Symbol");
                var symbols = LibraryTool.All(tool.Window).OfType<ProjectSystem.PnlNewSymbol>().Single();
                string db = DatabaseNames.GetName(tool.Db.Split('_')[0], CommPackage.Apps.SymbolEditor.ToString());
                string refused = null;
                ServerStandIn.WhenShown<FrmSymbolProject>(f =>
                {
                    var notice = LibraryTool.WhenNoticed();
                    Invoke(f, "BtnOk_Click", null, EventArgs.Empty);
                    refused = notice();
                    Field<TextBox>(f, "_txtName").Text = "Library relays";
                    Invoke(f, "BtnOk_Click", null, EventArgs.Empty);
                });
                Invoke(symbols, "NewProject_Click", null, EventArgs.Empty);
                Assert.NotNull(refused);
                var stored = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree").Nodes.Values;
                var project = stored.Single(n => n.Name == "Library relays");
                var tree = Field<DevxSymbolMainTree>(symbols, "SymbolMainTree");
                Assert.Equal("Library relays (0)", tree.GetName(tree.GetNodeById(project.Id)));
            }
        }
    }
}
