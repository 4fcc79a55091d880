// Stand-in for the CATIA V5 automation interop (not CATIA): the HybridShapeTypeLib interfaces
// (points, lines, planes, splines, projections, extrusions, splits) that
// CircuitDesignPresentor.Helper.MFGC calls or tests for, written from those calls. Nothing here
// implements them: such objects come only from a running CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace HybridShapeTypeLib
{
    using System;
    using INFITF;
    using MECMOD;

    /// <summary>Base of the point shapes.</summary>
    public interface Point : HybridShape
    {
        /// <summary>Fills the caller's array with x, y, z.</summary>
        void GetCoordinates(Array oCoordinates);
    }

    /// <summary>A point tangent to a curve.</summary>
    public interface HybridShapePointTangent : Point
    {
    }

    /// <summary>A point on a surface.</summary>
    public interface HybridShapePointOnSurface : Point
    {
    }

    /// <summary>Base of the line shapes.</summary>
    public interface Line : HybridShape
    {
    }

    public interface HybridShapeLinePtDir : Line
    {
    }

    public interface HybridShapeLineTangency : Line
    {
    }

    /// <summary>Base of the plane shapes.</summary>
    public interface Plane : HybridShape
    {
        /// <summary>Fills the caller's array with the origin's x, y, z.</summary>
        void GetOrigin(Array oOrigin);
    }

    public interface HybridShapePlaneExplicit : Plane
    {
    }

    public interface HybridShapePlaneTangent : Plane
    {
    }

    public interface HybridShapePlaneOffset : Plane
    {
    }

    /// <summary>A datum (explicit) curve.</summary>
    public interface HybridShapeCurveExplicit : HybridShape
    {
    }

    /// <summary>A datum (explicit) surface.</summary>
    public interface HybridShapeSurfaceExplicit : HybridShape
    {
    }

    /// <summary>A spline through control points.</summary>
    public interface HybridShapeSpline : HybridShape
    {
        int GetNbControlPoint();

        /// <summary>The control point at a 1-based position.</summary>
        Reference GetPoint(int iPos);

        /// <summary>1 when the spline is closed, 0 when open.</summary>
        int GetClosure();
    }

    /// <summary>A projection of an element onto a support.</summary>
    public interface HybridShapeProject : HybridShape
    {
        Reference ElemToProject { get; }
    }

    /// <summary>An extrusion of a profile.</summary>
    public interface HybridShapeExtrude : HybridShape
    {
        Reference ExtrudedObject { get; }
    }

    /// <summary>An element split by cutting elements.</summary>
    public interface HybridShapeSplit : HybridShape
    {
        Reference CuttingElem { get; }

        Reference ElemToCut { get; }

        int GetNbElementsToKeep();

        int GetNbCuttingElem();

        /// <summary>The cutting element at a 1-based position.</summary>
        Reference GetCuttingElem(int iRank);
    }
}
