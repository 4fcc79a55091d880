/*
 * Plain holder for one part's internal number, type identity, manufacturer, manufacturer number
 * and description, all set to empty strings by the constructor so none starts null.
 */
namespace WiringSystem.Presentor.Bom
{
    public class dbPart
    {
        public dbPart()
        {
            InternalNumber = "";
            TypeIdentity = "";
            Manufacturer = "";
            ManufacturerNumber = "";
            Description = "";
        }

        public string InternalNumber { get; set; }
        public string TypeIdentity { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Description { get; set; }
    }
}
