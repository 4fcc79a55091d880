/*
 * Holds a polyline as a list of points plus a visibility flag. The constructor starts it hidden
 * with an empty, non-null point list, and the setters accept any value, including null.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class xmlpolyline
    {
        public xmlpolyline()
        {
            this.visibility = false;
            this.list_point = new List<xmlPoint>();
        }

        private bool m_visibility;

        public bool visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; }
        }

        private List<xmlPoint> m_list_point;

        public List<xmlPoint> list_point
        {
            get { return m_list_point; }
            set { m_list_point = value; }
        }
    }
}
