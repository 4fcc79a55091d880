/*
 * A Code that adds WireCode, ShieldCode and SpotCode strings; the constructor leaves these three
 * null.
 */
namespace WiringSystem.Model.Codes
{
    public class WireMaterialCode : Code
    {
        public WireMaterialCode() : base() { }

        public string WireCode { get; set; }
        public string ShieldCode { get; set; }
        public string SpotCode { get; set; }

    }
}
