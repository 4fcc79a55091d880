/*
 * Two-level result shapes. A Master per from-connector carries its count and manufacturer id and
 * holds DetailLinq rows for its to-connectors, each row naming its parent connector so it can be
 * matched back.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Linq
{
    public class Master
    {
        public int FromCount { get; set; }
        public string FromConnectorId { get; set; }
        public string FromConnManufacturerID { get; set; }
        public IEnumerable<DetailLinq> DetailData { get; set; }
    }

    public class DetailLinq
    {
        public string parentConnectorId { get;set;}
        public int ToCount { get; set; }
        public string ToConnectorId { get; set; }
        public string ToConnManufacturerID { get; set; }
    }
}
