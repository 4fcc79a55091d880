/*
 * Holds a rectangle as x, y, width and height in doubles, with an id, a visibility flag and a
 * transform string.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlRectangle
    {
        /// <summary>
        /// A new rectangle is hidden and zero-sized at (0, 0), with id and transform set to ""
        /// rather than null.
        /// </summary>
        public xmlRectangle()
        {
            this.id = "";
            this.height = 0;
            this.width = 0;
            this.y = 0;
            this.x = 0;
            this.visibility = false;
            // transform is stored as plain text, and nothing here parses or applies it.
            this.transform = "";
        }
        public string id
        {
            get;
            set;
        }
        public double height
        {
            get;
            set;
        }
        public double width
        {
            get;
            set;
        }
        public double y
        {
            get;
            set;
        }
        public double x
        {
            get;
            set;
        }
        public bool visibility
        {
            get;
            set;
        }
        public string transform
        {
            get;
            set;
        }
    }
}
