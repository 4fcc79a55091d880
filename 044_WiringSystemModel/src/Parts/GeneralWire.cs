/*
 * General wire part. It adds cross-section, outside diameter and joint cross-section, bend radius,
 * shield diameter, core and wire counts and a list of color codes to Part. The parameterless and
 * eight-argument constructors both leave ColorCodes as an empty list. Copy goes through the copy
 * constructor, which copies the fields it lists and gives the copy a fresh Id.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Model.Parts
{
	public class GeneralWire : Part
	{
		/// <summary>
		/// NumberOfWires isn't set here, so it keeps the int default of 0.
		/// </summary>
		public GeneralWire()
		{
			Abbrevation = "";
			SpotMaterialCode = "";
			CrossSectionArea = 0.0;
			OutsideDiameter = 0.0;
			JointCrossSectionArea = 0.0;
			BendRadius = 0.0;
			ShieldDiameter = 0.0;
			NumberOfCores = 0;
			ColorCodes = new List<string>();
		}

		/// <summary>
		/// This overload starts ColorCodes as an empty list, which the copy constructor iterates.
		/// </summary>
		public GeneralWire(string mc, double csa, string mfId, double od, double jcsa,
			string smc, string abb, double weight)
		{
			MaterialCode = mc;
			CrossSectionArea = csa;
			ManufacturerInfoId = mfId;
			OutsideDiameter = od;
			JointCrossSectionArea = jcsa;
			SpotMaterialCode = smc;
			Abbrevation = abb;
			Weight = weight;
			ColorCodes = new List<string>();
		}

		public GeneralWire(GeneralWire gw)
		{
			Name = gw.Name;
			InternalNumber = gw.InternalNumber;
			OEMNumber = gw.OEMNumber;
			OEM2Number = gw.OEM2Number;
			OEMInfoId = gw.OEMInfoId;
			SupplierNumber = gw.SupplierNumber;
			SupplierInfoId = gw.SupplierInfoId;
			ManufacturerNumber = gw.ManufacturerNumber;
			ManufacturerInfoId = gw.ManufacturerInfoId;
			MaterialType = gw.MaterialType;
			MaterialCode = gw.MaterialCode;
			ColorCode = gw.ColorCode;
			SymbolId = gw.SymbolId;
			CostCode = gw.CostCode;
			CostNote = gw.CostNote;
			Alias = gw.Alias;
			Description = gw.Description;
			Weight = gw.Weight;
			Width = gw.Width;
			Height = gw.Height;
			Depth = gw.Depth;
			TypeIdentity = gw.TypeIdentity;
			Status = gw.Status;
			Series = gw.Series;
			Favorite = gw.Favorite;

			Abbrevation = gw.Abbrevation;
			SpotMaterialCode = gw.SpotMaterialCode;
			CrossSectionArea = gw.CrossSectionArea;
			OutsideDiameter = gw.OutsideDiameter;
			JointCrossSectionArea = gw.JointCrossSectionArea;
			BendRadius = gw.BendRadius;
			ShieldDiameter = gw.ShieldDiameter;
			NumberOfCores = gw.NumberOfCores;
			NumberOfWires = gw.NumberOfWires;
			ColorCodes = new List<string>();
			// The color codes are strings, so the new list is fully separate from the source's.
			foreach (string codes in gw.ColorCodes)
			{
				ColorCodes.Add(codes);
			}
		}

		public int NumberOfCores { get; set; }
		public double CrossSectionArea { get; set; }
		public double OutsideDiameter { get; set; }
		public double JointCrossSectionArea { get; set; }
		public double BendRadius { get; set; }
		public double ShieldDiameter { get; set; }
		public string Abbrevation { get; set; }
		public string SpotMaterialCode { get; set; }
		public int NumberOfWires { get; set; }
		public List<string> ColorCodes { get; set; }

		/// <summary>
		/// Returns a new wire built by the copy constructor, with an Id distinct from this one.
		/// </summary>
		public GeneralWire Copy()
		{
			return new GeneralWire(this);
		}
	}
}
