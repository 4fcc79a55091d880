/*
 * Holds one 2D point as a pair of doubles. The constructor places it at the origin (0, 0), and the
 * properties store any value unchanged, including NaN or infinity.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class xmlPoint
    {
        #region 对象属性
        private double _y;
        private double _x;
        #endregion

        public xmlPoint()
        {
            y = 0;
            x = 0;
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
        #endregion
    }
}
