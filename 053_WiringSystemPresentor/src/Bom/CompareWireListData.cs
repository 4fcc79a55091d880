/*
 * One wire list row for comparison: a Result, the wire's identity, material, size, colour and
 * codes, then FromConnectorId, FromPin and FromT with their matching To members, all as strings.
 */
namespace WiringSystem.Presentor.Bom
{
    public class CompareWireListData
    {
        public string Result { get; set; }
        public string Wire { get; set; }
        public string Sub { get; set; }
        public string MAT { get; set; }
        public string SQUA { get; set; }
        public string COL { get; set; }
        public string APP_CODE { get; set; }
        public string HC { get; set; }
        public string Material { get; set; }
        public string Pair { get; set; }
        public string FromConnectorId { get; set; }
        public string FromPin { get; set; }
        public string FromT { get; set; }
        public string ToConnectorId { get; set; }
        public string ToPin { get; set; }
        public string ToT { get; set; }
        public string InternalNumber { get; set; }
        public string Wiretype { get; set; }
        public string AddLength { get; set; }

        /// <summary>
        /// Sets nothing, so every property starts null.
        /// </summary>
        public CompareWireListData() { }
    }     
}
