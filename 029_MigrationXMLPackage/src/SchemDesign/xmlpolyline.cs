using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    /// <summary>
    /// Matches xmlpolygon, but its list property is spelled list_point with a lower-case p, so
    /// shared code must use each name.
    /// </summary>
    public class xmlpolyline
    {
        public xmlpolyline()
        {
            this.visibility = false;
            this.list_point = new List<xmlPoint>();
        }
        public bool visibility
        {
            get;
            set;
        }
        public List<xmlPoint> list_point
        {
            get;
            set;
        }
    }
}
