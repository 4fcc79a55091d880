/*
 * Plain data holder for a connector's identifiers. The constructor sets Key and the three part
 * numbers to empty strings and Revision to "1", while Name and LibKey start as null.
 */
using System;

namespace ProjectSystem.Util
{
    public class ConnectorSpec
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ConnectorSpec()
        {
            this.Key = String.Empty;
            this.PartNumber = String.Empty;
            this.CustomerPartNumber = String.Empty;
            this.VendorPartNumber = String.Empty;
            this.Revision = "1";
        }

        public string Key
        { get; set; }

        public string Name
        { get; set; }

        public string PartNumber
        { get; set; }

        public string CustomerPartNumber
        { get; set; }

        public string VendorPartNumber
        { get; set; }

        public string LibKey
        { get; set; }

        public string Revision
        { get; set; }
    }    
}
