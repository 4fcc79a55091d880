/*
 * General terminal part. It adds plating, a wire count, a cross-section range, strip length,
 * thickness and extra cross-section ranges (SCSA, each paired with a wire count) to Part, plus
 * refuseWires and correctWires lists. Copy goes through the copy constructor, which carries over
 * the catalogue values but starts both wire lists empty.
 */
using System.Collections.Generic;
using MongoRepository;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
	public class GeneralTerminal : Part
	{
		public GeneralTerminal()
		{
			SubType = "";
			PlatingMaterial = "";
			AllowedNumberOfWires = 0;
			CrossSectionArea = new ValueRange();
			WireStripLength = 0.0;
			VoltageCurrentCapacity = "";
			Thickness = 0.0;
			SupplementaryCrossSectionAreas = new List<SCSA>();
			refuseWires = new List<string>();
			correctWires = new List<string>();
		}

		/// <summary>
		/// This overload starts from the default values, so CrossSectionArea and the lists are set.
		/// </summary>
		public GeneralTerminal(string inNum, string manufactId, string maunfactNo,
			string oemNo, string desc, string type, double weight)
			: this()
		{
			InternalNumber = inNum;
			ManufacturerInfoId = manufactId;
			ManufacturerNumber = maunfactNo;
			OEMNumber = oemNo;
			Description = desc;
			TypeIdentity = type;
			Weight = weight;
		}

		public GeneralTerminal(GeneralTerminal gt)
		{
			Name = gt.Name;
			InternalNumber = gt.InternalNumber;
			OEMNumber = gt.OEMNumber;
			OEM2Number = gt.OEM2Number;
			OEMInfoId = gt.OEMInfoId;
			SupplierNumber = gt.SupplierNumber;
			SupplierInfoId = gt.SupplierInfoId;
			ManufacturerNumber = gt.ManufacturerNumber;
			ManufacturerInfoId = gt.ManufacturerInfoId;
			MaterialType = gt.MaterialType;
			MaterialCode = gt.MaterialCode;
			ColorCode = gt.ColorCode;
			SymbolId = gt.SymbolId;
			CostCode = gt.CostCode;
			CostNote = gt.CostNote;
			Alias = gt.Alias;
			Description = gt.Description;
			Weight = gt.Weight;
			Width = gt.Width;
			Height = gt.Height;
			Depth = gt.Depth;
			TypeIdentity = gt.TypeIdentity;
			Status = gt.Status;

			SubType = gt.SubType;
			PlatingMaterial = gt.PlatingMaterial;
			AllowedNumberOfWires = gt.AllowedNumberOfWires;
			// Builds a new ValueRange from the source bounds instead of reusing the source object.
			CrossSectionArea = new ValueRange(gt.CrossSectionArea.Minimum, gt.CrossSectionArea.Maximum);
			WireStripLength = gt.WireStripLength;
			VoltageCurrentCapacity = gt.VoltageCurrentCapacity;
			Thickness = gt.Thickness;
			Series = gt.Series;
			Favorite = gt.Favorite;
			SupplementaryCrossSectionAreas = new List<SCSA>();
			// The list is new, but the SCSA objects are the same ones. SCSA is a class, so
			// changing an entry's range or wire count through one terminal shows in the other.
			foreach (SCSA scsa in gt.SupplementaryCrossSectionAreas)
			{
				SupplementaryCrossSectionAreas.Add(scsa);
			}
			// The copy doesn't take over the source's refuseWires and correctWires entries; both
			// lists start empty.
			refuseWires = new List<string>();
			correctWires = new List<string>();
		}

		public string SubType { get; set; }
		public string PlatingMaterial { get; set; }
		public int AllowedNumberOfWires { get; set; }
		public ValueRange CrossSectionArea { get; set; }
		public double WireStripLength { get; set; }
		public string VoltageCurrentCapacity { get; set; }
		public double Thickness { get; set; }
		/// <summary>
		/// No constructor here sets IncorrectWire, so it stays null until it is assigned.
		/// </summary>
		public string IncorrectWire { get; set; }
		public List<SCSA> SupplementaryCrossSectionAreas { get; set; }
		public List<string> refuseWires { get; set; }
		public List<string> correctWires { get; set; }

		public GeneralTerminal Copy()
		{
			return new GeneralTerminal(this);
		}

		/// <summary>
		/// One extra cross-section range paired with a wire count; it starts as an empty range and
		/// zero.
		/// </summary>
		public class SCSA
		{
			public SCSA()
			{
				CrossSectionArea = new ValueRange();
				NumberOfWire = 0;
			}

			public ValueRange CrossSectionArea { get; set; }
			public int NumberOfWire { get; set; }
		}
	}
}
