// Written for this build: the Terminal, Seal, ETC and Wire tabs of the library window (FrmLibrary),
// which no file of the tree holds, with the members the window calls. Each shows one
// LibraryPartGrid; the Wire tab holds the cables and the wires on two pages.
using System.Collections.Generic;
using System.Windows.Forms;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem;

namespace NewLibrary.Panel
{
    /// <summary>
    /// Wraps LibraryPartGrid in the library window's tab panels for terminals, seals, ETC items,
    /// and wires with cables, exposing the underscore-named members the window reads and calls.
    /// Each member forwards straight to its grid, so the maps, current ids and modified flags are
    /// the grid's own state, not copies. Each grid is created in a field initializer, so it reads
    /// its collection from the library database as soon as its panel is constructed, before the
    /// constructor body runs.
    /// </summary>
    public class TerminalPanel : UserControl
    {
        private readonly LibraryPartGrid<Terminal> _grid = new LibraryPartGrid<Terminal>("Terminal", CollectionNames.Terminal);
        /// <summary>
        /// Writing this sets the grid's flag directly, so the window can clear it without saving.
        /// </summary>
        public bool _terminalModify { get => _grid.Modified; set => _grid.Modified = value; }
        /// <summary>
        /// Returns whatever dictionary the grid holds now, which is a new object after each
        /// RefreshData.
        /// </summary>
        public Dictionary<string, Terminal> _terminalMap => _grid.Map;
        public string _currentTerId => _grid.CurrentId;
        /// <summary>
        /// Adding the grid is the only work done here, since its data was already loaded when the
        /// field was initialized.
        /// </summary>
        public TerminalPanel(AboveApp app) { Controls.Add(_grid); }
        public void RefreshData() => _grid.RefreshData();
        public void SaveTerminal() => _grid.Save();
        public void CreateTerminal(Terminal t) => _grid.Create(t);
        public void DeleteTerminal() => _grid.Delete();
        public void ViewerMode() => _grid.ViewerMode();
    }

    /// <summary>
    /// Forwards to its grid in the same way as TerminalPanel, over the Seal collection.
    /// </summary>
    public class SealPanel : UserControl
    {
        private readonly LibraryPartGrid<Seal> _grid = new LibraryPartGrid<Seal>("Seal", CollectionNames.Seal);
        public bool _sealModify { get => _grid.Modified; set => _grid.Modified = value; }
        public Dictionary<string, Seal> _sealMap => _grid.Map;
        public string _currentSealId => _grid.CurrentId;
        public SealPanel(AboveApp app) { Controls.Add(_grid); }
        public void RefreshData() => _grid.RefreshData();
        public void SaveSeal() => _grid.Save();
        public void CreateSeal(Seal s) => _grid.Create(s);
        public void DeleteSeal() => _grid.Delete();
        public void ViewerMode() => _grid.ViewerMode();
    }

    /// <summary>
    /// Forwards to its grid in the same way as TerminalPanel, over the ETC collection.
    /// </summary>
    public class ETCPanel : UserControl
    {
        private readonly LibraryPartGrid<ETC> _grid = new LibraryPartGrid<ETC>("ETC", CollectionNames.ETC);
        public bool _etcModify { get => _grid.Modified; set => _grid.Modified = value; }
        public Dictionary<string, ETC> _etcMap => _grid.Map;
        public string _currentEtcId => _grid.CurrentId;
        public ETCPanel(AboveApp app) { Controls.Add(_grid); }
        public void RefreshData() => _grid.RefreshData();
        public void SaveETC() => _grid.Save();
        public void CreateETC(ETC e) => _grid.Create(e);
        public void DeleteETC() => _grid.Delete();
        public void ViewerMode() => _grid.ViewerMode();
    }

    public class CablePanel : UserControl
    {
        private readonly LibraryPartGrid<Cable> _cables = new LibraryPartGrid<Cable>("Cable", CollectionNames.Cable);
        private readonly LibraryPartGrid<Wire> _wires = new LibraryPartGrid<Wire>("Wire", CollectionNames.Wire);
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        public Dictionary<string, Cable> _cableMap => _cables.Map;
        public Dictionary<string, Wire> _wireMap => _wires.Map;
        public string _currentCableId => _cables.CurrentId;
        public string _currentWireId => _wires.CurrentId;
        // "Cable" while the cable page is shown, else "Wire" (the window's revision button reads it).
        public string _part => _tabs.SelectedIndex == 1 ? "Cable" : "Wire";
        public CablePanel(AboveApp app)
        {
            var wirePage = new TabPage("Wire");
            wirePage.Controls.Add(_wires);
            var cablePage = new TabPage("Cable");
            cablePage.Controls.Add(_cables);
            // The order of adding fixes the page indexes, with the wire page at 0 and the cable
            // page at 1, and _part depends on that order.
            _tabs.TabPages.Add(wirePage);
            _tabs.TabPages.Add(cablePage);
            Controls.Add(_tabs);
        }
        /// <summary>
        /// Reloads both grids, and each one replaces its own map and list.
        /// </summary>
        public void RefreshData() { _wires.RefreshData(); _cables.RefreshData(); }
        // The wires carry their colours, so the list is read again after the colour dialog closes.
        public void InitializeColor() => _wires.RefreshData();
        /// <summary>
        /// One entry point saves whichever list is shown: the focused cable while the cable page is
        /// selected, otherwise the focused wire.
        /// </summary>
        public void SaveWire() { if (_part == "Cable") _cables.Save(); else _wires.Save(); }
        public void CreateCable(Cable c) => _cables.Create(c);
        public void CreateWire(Wire w) => _wires.Create(w);
        /// <summary>
        /// Deletion acts on the named grid's focused row, whichever page is currently shown.
        /// </summary>
        public void DeleteCable() => _cables.Delete();
        public void DeleteWire() => _wires.Delete();
        /// <summary>
        /// Makes both pages read-only at once.
        /// </summary>
        public void ViewerMode() { _cables.ViewerMode(); _wires.ViewerMode(); }
    }
}
