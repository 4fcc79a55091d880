// Written from its caller because no file of the tree held it: GenCstProcessor (053
// Report/Processor/GenCstProcessor.cs) keeps one DiffInfo per parent segment of a tube that is cut
// out of a sum length, and later turns it into a CST entry (tube or pad, tape material, tapping
// method, segment length, tube length).
namespace WiringSystem.Presentor.Report.Processor
{
    /// <summary>
    /// The taping of a segment that a tube piece is taken out of, and the tube piece's length.
    /// </summary>
    public class DiffInfo
    {
        /// <param name="method">Tapping method code of the segment (A and C concentrated, B intermittent).</param>
        /// <param name="material">Tape material code of the segment (H, O, P, Q, F, E, K ...).</param>
        /// <param name="segLength">Length of the segment.</param>
        /// <param name="length">Length of the tube piece.</param>
        /// <param name="subType">Sub type of the tube part; one containing "TUBE" is an inner tube, else a pad.</param>
        public DiffInfo(string method, string material, double segLength, double length, string subType)
        {
            Method = method;
            Material = material;
            SegLength = segLength;
            Length = length;
            SubType = subType;
        }

        public string Method { get; private set; }

        public string Material { get; private set; }

        public double SegLength { get; private set; }

        public double Length { get; private set; }

        public string SubType { get; private set; }
    }
}
