/*
 * Data row for a connector part holding manufacturer number, internal number, series name and
 * cavity count. The constructor sets them in that order, and all stay publicly settable.
 */
namespace WiringSystem.Presentor.Library_UI_UserControl
{
    public class ConnectorMaster
    {
        public string ManufacturerNumber { get; set; }
        public string InternalNumber { get; set; }
        public string SeriesName { get; set; }
        public int Cavity { get; set; }

        public ConnectorMaster(string mfNum, string itnNum, string seriesNm, int cavityNum)
        {
            ManufacturerNumber = mfNum;
            InternalNumber = itnNum;
            SeriesName = seriesNm;
            Cavity = cavityNum;
        }
    }
}
