// Written from their callers (003 CADVizorLibraryApp.cs, Gui/Form/CodeManagerForm.cs,
// Gui/Panel/Wire_detail.cs) because no file of the tree holds them: the rows the library tool's grids
// show, one class per grid, with the constructors and properties the callers use (a grid shows one
// column per property).
using System.Drawing;

namespace CADVizorLibrary.Manager
{
    /// <summary>A part marked as favourite: its id, its category ("Wire", "Connector") and part number.</summary>
    public class LibFavoriteGrid
    {
        public LibFavoriteGrid(string id, string catergory, string partNumber)
        {
            Id = id;
            Catergory = catergory;
            PartNumber = partNumber;
        }

        public string Id { get; set; }
        public string Catergory { get; set; }
        public string PartNumber { get; set; }
    }

    /// <summary>A colour code (ColorCodeElement) as the code manager edits it.</summary>
    public class LibColorListGrid
    {
        public LibColorListGrid(string id, string name, Color color, string abbreviation)
        {
            Id = id;
            Name = name;
            Color = color;
            Abbreviation = abbreviation;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
        public string Abbreviation { get; set; }
    }

    /// <summary>A material code (MaterialCodes) as the code manager edits it.</summary>
    public class LibMaterialListGrid
    {
        public LibMaterialListGrid(string id, string materialCode, string description)
        {
            Id = id;
            MaterialCode = materialCode;
            Description = description;
        }

        public string Id { get; set; }
        public string MaterialCode { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A wire (DWire) of the wire list; Status is true for a deleted wire.</summary>
    public class LibWireMainGrid
    {
        public LibWireMainGrid(string id, string baseNumber, string series, string supplierNumber, string manufacturer,
            string oemNumber, string name, string alias, string description, string material, bool favorite,
            double crossSectionArea, double outsideDiameter, string unit, double width, double height, double depth,
            double length, double weight, bool status)
        {
            Id = id;
            BaseNumber = baseNumber;
            Series = series;
            SupplierNumber = supplierNumber;
            Manufacturer = manufacturer;
            OEMNumber = oemNumber;
            Name = name;
            Alias = alias;
            Description = description;
            Material = material;
            Favorite = favorite;
            CrossSectionArea = crossSectionArea;
            OutsideDiameter = outsideDiameter;
            Unit = unit;
            Width = width;
            Height = height;
            Depth = depth;
            Length = length;
            Weight = weight;
            Status = status;
        }

        public string Id { get; set; }
        public string BaseNumber { get; set; }
        public string Series { get; set; }
        public string SupplierNumber { get; set; }
        public string Manufacturer { get; set; }
        public string OEMNumber { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public string Material { get; set; }
        public bool Favorite { get; set; }
        public double CrossSectionArea { get; set; }
        public double OutsideDiameter { get; set; }
        public string Unit { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public bool Status { get; set; }
    }

    /// <summary>The colour code of a wire (for example "BK/WH").</summary>
    public class LibWireColorCodesGrid
    {
        public LibWireColorCodesGrid(string colorCode)
        {
            ColorCode = colorCode;
        }

        public string ColorCode { get; set; }
    }

    /// <summary>A file attached to a part: Description is the file's path as it was attached.</summary>
    public class LibAttachmentFilesGrid
    {
        public LibAttachmentFilesGrid(string id, string description, string user, string creationDate, string tag)
        {
            Id = id;
            Description = description;
            User = user;
            CreationDate = creationDate;
            Tag = tag;
        }

        public string Id { get; set; }
        public string Description { get; set; }
        public string User { get; set; }
        public string CreationDate { get; set; }
        public string Tag { get; set; }
    }

    /// <summary>One entry of a part's revision history.</summary>
    public class LibRevisionHistoryGrid
    {
        public LibRevisionHistoryGrid(int revisionNumber, string memo, string user, string time)
        {
            RevisionNumber = revisionNumber;
            Memo = memo;
            User = user;
            Time = time;
        }

        public int RevisionNumber { get; set; }
        public string Memo { get; set; }
        public string User { get; set; }
        public string Time { get; set; }
    }
}
