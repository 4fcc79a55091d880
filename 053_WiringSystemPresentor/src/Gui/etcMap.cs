namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// Holds an internal number and material type as public, writable strings.
    /// </summary>
    public class etcMap
    {
        public string InternalNumber;

        public string MaterialType;
        /// <summary>
        /// 构造
        /// </summary>
        public etcMap()
        {
            // Both fields start as empty strings rather than null.
            this.InternalNumber = "";
            this.MaterialType = "";
        }
    }
}
