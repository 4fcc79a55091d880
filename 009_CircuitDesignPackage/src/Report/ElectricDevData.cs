/*
 * Holds a type string and a two-level map that runs from two string keys down to lists of circuit
 * entities, and sets both to empty, non-null values.
 */
namespace CircuitDesignPackage.Report
{
    using CircuitDesignPackage.Document;
    using System;
    using System.Collections.Generic;

    public class ElectricDevData
    {
        public ElectricDevData()
        {
            this.Type = string.Empty;
            this.Devices = new Dictionary<string, Dictionary<string, List<ICircuitEntity>>>();
        }

        private string Type { get; set; }

        private Dictionary<string, Dictionary<string, List<ICircuitEntity>>> Devices { get; set; }
    }
}
