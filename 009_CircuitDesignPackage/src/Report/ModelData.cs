/*
 * Groups the data gathered for one model: a connection, an entity pack, revision, type, quantity,
 * entity ids and a map from string keys to connection lists.
 */
namespace CircuitDesignPackage.Report
{
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Entity;
    using System;
    using System.Collections.Generic;

    public class ModelData
    {
        public ModelData()
        {
            this.SchmIdMap = new Dictionary<string, List<SchmConn>>();
            this.EntyIds = new List<string>();
            // Qty defaults to 1, not 0. Schm and Enty stay null until they are assigned.
            this.Qty = 1;
        }

        public SchmConn Schm { get; set; }

        public EntityPack Enty { get; set; }

        public int RevisionNumber { get; set; }

        public int Type { get; set; }

        public int Qty { get; set; }

        public List<string> EntyIds { get; set; }

        public Dictionary<string, List<SchmConn>> SchmIdMap { get; set; }
    }
}
