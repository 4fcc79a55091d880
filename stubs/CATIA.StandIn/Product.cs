// Stand-in for a running CATIA V5 session (not CATIA): product documents and the product tree, with
// the positions, knowledge parameters, relations and publications the products hold.
namespace CATIA.StandIn
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using INFITF;
    using KnowledgewareTypeLib;

    /// <summary>A product document (.CATProduct): its root product.</summary>
    public class ProductDocument : Document, ProductStructureTypeLib.ProductDocument
    {
        public ProductDocument(string fullName, string rootName) : base(fullName)
        {
            Product = new Product(rootName) { Parent = this };
        }

        public Product Product { get; }

        ProductStructureTypeLib.Product ProductStructureTypeLib.ProductDocument.Product => Product;
    }

    /// <summary>A product: a reference product that a document defines, or an instance of one placed
    /// in an assembly. A child product's parent is the Products collection of its assembly.</summary>
    public class Product : CatiaObject, ProductStructureTypeLib.Product
    {
        public Product(string name, string partNumber = null)
        {
            Name = name;
            PartNumber = partNumber ?? name;
            ReferenceProduct = this;
            Products = new Products(this);
            Position = new Position { Parent = this };
            Parameters = new Parameters(this);
            Publications = new Publications(this);
        }

        /// <summary>An instance of the product that a document defines, as placed in an assembly.</summary>
        public static Product InstanceOf(string name, Product reference)
        {
            return new Product(name, reference.PartNumber) { ReferenceProduct = reference };
        }

        public string PartNumber { get; set; }

        string ProductStructureTypeLib.Product.get_PartNumber() => PartNumber;

        public Product ReferenceProduct { get; private set; }

        ProductStructureTypeLib.Product ProductStructureTypeLib.Product.ReferenceProduct => ReferenceProduct;

        public Products Products { get; }

        ProductStructureTypeLib.Products ProductStructureTypeLib.Product.Products => Products;

        public Position Position { get; }

        ProductStructureTypeLib.Position ProductStructureTypeLib.Product.Position => Position;

        public Parameters Parameters { get; }

        KnowledgewareTypeLib.Parameters ProductStructureTypeLib.Product.Parameters => Parameters;

        public Publications Publications { get; }

        ProductStructureTypeLib.Publications ProductStructureTypeLib.Product.Publications => Publications;

        /// <summary>Hidden in the session's 3D view (hide/show).</summary>
        public bool Hidden { get; set; }

        /// <summary>"Inertia": the product's inertia; CATIA fails any other name.</summary>
        public object GetTechnologicalObject(string iApplicationType)
        {
            if (iApplicationType == "Inertia") return new Inertia(this) { Name = iApplicationType };
            throw new COMException("No technological object " + iApplicationType);
        }
    }

    public class Products : CatiaCollection<Product>, ProductStructureTypeLib.Products
    {
        public Products(Product parent) : base(parent) { }
    }

    /// <summary>Placement of a product in its assembly: a 3x3 rotation (0..8) and a translation (9..11).</summary>
    public class Position : CatiaObject, ProductStructureTypeLib.Position
    {
        private readonly double[] _components = { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 };

        public void GetComponents(Array oAxisComponentsArray)
        {
            for (int i = 0; i < _components.Length && i < oAxisComponentsArray.Length; i++)
                oAxisComponentsArray.SetValue(_components[i], i);
        }

        public void SetComponents(params double[] iAxisComponentsArray) => iAxisComponentsArray.CopyTo(_components, 0);
    }

    /// <summary>A knowledge parameter: its full name (backslash path) and its value as text.</summary>
    public class Parameter : CatiaObject, Dimension
    {
        public string Value { get; set; }

        public string ValueAsString() => Value;

        public void Rename(ref string iName) => Name = iName;
    }

    public class Parameters : CatiaCollection<Parameter>, KnowledgewareTypeLib.Parameters
    {
        public Parameters(CATBaseDispatch parent) : base(parent) { }

        public Parameter Add(string name, string value) => Add(new Parameter { Name = name, Value = value });

        /// <summary>A dimension of a LENGTH magnitude shows its value in mm.</summary>
        public Dimension CreateDimension(ref string iName, ref string iMagnitude, double iValue)
        {
            return Add(iName, iMagnitude == "LENGTH" ? iValue + "mm" : iValue.ToString());
        }
    }

    /// <summary>A relation (formula) of a part: its body as text.</summary>
    public class Relation : CatiaObject, Formula
    {
        public string Value { get; set; }
    }

    public class Relations : CatiaCollection<Relation>, KnowledgewareTypeLib.Relations
    {
        public Relations(CATBaseDispatch parent) : base(parent) { }

        public Formula CreateFormula(ref string iName, ref string iComment, KnowledgewareTypeLib.Parameter iOutputParameter, string iFormulaBody)
        {
            return Add(new Relation { Name = iName, Value = iFormulaBody });
        }
    }

    /// <summary>The publications of a product, by 1-based index or by name.</summary>
    public class Publications : CatiaCollection<Publication>, ProductStructureTypeLib.Publications
    {
        public Publications(Product parent) : base(parent) { }

        public Publication Item(object iIdentifier)
        {
            if (iIdentifier is int i) return Items[i - 1];
            return Items.FirstOrDefault(p => p.Name == (string)iIdentifier) ?? throw new COMException("No publication " + iIdentifier);
        }

        ProductStructureTypeLib.Publication ProductStructureTypeLib.Publications.Item(object iIdentifier) => Item(iIdentifier);

        public Publication Add(string name, Reference valuation) => Add(new Publication { Name = name, Valuation = valuation });
    }

    public class Publication : CatiaObject, ProductStructureTypeLib.Publication
    {
        public object Valuation { get; set; }
    }
}
