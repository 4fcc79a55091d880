// Stand-in for the CATIA V5 automation interop (not CATIA): the ProductStructureTypeLib interfaces
// (product documents, the product tree, positions and publications) that
// CircuitDesignPresentor.Helper.MFGC calls, written from those calls. Nothing here implements them:
// such objects come only from a running CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace ProductStructureTypeLib
{
    using System;
    using INFITF;

    /// <summary>A document holding a product tree.</summary>
    public interface ProductDocument : Document
    {
        /// <summary>Root product of the document.</summary>
        Product Product { get; }
    }

    /// <summary>A node of the product tree: an assembly or a component (part instance).</summary>
    public interface Product : AnyObject
    {
        string get_PartNumber();

        /// <summary>The reference product this one is an instance of; its Parent is the document that defines it.</summary>
        Product ReferenceProduct { get; }

        /// <summary>Child products; a leaf has Count 0.</summary>
        Products Products { get; }

        /// <summary>Placement of the product in its parent.</summary>
        Position Position { get; }

        /// <summary>Knowledge parameters of the product and of what it holds.</summary>
        KnowledgewareTypeLib.Parameters Parameters { get; }

        Publications Publications { get; }

        /// <summary>Returns a technological object by name, e.g. "Inertia".</summary>
        object GetTechnologicalObject(string iApplicationType);
    }

    /// <summary>The child products of a product.</summary>
    public interface Products : Collection
    {
    }

    /// <summary>Placement of a product: 12 components, a 3x3 rotation (0..8) and a translation (9..11).</summary>
    public interface Position : AnyObject
    {
        /// <summary>Fills the caller's array with the 12 components.</summary>
        void GetComponents(Array oAxisComponentsArray);
    }

    /// <summary>The publications of a product.</summary>
    public interface Publications : Collection
    {
        /// <summary>The publication at a 1-based index, or of a name.</summary>
        Publication Item(object iIdentifier);
    }

    /// <summary>A published element of a product.</summary>
    public interface Publication : AnyObject
    {
        /// <summary>The published object, usually a Reference.</summary>
        object Valuation { get; }
    }
}
