/*
 * Tape part with a length, a unit string and an IntARGB integer added to Part.
 */
namespace WiringSystem.Model.Parts
{
	public class Tape : Part
	{
		public Tape()
		{
			Length = 0.0;
			Unit = "";
			IntARGB = 0;
		}

		/// <summary>
		/// Copies only these eight values. It doesn't chain to Tape(), so Unit stays null and
		/// IntARGB stays 0 in the copy.
		/// </summary>
		public Tape(Tape oldTape)
		{
			InternalNumber = oldTape.InternalNumber;
			Description = oldTape.Description;
			ManufacturerInfoId = oldTape.ManufacturerInfoId;
			ManufacturerNumber = oldTape.ManufacturerNumber;
			OEMNumber = oldTape.OEMNumber;
			TypeIdentity = oldTape.TypeIdentity;
			Length = oldTape.Length;
			Weight = oldTape.Weight;
		}

		public double Length { get; set; }
		public string Unit { get; set; }
		public int IntARGB { get; set; }
	}
}
