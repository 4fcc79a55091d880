/*
 * Holds one part-number row. A new row gets a fresh GUID string as its Id and empty text in every
 * other field.
 */
using System;

namespace CircuitDesignPresentor.Gui.Compare
{
    class PartNumberTable
    {
        public string Id { get; set; }
        public string Division { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string Circuit { get; set; }
        public string Remarks { get; set; }

        public PartNumberTable()
        {
            Id = Guid.NewGuid().ToString();
            Division = "";
            PartNumber = "";
            Description = "";
            Circuit = "";
            Remarks = "";
        }

        /// <summary>
        /// Does not chain to the blank constructor, so no new GUID is made. The copy keeps its
        /// source's Id, and PN must not be null.
        /// </summary>
        public PartNumberTable(PartNumberTable PN)
        {
            Id = PN.Id;
            Division = PN.Division;
            PartNumber = PN.PartNumber;
            Description = PN.Description;
            Circuit = PN.Circuit;
            Remarks = PN.Remarks;
        }
    }
}
