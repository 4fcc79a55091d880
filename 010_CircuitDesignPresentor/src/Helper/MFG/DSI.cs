/*
 * Three mutable record classes, each exposing its values only through get/set properties over
 * private fields, with no validation or computation, so whatever a caller assigns is stored as is.
 * Their constructors give most properties a default: strings start empty, numbers at zero, points
 * at (0, 0). Node names are plain strings, so any matching between a segment's nodes and an
 * insulation's nodes is left to the code that fills them.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Holds two named end nodes, a PointD for each end and an integer Length; Length is stored
    /// separately and is not derived from the two points, so moving a point leaves it unchanged.
    /// </summary>
    public class DSI_Segment
    {
        /// <summary>
        /// Each end gets its own new PointD at the origin, so a new segment never has a null point.
        /// </summary>
        public DSI_Segment()
        {
            fr_node = "";
            fr_Point = new PointD(0, 0);
            to_node = "";
            to_Point = new PointD(0, 0);
            Length = 0;
        }

        string m_fr_node;
        public string fr_node
        {
            get { return m_fr_node; }
            set { m_fr_node = value; }
        }

        PointD m_fr_Point;
        public PointD fr_Point
        {
            get { return m_fr_Point; }
            set { m_fr_Point = value; }
        }
        string m_to_node;
        public string to_node
        {
            get { return m_to_node; }
            set { m_to_node = value; }
        }

        PointD m_to_Point;
        public PointD to_Point
        {
            get { return m_to_Point; }
            set { m_to_Point = value; }
        }

        int m_Length;
        public int Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }

    /// <summary>
    /// Holds a category both as text and as cat_int; these are separate fields and nothing here
    /// keeps them in agreement.
    /// </summary>
    public class DSI_insulation
    {
        public DSI_insulation()
        {
            fr_node = "";
            to_node = "";
            internalNumber = "";
            oemNumber = "";
            manufacturerNumber = "";
            layer = 0;
            protection = "";
            Length = 0;
            category = "";
            cat_int = 0;
            sizeStr = "";
            // isTube is the only default here that is not empty or zero, so a new insulation
            // counts as a tube until a caller sets it to false.
            isTube = true;
        }


        string m_fr_node;
        public string fr_node
        {
            get { return m_fr_node; }
            set { m_fr_node = value; }
        }

        string m_to_node;
        public string to_node
        {
            get { return m_to_node; }
            set { m_to_node = value; }
        }

        int m_layer;
        public int layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }
        string m_protection;
        public string protection
        {
            get { return m_protection; }
            set { m_protection = value; }
        }

        string m_internalNumber;
        public string internalNumber
        {
            get { return m_internalNumber; }
            set { m_internalNumber = value; }
        }

        string m_oemNumber;
        public string oemNumber
        {
            get { return m_oemNumber; }
            set { m_oemNumber = value; }
        }

        string m_manufacturerNumber;
        public string manufacturerNumber
        {
            get { return m_manufacturerNumber; }
            set { m_manufacturerNumber = value; }
        }

        int m_Length;
        public int Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        string m_category;
        public string category
        {
            get { return m_category; }
            set { m_category = value; }
        }
        int m_cat_int;
        public int cat_int
        {
            get { return m_cat_int; }
            set { m_cat_int = value; }
        }

        bool m_isTube;
        public bool isTube
        {
            get { return m_isTube; }
            set { m_isTube = value; }
        }

        string m_sizeStr;
        public string sizeStr
        {
            get { return m_sizeStr; }
            set { m_sizeStr = value; }
        }

        /// <summary>
        /// The constructor does not set moduleFrom, so unlike the other strings it stays null until
        /// assigned, and readers must allow for that.
        /// </summary>
        string m_moduleFrom;
        public string moduleFrom
        {
            get { return m_moduleFrom; }
            set { m_moduleFrom = value; }
        }
    }

    public class DSI_multicore
    {
        public DSI_multicore()
        {
            multicoreName = "";
            // includeBOM is text rather than a bool and defaults to "Yes"; any other spelling a
            // caller stores is kept unchanged.
            includeBOM = "Yes";
            material = "";
            sheathed = "";
            wireInfo = "";
            length = 0;
        }

        string m_multicoreName;
        public string multicoreName
        {
            get { return m_multicoreName; }
            set { m_multicoreName = value; }
        }

        string m_includeBOM;
        public string includeBOM
        {
            get { return m_includeBOM; }
            set { m_includeBOM = value; }
        }

        string m_material;
        public string material
        {
            get { return m_material; }
            set { m_material = value; }
        }
        string m_sheathed;
        public string sheathed
        {
            get { return m_sheathed; }
            set { m_sheathed = value; }
        }
        int m_length;
        public int length
        {
            get { return m_length; }
            set { m_length = value; }
        }
        string m_wireInfo;
        public string wireInfo
        {
            get { return m_wireInfo; }
            set { m_wireInfo = value; }
        }
    }
}
