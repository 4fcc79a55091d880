// Stand-in for the CATIA V5 automation interop (not CATIA): the SPATypeLib (space analysis)
// interfaces that CircuitDesignPresentor.Helper.MFGC calls, written from those calls. Nothing here
// implements them: such objects come only from a running CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace SPATypeLib
{
    using System;
    using INFITF;

    /// <summary>The measuring workbench, from Document.GetWorkbench("SPAWorkbench").</summary>
    public interface SPAWorkbench : Workbench
    {
        Measurable GetMeasurable(Reference iMeasuredItem);
    }

    /// <summary>Measures on one referenced element.</summary>
    public interface Measurable : AnyObject
    {
        /// <summary>Fills the caller's array with the centre of gravity x, y, z.</summary>
        void GetCOG(Array oCoordinates);

        /// <summary>Fills the caller's array with the point's x, y, z.</summary>
        void GetPoint(Array oCoordinates);

        double GetMinimumDistance(Reference iMeasuredItem);
    }

    /// <summary>Inertia of a product, from Product.GetTechnologicalObject("Inertia").</summary>
    public interface Inertia : AnyObject
    {
        /// <summary>Fills the caller's array with the centre of gravity x, y, z.</summary>
        void GetCOGPosition(Array oCoordinates);
    }
}
