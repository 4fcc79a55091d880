using CircuitDesignPackage.Document;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using System.Windows.Forms;

namespace CircuitDesignPackage.Misc {
    /// <summary>
    /// Extra attributes carried by tree nodes; None is the zero default.
    /// </summary>
    public enum CVTreeAttr {
        None,
        Rev, ItemCode, SymbolViewType,
        NumOfHoleCreated,
        LibraryId,
        // The prefix name CVTreeBuilder gives the added root nodes (051 Action/CVTreeBuilder.cs).
        PrefixName,
        // Further attribute keys the ProjectSystem trees read and write (as ToString() keys).
        Code, DCategory, Model, Hybrid,
        LibId, LibKey, SymKey, NumPins, ViewType, PartId, IDAttr, Holes, HoleCount,
        SymbolIsShown, SymbolLibraryId, SymbolCheckDocCount,
        SYMBOL_LIBRARY_ID, SYMBOL_VIEW_TYPE
    }
    /// <summary>
    /// Plug-in run against the app and a report document, listed by Name.
    /// </summary>
    public interface IPlugIn {
        void Run(Document.IApp app, Report.ReportDocument doc);
        string Name { get; }
    } // interface IPlugIn
    /// <summary>
    /// Search scope widens in order: 0 current, 1 opened, 2 entire project.
    /// </summary>
    public enum SearchLocation {
        CurrentDiagram = 0,
        OpenedDiagrams,
        EntireProject
    };
}
