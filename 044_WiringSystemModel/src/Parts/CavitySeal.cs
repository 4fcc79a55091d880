/*
 * Cavity seal part that adds an outside-diameter range, a list of allowed general-wire ids and
 * extra diameter ranges to the common Part fields. The parameterless constructor creates all
 * three. Copy goes through the copy constructor, which gets a fresh Id from the Part constructor
 * instead of taking the source's.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
	public class CavitySeal : Part
	{
		public CavitySeal()
		{
			OutsideDiameter = new ValueRange();
			AllowableGeneralWireIds = new List<string>();
			SupplementaryDiameters = new List<ValueRange>();
		}

		public CavitySeal(CavitySeal cs)
		{
			Name = cs.Name;
			InternalNumber = cs.InternalNumber;
			OEMNumber = cs.OEMNumber;
			OEM2Number = cs.OEM2Number;
			OEMInfoId = cs.OEMInfoId;
			SupplierNumber = cs.SupplierNumber;
			SupplierInfoId = cs.SupplierInfoId;
			ManufacturerNumber = cs.ManufacturerNumber;
			ManufacturerInfoId = cs.ManufacturerInfoId;
			MaterialType = cs.MaterialType;
			MaterialCode = cs.MaterialCode;
			ColorCode = cs.ColorCode;
			SymbolId = cs.SymbolId;
			CostCode = cs.CostCode;
			CostNote = cs.CostNote;
			Alias = cs.Alias;
			Description = cs.Description;
			Weight = cs.Weight;
			Width = cs.Width;
			Height = cs.Height;
			Depth = cs.Depth;
			TypeIdentity = cs.TypeIdentity;
			Status = cs.Status;
			// A new ValueRange is built from the bounds, so the copy gets its own OutsideDiameter
			// object.
			OutsideDiameter = new ValueRange(cs.OutsideDiameter.Minimum, cs.OutsideDiameter.Maximum);
			AllowableGeneralWireIds = new List<string>(cs.AllowableGeneralWireIds);
			SupplementaryDiameters = new List<ValueRange>();
			foreach (ValueRange diameter in cs.SupplementaryDiameters)
			{
				// The list is new, but each entry is added as it stands.
				SupplementaryDiameters.Add(diameter);
			}
		}

		/// <summary>
		/// Doesn't set OutsideDiameter or the two lists, so they stay null. The copy constructor
		/// reads all three.
		/// </summary>
		public CavitySeal(string inNum, string mfId, string mfNum, string oemNum, string desc, string type, double weight)
		{
			InternalNumber = inNum;
			ManufacturerInfoId = mfId;
			ManufacturerNumber = mfNum;
			OEMNumber = oemNum;
			Description = desc;
			TypeIdentity = type;
			Weight = weight;
		}

		public ValueRange OutsideDiameter { get; set; }
		public List<string> AllowableGeneralWireIds { get; set; }
		public List<ValueRange> SupplementaryDiameters { get; set; }

		public CavitySeal Copy()
		{
			return new CavitySeal(this);
		}
	}
}
