/*
 * Holds one harness-and-option pair for a report, with its own generated Id.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Report
{
    public class OptionData : ICircuitEntity
    {
        public string Id { get; set; }
        public string Harness { get; set; }
        public string Option { get; set; }

        public OptionData()
        {
            Id = Generator.NewId();
            Harness = string.Empty;
            Option = string.Empty;
        }

        /// <summary>
        /// Chaining this() gives the entry a fresh generated Id; only Harness and Option come from
        /// the arguments.
        /// </summary>
        public OptionData(string hnc, string opt) : this()
        {
            Harness = hnc;
            Option = opt;
        }
    }
}
