/*
 * Grid row for a part with an internal number, manufacturer number and description, set in that
 * order by the constructor and stored as given.
 */
namespace WiringSystem.Presentor.Library_UI_UserControl
{
    public class SubMaster
    {
        public string InternalNumber {get; set;}
        public string ManufacturerNumber { get; set; }
        public string Description { get; set; }

        public SubMaster(string mInternalNumber, string mManufacturerNumber, string mDescription)
        {
            InternalNumber = mInternalNumber;
            ManufacturerNumber = mManufacturerNumber;
            Description = mDescription;
        }

    }
}
