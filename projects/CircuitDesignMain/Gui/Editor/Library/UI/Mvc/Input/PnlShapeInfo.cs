// Written from its callers because no file of the tree holds it: the shape area of
// the part input panels (PnlPartStandardInfo, PnlWireStandardInfo). They use it as the library
// viewer's detail panels use PnlShape (Id, Type, InitSymbol, InitRadioGroup, SymbolIds, ImageIds,
// ImageMap, SetSymbolTrackBar, SetImageTrackBar), so it is that view, plus what the input panels add:
// the application, the edit right, DataInitialization before a part is shown, and the symbols of the
// part per view and rotation that the save checks read (CheckFrontSymbolData, CheckHoleData). The
// view offers no symbol editing, so those maps hold only what the panel was given.
using System.Collections.Generic;
using CircuitDesignMain.Gui.Editor.Library.UC.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using Lemonade;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
    public class PnlShapeInfo : PnlShape
    {
        public PnlShapeInfo()
        {
            Name = "PnlShapeInfo";
            SymbolMap = new Dictionary<SymbolViewType, Dictionary<int, Pair<string, ZenbeNex.BasicFigureContainer>>>();
            SymbolDocumentMap = new Dictionary<int, SymbolDocument>();
        }

        public AboveApp App { get; set; }

        /// <summary>Symbols of the part per view: rotation, then symbol id and drawing.</summary>
        public Dictionary<SymbolViewType, Dictionary<int, Pair<string, ZenbeNex.BasicFigureContainer>>> SymbolMap { get; private set; }

        /// <summary>The symbol document of each rotation (its holes are the part's cavities).</summary>
        public Dictionary<int, SymbolDocument> SymbolDocumentMap { get; private set; }

        /// <summary>Whether the user may change the part's shape ("Edit Data Library").</summary>
        public bool Editable { get; private set; }

        public void SetAvailableByAuth(bool enabled, bool readOnly)
        {
            Editable = enabled && !readOnly;
        }

        /// <summary>Forgets the previous part's shape before the next part is shown.</summary>
        public void DataInitialization()
        {
            InitializeData();
            SymbolMap.Clear();
            SymbolDocumentMap.Clear();
        }
    }
}
