/*
 * Tube part with size specifications, FBD bundle specifications, a line type and rotation text.
 * ContainsSize checks a size against the specification list within a small tolerance.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
	public class Tube : Part
	{
		public string SubType { get; set; }
		public int LineType { get; set; }
		public string Rotate { get; set; }
		public List<TubeSpec> Specifications { get; set; }
        public List<FBDTubeSpec> FBDSpecifications { get; set; } 
		public string Unit { get; set; }
		public string FBDSymbolid { get; set; }
        public string FBDName { get; set; }

        public Tube()
		{
			SubType = "";
			LineType = 1;
			Rotate = "";
            Specifications = new List<TubeSpec>();
            FBDSpecifications = new List<FBDTubeSpec>();
			Unit = "";
			FBDSymbolid = "";
		    FBDName = "";
		}

        /// <summary>
        /// Uses the caller's list as Specifications without copying it, and leaves
        /// FBDSpecifications, FBDSymbolid and FBDName null. The given id replaces the one generated
        /// by the Part constructor.
        /// </summary>
        public Tube(string id, List<TubeSpec> specs, string subType, string alias, string description,
            int lineType, string materialcode, string rotate, string unit, double weight)
        {
            Id = id;
            Specifications = specs;
            SubType = subType;
            Alias = alias;
            Description = description;
            LineType = lineType;
            MaterialCode = materialcode;
            Rotate = rotate;
            Unit = unit;
            Weight = weight;
        }

        /// <summary>
        /// Returns true when checkSize lies strictly within 0.0001 of any specification's Size.
        /// With a Size of 6.0, a checkSize of 6.00005 matches and 6.0002 doesn't. An empty list
        /// gives false, and a null list throws.
        /// </summary>
        public bool ContainsSize(double checkSize)
        {
            for (int i = 0, count = Specifications.Count; i < count; i++)
            {
                var checkValue = Specifications[i].Size;

                var minValue = checkValue - 0.0001;
                var maxValue = checkValue + 0.0001;

                if (checkSize > minValue && checkSize < maxValue) return true;
            }
             
            return false;;
        }
	}

    /// <summary>
    /// One tube size with its weight, both zero to start.
    /// </summary>
    public class TubeSpec
    {
        public TubeSpec()
        {
            Size = 0.0;
            Weight = 0.0;
        }

        public double Size { get; set; }
        public double Weight { get; set; }
    }

    /// <summary>
    /// Bundle minimum and maximum with a thickness, all zero to start.
    /// </summary>
    public class FBDTubeSpec
    {
        public FBDTubeSpec()
        {
            BundleMin = 0.0;
            BundleMax = 0.0;
            Thickness = 0.0;
        }

        public double BundleMin { get; set; }
        public double BundleMax { get; set; }
        public double Thickness { get; set; }
    }
}
