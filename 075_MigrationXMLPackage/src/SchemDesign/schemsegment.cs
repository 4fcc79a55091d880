/*
 * Holds a segment from (x1, y1) to (x2, y2), together with an id, a visibility flag and three
 * separate lists of text items: attributetext, compositetext and proptext. The constructor sets
 * the id to an empty string, all four coordinates to zero and visibility to false, and gives each
 * list a new empty list. A new segment therefore has no null members and is a zero-length segment
 * at the origin. The properties store values as given, with no checks.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class schemsegment
    {
        #region 对象属性
        private String _id;
        private Boolean _visibility;
        private double _y2;
        private double _x2;
        private double _y1;
        private double _x1;
        /// <summary>
        /// The field and its property spell this list as atttitext, while the element type is
        /// attributetext, so a search for one name will not find the other.
        /// </summary>
        private List<attributetext> _list_atttitext;
        private List<compositetext> _list_compositetext;
        private List<proptext> _list_proptext;
        #endregion

        public schemsegment()
        {
            id = "";
            // A new segment starts with visibility false, so a caller has to set it to true
            // explicitly.
            visibility = false;
            y2 = 0;
            x2 = 0;
            y1 = 0;
            x1 = 0;
            list_atttitext = new List<attributetext>();
            list_compositetext = new List<compositetext>();
            list_proptext = new List<proptext>();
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

        /// <summary>
        /// Coordinates are stored as given. Nothing requires x1 &lt;= x2 or orders the endpoints,
        /// so a segment from (5, 0) to (0, 0) keeps that direction.
        /// </summary>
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

        public List<attributetext> list_atttitext
        {
            get
            {
                return _list_atttitext;
            }
            set
            {
                _list_atttitext = value;
            }
        }

        public List<compositetext> list_compositetext
        {
            get
            {
                return _list_compositetext;
            }
            set
            {
                _list_compositetext = value;
            }
        }

        public List<proptext> list_proptext
        {
            get
            {
                return _list_proptext;
            }
            set
            {
                _list_proptext = value;
            }
        }
        #endregion
    }
}
