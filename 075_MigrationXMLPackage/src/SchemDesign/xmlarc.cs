/*
 * Holds an arc as a centre (x, y), a radius, a start angle, a travel angle and a visibility flag.
 * The constructor sets every number to zero and visibility to false, so a new arc has no extent
 * until its fields are filled. The class only stores these values: it derives no end points, does
 * not normalise angles and does not check that the radius is positive.
 */
using System;

namespace Migration.XMLPackage.SchemDesign
{
    public class xmlarc
    {
        #region 对象属性
        private double _y;
        private double _x;
        private Boolean _visibility;
        /// <summary>
        /// The travel angle and start angle are kept as two separate numbers. Nothing here converts
        /// units or limits their range, so each value is read back exactly as it was written.
        /// </summary>
        private double _travelangle;
        private double _startangle;
        private double _radius;
        #endregion

        public xmlarc()
        {
            y = 0;
            x = 0;
            visibility = false;
            travelangle = 0;
            startangle = 0;
            radius = 0;
        }

        #region 属性实现
        public double y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        public double x
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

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

        public double travelangle
        {
            get
            {
                return _travelangle;
            }
            set
            {
                _travelangle = value;
            }
        }

        public double startangle
        {
            get
            {
                return _startangle;
            }
            set
            {
                _startangle = value;
            }
        }

        public double radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }
        #endregion
    }
}
