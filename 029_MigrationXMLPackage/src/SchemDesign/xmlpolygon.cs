using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    /// <summary>
    /// Holds an ordered list of xmlPoint plus a visibility flag; a new polygon is hidden and has no
    /// points.
    /// </summary>
    public class xmlpolygon
    {
        public xmlpolygon()
        {
            this.visibility = false;
            this.list_Point = new List<xmlPoint>();
        }
        public bool visibility
        {
            get;
            set;
        }
        public List<xmlPoint> list_Point
        {
            get;
            set;
        }
    }
}
