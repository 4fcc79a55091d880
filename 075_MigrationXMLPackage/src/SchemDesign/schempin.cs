/*
 * Describes one schematic pin: an id, an x/y position, a visibility flag, a transform string, a
 * connection reference string and an attached attributetext. Every member is a read/write property
 * with no validation or derived values.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class schempin
    {
        #region ---点属性---
        private string _id;
        private double _y;
        private double _x;
        private bool _visibility;
        private string _transform;
        private string _connref;
        private attributetext _AttributeText;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public double y
        {
            get { return _y; }
            set { _y = value; }
        }
        public double x
        {
            get { return _x; }
            set { _x = value; }
        }
        public bool visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }
        public string transform
        {
            get { return _transform; }
            set { _transform = value; }
        }
        public string connref
        {
            get { return _connref; }
            set { _connref = value; }
        }
        public attributetext AttributeText
        {
            get { return _AttributeText; }
            set { _AttributeText = value; }
        }
        #endregion
        public schempin()
        {
            id = "";
            y = 0;
            x = 0;
            visibility = false;
            transform = "";
            connref = "";
            // Each pin gets its own attributetext instance, so two pins share one only if a caller
            // assigns the same object to both.
            AttributeText = new attributetext();
        }
    }
}
