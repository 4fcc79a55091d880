/*
 * Abstract base of the part classes, holding the catalogue fields they share and implementing the
 * repository's IEntity. Its constructor runs before any derived constructor, including the copy
 * constructors. As a result every new part object starts with a fresh Id, empty non-null strings,
 * zero sizes and Favorite false.
 */
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
	/// <summary>
	/// Part is base class general use.
	/// </summary>
	public abstract class Part : IEntity
	{
		protected Part()
		{
			// ObjectId.GenerateNewId gives a new id that is stored here as a string. The copy
			// constructors in these files don't overwrite it, so a copy never shares its Id with
			// its source.
			Id = ObjectId.GenerateNewId().ToString();
			Name = "";
			InternalNumber = "";
			OEMNumber = "";
			OEM2Number = "";
			OEMInfoId = "";
			SupplierNumber = "";
			SupplierInfoId = "";
			ManufacturerNumber = "";
			ManufacturerInfoId = "";
			MaterialType = "";
			MaterialCode = "";
			ColorCode = "";
			SymbolId = "";
			CostCode = "";
			CostNote = "";
            CostCodeH = "";
            CostNoteH = "";
            CostCodeB = "";
            CostNoteB = "";
			OCostCode = "";
			OCostNote = "";
			Alias = "";
			Description = "";
			Weight = 0.0;
			Width = 0.0;
			Height = 0.0;
			Depth = 0.0;
			TypeIdentity = "";
			Status = "";
			Series = "";
			Favorite = false;
		}

		public string Id { get; set; }
		public string Name { get; set; }
		public string InternalNumber { get; set; }
		public string OEMNumber { get; set; }
		public string OEM2Number { get; set; }
		public string OEMInfoId { get; set; }
		public string SupplierNumber { get; set; }
		public string SupplierInfoId { get; set; }
		public string ManufacturerNumber { get; set; }
		public string ManufacturerInfoId { get; set; }
		public string MaterialType { get; set; }
		public string MaterialCode { get; set; }
		public string ColorCode { get; set; }
		public string SymbolId { get; set; }
		public string CostCode { get; set; }
		public string CostNote { get; set; }
        public string CostCodeH { get; set; }
        public string CostNoteH { get; set; }
        public string CostCodeB { get; set; }
        public string CostNoteB { get; set; }
		public string OCostCode { get; set; }
		public string OCostNote { get; set; }
		public string Alias { get; set; }
		public string Description { get; set; }
		public string TypeIdentity { get; set; }
		public double Weight { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double Depth { get; set; }
		public string Status { get; set; }
		public string Series { get; set; }
		public bool Favorite { get; set; }
	}
}
