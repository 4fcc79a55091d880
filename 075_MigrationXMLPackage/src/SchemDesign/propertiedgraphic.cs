/*
 * Wraps one graphic element as eight optional slots, one per shape kind: text, line, polygon,
 * circle, arc, group, polyline and rectangle. The constructor leaves every slot null, so a reader
 * finds the shape that is present by checking which property is non-null. Nothing here stops more
 * than one slot being set, so the code that fills or reads this class decides how that case is
 * handled.
 */
namespace Migration.XMLPackage.SchemDesign
{
    public class propertiedgraphic
    {
        #region 对象属性
        private propertiedtext _text;
        private xmlLine _line;
        private xmlpolygon _polygon;
        private xmlcircle _circle;
        private xmlarc _arc;
        private gfxgroup _group;
        private xmlpolyline _polyline;
        private xmlRectangle _rectangle;
        #endregion

        /// <summary>
        /// Each assignment matches the field's default value of null; it makes the empty start
        /// explicit and does not change it.
        /// </summary>
        public propertiedgraphic()
        {
            text = null;
            line = null;
            polygon = null;
            polyline = null;
            circle = null;
            Arc = null;
            group = null;
            rectangle = null;
        }

        #region Graph类型
        public propertiedtext text //文本
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public xmlLine line //线
        {
            get
            {
                return _line;
            }
            set
            {
                _line = value;
            }
        }

        public xmlpolygon polygon //多边形
        {
            get
            {
                return _polygon;
            }
            set
            {
                _polygon = value;
            }
        }

        public xmlcircle circle  //圆
        {
            get
            {
                return _circle;
            }
            set
            {
                _circle = value;
            }
        }

        /// <summary>
        /// This is the one property here whose name starts with a capital letter, so code must use
        /// Arc to reach this slot.
        /// </summary>
        public xmlarc Arc  //弧
        {
            get
            {
                return _arc;
            }
            set
            {
                _arc = value;
            }
        }

        /// <summary>
        /// Holds a gfxgroup, whose contents are defined outside this class; like the other slots it
        /// starts null.
        /// </summary>
        public gfxgroup group //组
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;
            }
        }

        public xmlpolyline polyline //多段线
        {
            get
            {
                return _polyline;
            }
            set
            {
                _polyline = value;
            }
        }

        public xmlRectangle rectangle //矩形
        {
            get
            {
                return _rectangle;
            }
            set
            {
                _rectangle = value;
            }
        }
        #endregion
    }
}
