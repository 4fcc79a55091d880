/*
 * Holds a straight line as two endpoints, (x1, y1) and (x2, y2), plus a visibility flag. The
 * constructor starts it as a zero-length line at the origin, with all four coordinates 0 and
 * visibility false. Values are stored exactly as set: the endpoints are not ordered and no length
 * is derived.
 */
using System;

namespace Migration.XMLPackage.SchemDesign
{
    public  class xmlLine
    {
        #region 对象属性
        private Boolean _visibility;
        /// <summary>
        /// The fields are declared second point first. The order carries no meaning, since each
        /// coordinate is read and written only through its own property.
        /// </summary>
        private double _y2;
        private double _x2;
        private double _y1;
        private double _x1;
        #endregion

        public xmlLine()
        {
            visibility = false;
            y2 = 0;
            x2 = 0;
            y1 = 0;
            x1 = 0;
        }

        #region 属性实现
        public bool visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        public double y2
        {
            get
            {
                return _y2;
            }
            set
            {
                _y2 = value;
            }
        }

        public double x2
        {
            get
            {
                return _x2;
            }
            set
            {
                _x2 = value;
            }
        }

        public double y1
        {
            get
            {
                return _y1;
            }
            set
            {
                _y1 = value;
            }
        }

        public double x1
        {
            get
            {
                return _x1;
            }
            set
            {
                _x1 = value;
            }
        }
        #endregion
    }
}
