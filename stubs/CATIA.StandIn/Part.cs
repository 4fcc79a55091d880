// Stand-in for a running CATIA V5 session (not CATIA): part documents, their bodies and geometrical
// sets with the points they hold, and the measuring of those points.
namespace CATIA.StandIn
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using INFITF;
    using MECMOD;

    /// <summary>A part document (.CATPart): its part and the product that stands for it.</summary>
    public class PartDocument : Document, MECMOD.PartDocument
    {
        public PartDocument(string fullName, string partNumber) : base(fullName)
        {
            Part = new Part { Name = partNumber, Parent = this };
            Product = new Product(partNumber) { Parent = this };
        }

        public Part Part { get; }

        MECMOD.Part MECMOD.PartDocument.Part => Part;

        public Product Product { get; }

        ProductStructureTypeLib.Product MECMOD.PartDocument.Product => Product;
    }

    /// <summary>A part: its bodies, geometrical sets, sketch elements, constraints, relations and parameters.</summary>
    public class Part : CatiaObject, MECMOD.Part
    {
        public Part()
        {
            Bodies = new Bodies(this);
            HybridBodies = new HybridBodies(this);
            GeometricElements = new GeometricElements(this);
            Constraints = new Constraints(this);
            Relations = new Relations(this);
            Parameters = new Parameters(this);
        }

        public Bodies Bodies { get; }

        MECMOD.Bodies MECMOD.Part.Bodies => Bodies;

        public HybridBodies HybridBodies { get; }

        MECMOD.HybridBodies MECMOD.Part.HybridBodies => HybridBodies;

        public GeometricElements GeometricElements { get; }

        MECMOD.GeometricElements MECMOD.Part.GeometricElements => GeometricElements;

        public Constraints Constraints { get; }

        MECMOD.Constraints MECMOD.Part.Constraints => Constraints;

        public Relations Relations { get; }

        KnowledgewareTypeLib.Relations MECMOD.Part.Relations => Relations;

        public Parameters Parameters { get; }

        KnowledgewareTypeLib.Parameters MECMOD.Part.Parameters => Parameters;

        public INFITF.Reference CreateReferenceFromObject(AnyObject iObject)
        {
            return new Reference { Name = iObject.get_Name(), DisplayName = iObject.get_Name(), Target = iObject, Parent = this };
        }

        /// <summary>The shape of that name in the part's bodies or geometrical sets; CATIA fails a name it does not hold.</summary>
        public AnyObject FindObjectByName(string iObjName)
        {
            var all = Bodies.Cast<Body>().SelectMany(b => b.Shapes.Cast<AnyObject>().Concat(b.HybridShapes.Cast<AnyObject>()))
                .Concat(HybridBodies.Cast<HybridBody>().SelectMany(b => b.HybridShapes.Cast<AnyObject>()));
            return all.FirstOrDefault(o => o.get_Name() == iObjName) ?? throw new COMException("No object " + iObjName);
        }
    }

    public class Bodies : CatiaCollection<Body>, MECMOD.Bodies
    {
        public Bodies(Part parent) : base(parent) { }
    }

    /// <summary>A body: its solid shapes and hybrid shapes.</summary>
    public class Body : CatiaObject, MECMOD.Body
    {
        public Body() { Shapes = new Shapes(this); HybridShapes = new HybridShapes(this); }

        public Shapes Shapes { get; }

        MECMOD.Shapes MECMOD.Body.Shapes => Shapes;

        public HybridShapes HybridShapes { get; }

        MECMOD.HybridShapes MECMOD.Body.HybridShapes => HybridShapes;
    }

    public class HybridBodies : CatiaCollection<HybridBody>, MECMOD.HybridBodies
    {
        public HybridBodies(Part parent) : base(parent) { }
    }

    /// <summary>A geometrical set: its wireframe and surface shapes.</summary>
    public class HybridBody : CatiaObject, MECMOD.HybridBody
    {
        public HybridBody() { HybridShapes = new HybridShapes(this); }

        public HybridShapes HybridShapes { get; }

        MECMOD.HybridShapes MECMOD.HybridBody.HybridShapes => HybridShapes;
    }

    public class Shapes : CatiaCollection<Shape>, MECMOD.Shapes
    {
        public Shapes(CATBaseDispatch parent) : base(parent) { }
    }

    public class HybridShapes : CatiaCollection<HybridShape>, MECMOD.HybridShapes
    {
        public HybridShapes(CATBaseDispatch parent) : base(parent) { }
    }

    public class GeometricElements : CatiaCollection<GeometricElement>, MECMOD.GeometricElements
    {
        public GeometricElements(Part parent) : base(parent) { }
    }

    public class Constraints : CatiaCollection<Constraint>, MECMOD.Constraints
    {
        public Constraints(Part parent) : base(parent) { }
    }

    /// <summary>A point of a geometrical set, at its coordinates in the part.</summary>
    public class Point : CatiaObject, HybridShapeTypeLib.Point
    {
        public Point(string name, double x, double y, double z) { Name = name; X = x; Y = y; Z = z; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public void GetCoordinates(Array oCoordinates)
        {
            oCoordinates.SetValue(X, 0);
            oCoordinates.SetValue(Y, 1);
            oCoordinates.SetValue(Z, 2);
        }
    }

    /// <summary>The measuring workbench of a document.</summary>
    public class SPAWorkbench : CatiaObject, SPATypeLib.SPAWorkbench
    {
        public SPATypeLib.Measurable GetMeasurable(INFITF.Reference iMeasuredItem)
        {
            return new Measurable(((Reference)iMeasuredItem).Target) { Name = iMeasuredItem.get_Name(), Parent = this };
        }
    }

    /// <summary>Measures on a referenced point (its position, its centre of gravity, its distance to another point).</summary>
    public class Measurable : CatiaObject, SPATypeLib.Measurable
    {
        private readonly AnyObject _item;

        public Measurable(AnyObject item) { _item = item; }

        private Point MeasuredPoint(AnyObject item) => item as Point ?? throw new COMException("Not measurable: " + item.get_Name());

        public void GetPoint(Array oCoordinates) => MeasuredPoint(_item).GetCoordinates(oCoordinates);

        public void GetCOG(Array oCoordinates) => MeasuredPoint(_item).GetCoordinates(oCoordinates);

        public double GetMinimumDistance(INFITF.Reference iMeasuredItem)
        {
            Point a = MeasuredPoint(_item), b = MeasuredPoint(((Reference)iMeasuredItem).Target);
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2) + Math.Pow(a.Z - b.Z, 2));
        }
    }

    /// <summary>Inertia of a product. The session holds no solids and so no mass: the centre of gravity
    /// is taken at the product's origin (the translation of its position).</summary>
    public class Inertia : CatiaObject, SPATypeLib.Inertia
    {
        private readonly Product _product;

        public Inertia(Product product) { _product = product; Parent = product; }

        public void GetCOGPosition(Array oCoordinates)
        {
            Array position = new object[12];
            _product.Position.GetComponents(position);
            for (int i = 0; i < 3; i++) oCoordinates.SetValue(position.GetValue(9 + i), i);
        }
    }
}
