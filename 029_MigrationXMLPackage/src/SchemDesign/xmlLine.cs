/*
 * Holds a line segment from (x1, y1) to (x2, y2) plus a visibility flag, stored as doubles with
 * public setters.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlLine
    {
        /// <summary>
        /// A new line is a hidden, zero-length segment at (0, 0).
        /// </summary>
        public xmlLine()
        {
            this.visibility = false;
            this.y2 = 0;
            this.x2 = 0;
            this.y1 = 0;
            this.x1 = 0;
        }
        public bool visibility
        {
            get;
            set;
        }
        public double y2
        {
            get;
            set;
        }
        public double x2
        {
            get;
            set;
        }
        public double y1
        {
            get;
            set;
        }
        public double x1
        {
            get;
            set;
        }
    }
}
