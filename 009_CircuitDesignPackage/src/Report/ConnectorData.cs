/*
 * Holds one connector's report row: design and harness ids, the connector's name and three
 * part-number strings. The constructors fill it from defaults, from a LibraryBasis record, or from
 * another ConnectorData.
 */
using CircuitDesignPackage.Document;
using NetDataPkg.LibBaseData;

namespace CircuitDesignPackage.Report
{
    public class ConnectorData : ICircuitEntity
    {
        public string DesignId { get; set; }
        public string Id { get; set; }
        public string Harness { get; set; }
        public string Name { get; set; }
        public string Series { get; set; }
        public string QUARIRENPartNumber { get; set; }
        public string VendorPartNumber { get; set; }

        public ConnectorData()
        {
            DesignId = string.Empty;
            // Every string starts empty rather than null; only Id gets a value, from
            // Generator.NewId(), and the other constructors overwrite it.
            Id = Generator.NewId();
            Harness = string.Empty;
            Name = string.Empty;
            Series = string.Empty;
            QUARIRENPartNumber = string.Empty;
            VendorPartNumber = string.Empty;
        }

        public ConnectorData(string dgnId, string id, string hnc, string name,
            LibraryBasis lb) : this()
        {
            DesignId = dgnId;
            Id = id;
            Harness = hnc;
            Name = name;

            // With a null lb, the three part-number fields keep the empty strings set by this().
            // Series comes from PARTNo, the QUARIREN number from CustomerNo, and the vendor number
            // from SerialNo.
            if (lb != null)
            {
                Series = lb.PARTNo;
                QUARIRENPartNumber = lb.CustomerNo;
                VendorPartNumber = lb.SerialNo;
            }
        }

        /// <summary>
        /// Copies all seven properties, Id included, so the copy carries the same Id as cd; a null
        /// cd throws NullReferenceException.
        /// </summary>
        public ConnectorData(ConnectorData cd) : this()
        {
            DesignId = cd.DesignId;
            Id = cd.Id;
            Harness = cd.Harness;
            Name = cd.Name;
            Series = cd.Series;
            QUARIRENPartNumber = cd.QUARIRENPartNumber;
            VendorPartNumber = cd.VendorPartNumber;
        }
    }
}
