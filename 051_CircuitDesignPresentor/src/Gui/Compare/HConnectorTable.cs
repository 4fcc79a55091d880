/*
 * Flattens a ConnectorData record into five strings (harness, name, part number, series, customer
 * number) for tabular display. The parameterless constructor starts every field as an empty
 * string. The ConnectorData constructor runs it first through this() and then overwrites each
 * field. ConvertHctTOList returns the fields in the same order as ColumnHeaderType.ConnHeader, so
 * its output lines up with those headers.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
// using CircuitDesignPresentor.source.Datas; (no file declares this namespace)
using Lemonade.Mathmatics;
using NetDataAccess;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class HConnectorTable
    {
        public string Harness { get; set; }

        public string Name { get; set; }

        public string PartNumber { get; set; }

        public string Series { get; set; }

        public string CustomerNumber { get; set; }

        public HConnectorTable()
        {
            Harness = "";
            Name = "";
            PartNumber = "";
            Series = "";
            CustomerNumber = "";
        }

        /// <summary>
        /// CustomerNumber is taken from QUARIRENPartNumber and PartNumber from VendorPartNumber.
        /// </summary>
        public HConnectorTable(ConnectorData conn) : this()
        {
            Harness = conn.Harness;
            Name = conn.Name;
            PartNumber = conn.VendorPartNumber;
            Series = conn.Series;
            CustomerNumber = conn.QUARIRENPartNumber;
        }

        /// <summary>
        /// Reads from the argument c rather than from this instance, so it can flatten any
        /// HConnectorTable.
        /// </summary>
        public List<string> ConvertHctTOList(HConnectorTable c)
        {
            List<string> list = new List<string>
            {
                c.Harness,
                c.Name,
                c.PartNumber,
                c.Series,
                c.CustomerNumber
            };
            return list;
        }
    }
}
