// Written from its callers (008 library editor: WireCodeTableController, ucWireCodeListTable,
// ucWireObj) because no file of the tree declares it; members are those the callers use.
using System.Collections.Generic;

namespace NetDataPkg
{
    /// <summary>
    /// The stored wire code list: one document (id "WireCodeId") holding every wire code the wire
    /// code table saves, read back by the table and by the wire editor's code choice.
    /// </summary>
    public class WireCodeInfo : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public WireCodeInfo()
        {
            Id = "WireCodeId";
            WireCodes = new List<WireCode>();
        }

        public string Id { get; set; }

        public List<WireCode> WireCodes { get; set; }
    }

    /// <summary>
    /// One row of the wire code table: the code (a wire part number) and the wire it stands for,
    /// every field as the grid shows it.
    /// </summary>
    public class WireCode
    {
        public WireCode()
        {
            Code = string.Empty;
            Desc = string.Empty;
            Unit = string.Empty;
            Material = string.Empty;
            CSA = string.Empty;
            Color = string.Empty;
            MinOutSideDiameter = string.Empty;
            MaxOutSideDiameter = string.Empty;
        }

        public string Code { get; set; }
        public string Desc { get; set; }
        public string Unit { get; set; }
        public string Material { get; set; }
        public string CSA { get; set; }
        public string Color { get; set; }
        public string MinOutSideDiameter { get; set; }
        public string MaxOutSideDiameter { get; set; }
    }
}
