/*
 * Holds the placement and formatting values of one piece of attribute text as plain mutable
 * properties: position, height, rotation, visibility, a name reference, and justification, font
 * and style strings. Every property reads and writes its backing field directly, with no
 * validation, range check or change notification, so each value is kept exactly as set.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class attributetext
    {
        private string m_id;
        private double m_height;
        private double m_y;

        private double m_x;

        private bool m_visibility;
        private double m_rotation;
        private string m_nameref;

        private bool m_autoflip;
        private string m_style;
        private string m_font;
        private string m_vjust;
        private string m_hjust;
        private bool m_recenter;

        public string id
        {
            get { return m_id; }
            set { m_id = value; }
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
        public double rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }
        public string nameref
        {
            get { return m_nameref; }
            set { m_nameref = value; }
        }

        public bool autoflip
        {
            get { return m_autoflip; }
            set { m_autoflip = value; }
        }

        public string style
        {
            get { return m_style; }
            set { m_style = value; }
        }
        public string font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        public string vjust
        {
            get { return m_vjust; }
            set { m_vjust = value; }
        }
        public string hjust
        {
            get { return m_hjust; }
            set { m_hjust = value; }
        }
        public bool recenter
        {
            get { return m_recenter; }
            set { m_recenter = value; }
        }

        /// <summary>
        /// Only the first seven properties get start values here. After construction id and nameref
        /// are empty strings, but style, font, vjust and hjust are still null, and autoflip and
        /// recenter are false only by field default, so code reading those strings must allow for
        /// null.
        /// </summary>
        public attributetext()
        {
            id = "";
            height = 0;
            y = 0;
            x = 0;
            visibility = false;
            rotation = 0;
            nameref = "";
        }
    }
}
