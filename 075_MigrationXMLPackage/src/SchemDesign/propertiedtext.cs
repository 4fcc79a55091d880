/*
 * Holds one piece of text and its layout as plain mutable properties: the string itself, its
 * position, height, rotation and visibility, plus bounds and para sizes. Each property passes
 * straight to its field with no check, so zero or negative sizes are kept as given.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class propertiedtext
    {
        private string m_id;

        private string m_val;
        private double m_height;
        private double m_y;

        private double m_x;

        private bool m_visibility;
        private double m_boundsheight;
        private double m_boundswidth;
        private double m_paraH;
        private double m_paraW;
        private double m_rotation;
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public string val
        {
            get { return m_val; }
            set { m_val = value; }
        }
        public double height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        public double y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        public double x
        {
            get { return m_x; }
            set { m_x = value; }
        }
        public bool visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; }
        }
        public double boundsheight
        {
            get { return m_boundsheight; }
            set { m_boundsheight = value; }
        }
        public double boundswidth
        {
            get { return m_boundswidth; }
            set { m_boundswidth = value; }
        }
        public double paraH
        {
            get { return m_paraH; }
            set { m_paraH = value; }
        }
        public double paraW
        {
            get { return m_paraW; }
            set { m_paraW = value; }
        }
        public double rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }
        /// <summary>
        /// Every property gets a start value here. A new instance has empty id and val, all numbers
        /// at zero and visibility false, so no string reads as null until a caller assigns null.
        /// </summary>
        public propertiedtext()
        {
            id = "";
            val = "";
            height = 0;
            y = 0;
            x = 0;
            visibility = false;
            boundsheight = 0;
            boundswidth = 0;
            paraH = 0;
            paraW = 0;
            rotation = 0;
        }
    }
}
