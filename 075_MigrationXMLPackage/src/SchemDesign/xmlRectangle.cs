/*
 * Describes a rectangle shape: an id, x/y, width and height as doubles, a visibility flag and a
 * transform string. The accessors store values as given, so negative or zero sizes are accepted
 * unchanged.
 */
using Migration.XMLPackage.XmlModel;

namespace Migration.XMLPackage.SchemDesign
{
    public class xmlRectangle
    {
        #region ---Òôº¬ÊôÐÔ---
        private string _id;
        private double _height;
        private double _width;
        private double _y;
        private double _x;
        private bool _visibility;
        private string _transform;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }
        public double width
        {
            get { return _width; }
            set { _width = value; }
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
        #endregion
        /// <summary>
        /// A new rectangle has zero size at the origin, visibility false and empty strings until a
        /// caller sets the values.
        /// </summary>
        public xmlRectangle()
        {
            id = "";
            height = 0;
            width = 0;
            y = 0;
            x = 0;
            visibility = false;
            transform = "";
        }
    }
}
