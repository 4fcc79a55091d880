// Stand-in for the CATIA V5 automation interop (not CATIA): the MECMOD interfaces (part documents,
// parts, bodies, shapes, sketch elements, constraints) that CircuitDesignPresentor.Helper.MFGC calls,
// written from those calls. Nothing here implements them: such objects come only from a running
// CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace MECMOD
{
    using System;
    using INFITF;

    /// <summary>A document holding a part.</summary>
    public interface PartDocument : Document
    {
        Part Part { get; }

        /// <summary>The product that stands for the part in the document.</summary>
        ProductStructureTypeLib.Product Product { get; }
    }

    /// <summary>Root of a part's geometry.</summary>
    public interface Part : AnyObject
    {
        Bodies Bodies { get; }

        HybridBodies HybridBodies { get; }

        GeometricElements GeometricElements { get; }

        Constraints Constraints { get; }

        KnowledgewareTypeLib.Relations Relations { get; }

        KnowledgewareTypeLib.Parameters Parameters { get; }

        /// <summary>A reference to a geometric object of the part, for measuring.</summary>
        Reference CreateReferenceFromObject(AnyObject iObject);

        /// <summary>The object of the part with the given name.</summary>
        AnyObject FindObjectByName(string iObjName);
    }

    public interface Bodies : Collection
    {
    }

    /// <summary>A solid body: solid shapes and hybrid shapes.</summary>
    public interface Body : AnyObject
    {
        Shapes Shapes { get; }

        HybridShapes HybridShapes { get; }
    }

    public interface HybridBodies : Collection
    {
    }

    /// <summary>A geometrical set.</summary>
    public interface HybridBody : AnyObject
    {
        HybridShapes HybridShapes { get; }
    }

    public interface Shapes : Collection
    {
    }

    /// <summary>A solid feature of a body.</summary>
    public interface Shape : AnyObject
    {
    }

    /// <summary>A solid (datum) shape.</summary>
    public interface Solid : Shape
    {
    }

    public interface HybridShapes : Collection
    {
    }

    /// <summary>Base of the wireframe and surface shapes.</summary>
    public interface HybridShape : AnyObject
    {
    }

    public interface GeometricElements : Collection
    {
    }

    public interface GeometricElement : AnyObject
    {
    }

    public interface Geometry2D : GeometricElement
    {
    }

    /// <summary>A 2D sketch point.</summary>
    public interface Point2D : Geometry2D
    {
        /// <summary>Fills the caller's array with the two coordinates.</summary>
        void GetCoordinates(Array oPoint);
    }

    public interface Curve2D : Geometry2D
    {
        Point2D StartPoint { get; }

        Point2D EndPoint { get; }
    }

    public interface Line2D : Curve2D
    {
    }

    public interface Circle2D : Curve2D
    {
    }

    /// <summary>The axis of a sketch.</summary>
    public interface Axis2D : GeometricElement
    {
    }

    public interface Constraints : Collection
    {
    }

    public interface Constraint : AnyObject
    {
    }
}
