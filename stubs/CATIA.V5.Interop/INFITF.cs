// Stand-in for the CATIA V5 automation interop (not CATIA): the INFITF interfaces (application,
// documents, base objects and collections, references, selection) that
// CircuitDesignPresentor.Helper.MFGC calls, written from those calls. Nothing here implements them:
// such objects come only from a running CATIA session (Marshal.GetActiveObject("CATIA.Application")) (here the stand-in session of stubs/CATIA.StandIn). Properties whose setters take a BSTR by reference are seen by
// C# as get_X methods, as the callers use them.
namespace INFITF
{
    using System.Collections;

    /// <summary>Root of every automation interface.</summary>
    public interface CATBaseDispatch
    {
    }

    /// <summary>A single automation object: it has a name and a parent object.</summary>
    public interface AnyObject : CATBaseDispatch
    {
        string get_Name();

        /// <summary>The object that holds this one (a document for a part's reference product, a collection for a child product).</summary>
        CATBaseDispatch Parent { get; }
    }

    /// <summary>An automation collection: counted, and enumerated with foreach.</summary>
    public interface Collection : CATBaseDispatch, IEnumerable
    {
        int Count { get; }

        CATBaseDispatch Parent { get; }
    }

    /// <summary>The CATIA application object.</summary>
    public interface Application : AnyObject
    {
        Documents Documents { get; }

        /// <summary>The document of the active window; callers cast it to ProductDocument or PartDocument.</summary>
        Document ActiveDocument { get; }
    }

    /// <summary>The open documents.</summary>
    public interface Documents : Collection
    {
    }

    /// <summary>Base of the documents (part, product, ...).</summary>
    public interface Document : AnyObject
    {
        /// <summary>Full path of the document file.</summary>
        string FullName { get; }

        /// <summary>The document's current selection.</summary>
        Selection Selection { get; }

        /// <summary>Returns the workbench of the given name, e.g. "SPAWorkbench" for measuring.</summary>
        Workbench GetWorkbench(string iWorkbenchName);
    }

    /// <summary>Base of the workbenches returned by Document.GetWorkbench.</summary>
    public interface Workbench : AnyObject
    {
    }

    /// <summary>A reference to geometry, passed to measuring and creation calls.</summary>
    public interface Reference : AnyObject
    {
        /// <summary>Name as shown to the user, e.g. a publication's path.</summary>
        string DisplayName { get; }
    }

    /// <summary>The selection of a document.</summary>
    public interface Selection : AnyObject
    {
        void Clear();

        void Add(AnyObject iObject);

        /// <summary>Graphic properties of the selected objects.</summary>
        VisPropertySet VisProperties { get; }
    }

    /// <summary>Graphic properties of a selection.</summary>
    public interface VisPropertySet : AnyObject
    {
        /// <summary>Whether the selected objects are shown or hidden.</summary>
        void GetShow(out CatVisPropertyShow oShow);
    }

    /// <summary>Show state of an object, as read by VisPropertySet.GetShow.</summary>
    public enum CatVisPropertyShow
    {
        catVisPropertyNoShowAttr,
        catVisPropertyShowAttr
    }
}
