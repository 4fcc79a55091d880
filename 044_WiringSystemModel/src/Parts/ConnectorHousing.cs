/*
 * Connector housing part and the small types it owns: insertion force and sound readings,
 * per-cavity insertion directions, six image ids, connector size blocks, record lists and file
 * lists. The parameterless constructor gives every member a non-null starting value. The copy
 * constructor rebuilds the lists and sub-objects for the copy, yet several element objects stay
 * shared with the source. Each housing, ComponentEO and FileData gets its own ObjectId string when
 * it is constructed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Model.Parts
{
	/// <summary>
	/// Three connector type names kept as static readonly strings, so users read them at run time
	/// rather than embedding them as constants.
	/// </summary>
	public class ConnectorTypeCodes
	{
		public static readonly string General = "General";
		public static readonly string Multi = "Multi";
		public static readonly string Earth = "Earth";
	}

	public class ConnectorHousing : Part
	{
		/// <summary>
		/// Starts every list and sub-object non-null, because the copy constructor iterates and
		/// dereferences them.
		/// </summary>
		public ConnectorHousing()
		{
			SubType = "";
			GenderCode = "";
			NumberOfCavities = 0;
			SubPartIds = new List<string>();
			DiagonalLength = 0.0;
            InsertionForce = new InsertionForce();
            InsertionSound = new InsertionSound();
            SubPartIds = new List<string>();
			RetainerIds = new List<string>();
			JointPartIds = new List<string>();
			ComponentEO = new BindingList<ComponentEO>();
			FileInfos = new BindingList<FileData>();
			ReworkKeys = new List<string>();
			Tap025Connector = "";
			TerminalInsertionDirection = new List<InsertionDirection>();
			HighVoltage = false;
			HsgDirectionImage = new HsgDirectionImage();
			ConnectorSize = new ConnectorSize();
			JigSpecification = new JigSpecification();
		}

		/// <summary>
		/// Copies the base Part fields, including Series and Favorite. Id isn't copied, so the copy
		/// keeps the fresh one from the Part constructor.
		/// </summary>
		public ConnectorHousing(ConnectorHousing ch)
		{
			Name = ch.Name;
			InternalNumber = ch.InternalNumber;
			OEMNumber = ch.OEMNumber;
			OEM2Number = ch.OEM2Number;
			OEMInfoId = ch.OEMInfoId;
			SupplierNumber = ch.SupplierNumber;
			SupplierInfoId = ch.SupplierInfoId;
			ManufacturerNumber = ch.ManufacturerNumber;
			ManufacturerInfoId = ch.ManufacturerInfoId;
			MaterialType = ch.MaterialType;
			MaterialCode = ch.MaterialCode;
			ColorCode = ch.ColorCode;
			SymbolId = ch.SymbolId;
			CostCode = ch.CostCode;
			CostNote = ch.CostNote;
			Alias = ch.Alias;
			Description = ch.Description;
			Weight = ch.Weight;
			Width = ch.Width;
			Height = ch.Height;
			Depth = ch.Depth;
			TypeIdentity = ch.TypeIdentity;
			Status = ch.Status;
			Series = ch.Series;
			Favorite = ch.Favorite;

			SubType = ch.SubType;
			GenderCode = ch.GenderCode;
			NumberOfCavities = ch.NumberOfCavities;
			DiagonalLength = ch.DiagonalLength;

            // JointPartIds is copied along with the other id lists; a null list (as older copies
            // were saved) stays null.
            SubPartIds = new List<string>(ch.SubPartIds);
			JointPartIds = ch.JointPartIds == null ? null : new List<string>(ch.JointPartIds);
			RetainerIds = new List<string>(ch.RetainerIds);
            // A new InsertionForce is filled value by value, so later edits to either housing's
            // readings stay separate.
            InsertionForce = new InsertionForce();
            InsertionForce.Force_1 = ch.InsertionForce.Force_1;
            InsertionForce.Force_2 = ch.InsertionForce.Force_2;
            InsertionForce.Force_3 = ch.InsertionForce.Force_3;
            InsertionForce.Force_4 = ch.InsertionForce.Force_4;
            InsertionForce.Force_5 = ch.InsertionForce.Force_5;
            InsertionForce.Average = ch.InsertionForce.Average;

            // Same value-by-value copy for the sound readings.
            InsertionSound = new InsertionSound();
            InsertionSound.Sound_1 = ch.InsertionSound.Sound_1;
            InsertionSound.Sound_2 = ch.InsertionSound.Sound_2;
            InsertionSound.Sound_3 = ch.InsertionSound.Sound_3;
            InsertionSound.Sound_4 = ch.InsertionSound.Sound_4;
            InsertionSound.Sound_5 = ch.InsertionSound.Sound_5;
            InsertionSound.Average = ch.InsertionSound.Average;

            // The list is new, but the ComponentEO objects are the same ones. ComponentEO is a
            // class, so editing a record through the copy also changes the source's record.
            ComponentEO = new BindingList<ComponentEO>();
            foreach (var eo in ch.ComponentEO)
            {
                ComponentEO.Add(eo);
            }

            // Same sharing as above: FileData is a class, so both housings hold the same file
            // entries.
            FileInfos = new BindingList<FileData>();
			foreach (var fileInfo in ch.FileInfos)
			{
				FileInfos.Add(fileInfo);
			}

            // ReworkKeys must be non-null here, because the List constructor throws on null. There
            // is no null check like the one used for JointPartIds.
            ReworkKeys = new List<string>(ch.ReworkKeys);
			Tap025Connector = ch.Tap025Connector;
		    TerminalInsertionDirection = new List<InsertionDirection>();
            // Each InsertionDirection object is shared with the source, as with the records above.
            foreach (var insertionDirection in ch.TerminalInsertionDirection)
            {
                TerminalInsertionDirection.Add(insertionDirection);
            }
            HighVoltage = ch.HighVoltage;
            // The image ids are strings, so copying them into a new object fully separates the
            // two.
            HsgDirectionImage = new HsgDirectionImage();
            HsgDirectionImage.Limageid = ch.HsgDirectionImage.Limageid;
            HsgDirectionImage.Rimageid = ch.HsgDirectionImage.Rimageid;
            HsgDirectionImage.Upimageid = ch.HsgDirectionImage.Upimageid;
            HsgDirectionImage.Downimageid = ch.HsgDirectionImage.Downimageid;
            HsgDirectionImage.Frontimageid = ch.HsgDirectionImage.Frontimageid;
            HsgDirectionImage.Backimageid = ch.HsgDirectionImage.Backimageid;
            // Only the eight SizeValue references are copied, so both housings point at the same
            // SizeValue objects. WireInsDepth is copied by value.
            ConnectorSize = new ConnectorSize();
            ConnectorSize.WireInsDepth = ch.ConnectorSize.WireInsDepth;
            ConnectorSize.BaseConnector = ch.ConnectorSize.BaseConnector;
            ConnectorSize.BackHoldSlide = ch.ConnectorSize.BackHoldSlide;
            ConnectorSize.FrontHoldNCY = ch.ConnectorSize.FrontHoldNCY;
            ConnectorSize.FrontHoldLever = ch.ConnectorSize.FrontHoldLever;
            ConnectorSize.Socket = ch.ConnectorSize.Socket;
            ConnectorSize.Box = ch.ConnectorSize.Box;
			ConnectorSize.FormingJig = ch.ConnectorSize.FormingJig;
			ConnectorSize.FormingEndJig = ch.ConnectorSize.FormingEndJig;
			// This fresh instance is replaced on the next line by ch's JigSpecification, which is
			// assigned as it is.
			JigSpecification = new JigSpecification();
			JigSpecification = ch.JigSpecification;
		}

		/// <summary>
		/// Sets only these five values. The lists and sub-objects the parameterless constructor
		/// creates stay null, so such a housing can't go through Copy until they are filled.
		/// </summary>
		public ConnectorHousing(string description, string manufacturerId, string manufacturerNumber, string oemNumber, double weight)
		{
			Description = description;
			ManufacturerInfoId = manufacturerId;
			ManufacturerNumber = manufacturerNumber;
			OEMNumber = oemNumber;
			Weight = weight;
		}

		public string SubType { get; set; }
		public string GenderCode { get; set; }
		public int NumberOfCavities { get; set; }
		public double DiagonalLength { get; set; }
		public InsertionForce InsertionForce { get; set; }
		public InsertionSound InsertionSound { get; set; }
		public List<string> SubPartIds { get; set; }
		public List<string> RetainerIds { get; set; }
		public List<string> JointPartIds { get; set; }
		public BindingList<ComponentEO> ComponentEO { get; set; }
		public BindingList<FileData> FileInfos { get; set; }
		public List<string> ReworkKeys { get; set; }
		public string Tap025Connector { get; set; }
	    public List<InsertionDirection> TerminalInsertionDirection { get; set; }
        public bool HighVoltage { get; set; }
        public HsgDirectionImage HsgDirectionImage { get; set; }
        public ConnectorSize ConnectorSize { get; set; }
        public JigSpecification JigSpecification { get; set; }

		/// <summary>
		/// Returns a new housing with its own Id, built by the copy constructor.
		/// </summary>
		public ConnectorHousing Copy()
		{
			return new ConnectorHousing(this);
		}
	}

    /// <summary>
    /// Record kept in a housing's ComponentEO list. Each new record gets a fresh ObjectId string as
    /// ID and empty text fields.
    /// </summary>
    public class ComponentEO
    {
        public ComponentEO()
        {
            ID = ObjectId.GenerateNewId().ToString();
            EONO = "";
            Request = "";
            Approval = "";
            EODate = "";
            EOFileURL = "";
            EOFileName = "";
        }

        public string ID { get; set; }
        public string EONO { get; set; }
        public string Request { get; set; }
        public string Approval { get; set; }
        public string EODate { get; set; }
        public string EOFileURL { get; set; }
        public string EOFileName { get; set; }
    }

    /// <summary>
    /// File entry for a housing's FileInfos list, with a fresh ObjectId string as ID and empty
    /// description, name and URL.
    /// </summary>
    public class FileData
    {
        public FileData()
        {
            ID = ObjectId.GenerateNewId().ToString();
            FileDescription = "";
            FileName = "";
            FileURL = "";
        }

        public string ID { get; set; }
        public string FileDescription { get; set; }
        public string FileName { get; set; }
        public string FileURL { get; set; }
    }

    /// <summary>
    /// Five force readings and an Average, all starting at zero. Average is a stored value; nothing
    /// here computes it from the readings.
    /// </summary>
    public class InsertionForce
    {
        public InsertionForce()
        {
            this.Force_1 = 0.0;
            this.Force_2 = 0.0;
            this.Force_3 = 0.0;
            this.Force_4 = 0.0;
            this.Force_5 = 0.0;
            this.Average = 0.0;
        }

        public double Force_1 { get; set; }
        public double Force_2 { get; set; }
        public double Force_3 { get; set; }
        public double Force_4 { get; set; }
        public double Force_5 { get; set; }
        public double Average { get; set; }
    }

    /// <summary>
    /// Five sound readings and a stored Average, all starting at zero.
    /// </summary>
    public class InsertionSound
    {
        public InsertionSound()
        {
            this.Sound_1 = 0.0;
            this.Sound_2 = 0.0;
            this.Sound_3 = 0.0;
            this.Sound_4 = 0.0;
            this.Sound_5 = 0.0;
            this.Average = 0.0;
        }

        public double Sound_1 { get; set; }
        public double Sound_2 { get; set; }
        public double Sound_3 { get; set; }
        public double Sound_4 { get; set; }
        public double Sound_5 { get; set; }
        public double Average { get; set; }
    }

    /// <summary>
    /// Pairs a cavity number with a direction string; the defaults are 0 and empty.
    /// </summary>
    public class InsertionDirection
    {
        public InsertionDirection()
        {
            this.CavityNumber = 0;
            this.Direction = "";
        }

        public int CavityNumber { get; set; }
        public string Direction { get; set; }
    }

    /// <summary>
    /// Six image id strings, all empty to start.
    /// </summary>
    public class HsgDirectionImage
    {
        public HsgDirectionImage()
        {
            Limageid = "";
            Rimageid = "";
            Upimageid = "";
            Downimageid = "";
            Frontimageid = "";
            Backimageid = "";
        }

        public string Limageid { get; set; }
        public string Rimageid { get; set; }
        public string Upimageid { get; set; }
        public string Downimageid { get; set; }
        public string Frontimageid { get; set; }
        public string Backimageid { get; set; }
    }

    /// <summary>
    /// Eight SizeValue blocks plus a wire insertion depth. Each block is its own new object, so a
    /// default ConnectorSize shares nothing.
    /// </summary>
    public class ConnectorSize
    {
        public ConnectorSize()
        {
            BaseConnector = new SizeValue();
            BackHoldSlide = new SizeValue();
            FrontHoldNCY = new SizeValue();
            FrontHoldLever = new SizeValue();
            Socket = new SizeValue();
            Box = new SizeValue();
            FormingJig = new SizeValue();
            FormingEndJig = new SizeValue();
            WireInsDepth = 0.0;
        }

        public SizeValue BaseConnector { get; set; }
        public SizeValue BackHoldSlide { get; set; }
        public SizeValue FrontHoldNCY { get; set; }
        public SizeValue FrontHoldLever { get; set; }
        public SizeValue Socket { get; set; }
        public SizeValue Box { get; set; }
        public SizeValue FormingJig { get; set; }
        public SizeValue FormingEndJig { get; set; }
        public double WireInsDepth { get; set; }
    }

    /// <summary>
    /// Width, height and depth triple used by ConnectorSize, all zero by default.
    /// </summary>
    public class SizeValue
    {
        public SizeValue()
        {
            this.Width = 0.0;
            this.Height = 0.0;
            this.Depth = 0.0;
        }

        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }
    }
}
