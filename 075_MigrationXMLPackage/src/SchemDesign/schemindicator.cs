/*
 * Holds a placed indicator: an id, an x/y position, a visibility flag, a transform string, a
 * connref string and lists of arcs and lines. The constructor gives id and connref empty strings,
 * sets the coordinates to zero and visibility to false, and creates empty lists. It does not
 * assign transform, so transform stays null until set. The properties are bare get/set pairs with
 * no validation.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class schemindicator
    {
        #region 对象属性
        private String _id;
        private double _y;
        private double _x;
        private Boolean _visibility;
        /// <summary>
        /// Not assigned in the constructor, so unlike the other strings it reads as null on a new
        /// instance; callers must check it before use.
        /// </summary>
        private String _transform;
        private String _connref;
        /// <summary>
        /// Arcs and lines are kept in separate lists. Both start empty, and the setters swap in the
        /// given list object rather than copying its items.
        /// </summary>
        private List<xmlarc> _list_arc;
        private List<xmlLine> _list_line;
        #endregion

        public schemindicator()
        {
            id = "";
            y = 0;
            x = 0;
            visibility = false;
            connref = "";
            list_arc = new List<xmlarc>();
            list_line = new List<xmlLine>();
        }

        #region 属性实现
        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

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

        public string transform
        {
            get
            {
                return _transform;
            }
            set
            {
                _transform = value;
            }
        }

        public string connref
        {
            get
            {
                return _connref;
            }
            set
            {
                _connref = value;
            }
        }

        public List<xmlarc> list_arc
        {
            get
            {
                return _list_arc;
            }
            set
            {
                _list_arc = value;
            }
        }

        public List<xmlLine> list_line
        {
            get
            {
                return _list_line;
            }
            set
            {
                _list_line = value;
            }
        }
        #endregion
    }
}
