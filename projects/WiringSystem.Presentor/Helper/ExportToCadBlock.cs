// Written from its caller because no file of the tree held it: ConnectorConvertForm (053
// Gui/FBD_UI/ConnectorConvertForm.cs) puts one connector's symbol and labels on a canvas of their
// own and writes them as a CAD block with new ExportToCadBlock(canvas, folder, connector, "3",
// name), the name being the connector's location, manufacturer or internal number as the user
// chose. "3" is the file-type choice of ExportToCadFile's save dialog (AutoCAD 2007 DWG), whose
// writer does the work: the canvas's figures become one file named after the block in the folder.
using WiringSystem.Model.PartAssignments;
using ZenbeNex;

namespace WiringSystem.Presentor.Helper
{
    public class ExportToCadBlock
    {
        public ExportToCadBlock(CadControl cadControl, string folder, ConnectorAssignment connector, string format, string blockName)
        {
            BlockName = string.IsNullOrEmpty(blockName) ? (connector != null ? connector.Name : "Block") : blockName;
            // File names cannot hold the characters Windows forbids; a location like "A/B" is kept
            // readable as "A_B".
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) BlockName = BlockName.Replace(c, '_');
            new ExportToCadFile(cadControl, folder, BlockName, format);
        }

        /// <summary>The name the block was written under.</summary>
        public string BlockName { get; private set; }
    }
}
