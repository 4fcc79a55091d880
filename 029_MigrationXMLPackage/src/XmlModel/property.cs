namespace Migration.XMLPackage.XmlModel
{
    /// <summary>
    /// Name, type and value are all kept as strings, so numeric values must be formatted and parsed
    /// by the caller.
    /// </summary>
    public class property
    {
        public property()
        {
            this.name = "";
            this.type = "";
            this.val = "";
        }
        public string name { get; set; }
        public string type { get; set; }
        public string val { get; set; }
    }
    /// <summary>
    /// All fields default to empty strings, so an unset indicator still writes without nulls.
    /// </summary>
#if DUPLICATE_COPY // indicator builds from 075_MigrationXMLPackage/src/XmlModel/indicator.cs
    public class indicator
    {
        public indicator()
        {
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.nameindex = "";
            this.type = "";
        }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string nameindex { get; set; }
        public string type { get; set; }
    }
#endif
}
