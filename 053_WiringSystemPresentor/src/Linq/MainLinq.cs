/*
 * Result shape combining sum, max and min values with connector identity and DetailLinq rows.
 * DetailData is an IEnumerable, so a deferred query assigned to it runs again on each enumeration.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Linq
{
    public class MainLinq
    {
        public double Sum { get; set; }
        public int MaxValue { get; set; }
        public int MinValue { get; set; }
        public string ConnectorId {  get;  set; }
        public string ConnManufacturerID { get; set; }
        public int FromCount { get; set; }
        public string FromConnectorId { get; set; }
        public string FromConnManufacturerID { get; set; }
        public IEnumerable<DetailLinq> DetailData { get; set; }
    }
}
