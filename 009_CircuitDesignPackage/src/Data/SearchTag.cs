/*
 * Gathers the string keys for search tags and fields as public constants, so callers share one
 * spelling; every value matches its constant's name except PartNo.
 */
using System;
using System.Windows.Forms;

namespace CircuitDesignPackage.Data
{
    public class SearchTag
    {
        public const string AllItem = "AllItem";

        public const string CombiNumber = "CombiNumber";
        public const string SerialNumber = "SerialNumber";

        public const string Status = "Status";
        public const string Activated = "Activated";
        public const string Discontinued = "Discontinued";

        public const string Id = "Id";
        public const string Manufacturer = "Manufacturer";
        public const string Cost = "Cost";
        public const string Domain = "Domain";
        public const string Type = "Type";
        public const string SubType = "SubType";
        public const string Page = "Page";
        public const string PartName = "PartName";

        /// <summary>
        /// The value is spelled "PARTNo", so a case-sensitive comparison against this constant only
        /// matches that exact casing.
        /// </summary>
        public const string PartNo = "PARTNo";
        public const string PartNumber = "PartNumber";
        public const string SerialNo = "SerialNo";
        public const string Number = "Number";
        public const string Description = "Description";

        public const string Obsolete = "Obsolete";
        public const string Date = "Date";
        public const string User = "User";

        public const string Deleted = "Deleted";

    }
}
