/*
 * Mutable record of one text item's id, property name, position, height, rotation and visibility,
 * with defaults that leave nothing null.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class proptext
    {
        public string id { get; set; }
        public double height { get; set; }
        public double y { get; set; }
        public double x { get; set; }
        public bool visibility { get; set; }
        public double rotation { get; set; }
        public string propname { get; set; }


        public proptext()
        {
            this.id = "";
            this.height = 0;
            this.y = 0;
            this.x = 0;
            // Text starts hidden, so a caller must set visibility to true for it to count as
            // shown.
            this.visibility = false;
            this.rotation = 0;
            this.propname = "";
        }

    }

}
