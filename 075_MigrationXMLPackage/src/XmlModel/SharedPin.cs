/*
 * Holds a shared pin record: base id, id, name, pin type, two flags and a list of property
 * objects. The constructor sets the strings to empty, both flags to false and the list to a new
 * empty list, so a new pin has no null members. Every property is an unchecked get/set pair.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class SharedPin
    {
        #region 对象属性
        private String _baseid;
        private String _id;
        private String _name;
        private Boolean _plugged;
        /// <summary>
        /// Stored in _isSealed but exposed as Sealed, with a capital letter, unlike the lower-case
        /// names of the other properties.
        /// </summary>
        private Boolean _isSealed;
        private String _pintype;
        /// <summary>
        /// Named propertyList here, while xmlconnectorDevice uses PropertyList for a list of the
        /// same element type, so code that handles both classes must use each spelling.
        /// </summary>
        private List<property> _propertyList;
        #endregion

        public SharedPin()
        {
            baseid = "";
            id = "";
            name = "";
            plugged = false;
            Sealed = false;
            pintype = "";
            propertyList = new List<property>();
        }

        #region 属性实现
        public string baseid
        {
            get
            {
                return _baseid;
            }
            set
            {
                _baseid = value;
            }
        }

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

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public bool plugged
        {
            get
            {
                return _plugged;
            }
            set
            {
                _plugged = value;
            }
        }

        public bool Sealed
        {
            get
            {
                return _isSealed;
            }
            set
            {
                _isSealed = value;
            }
        }

        public string pintype
        {
            get
            {
                return _pintype;
            }
            set
            {
                _pintype = value;
            }
        }

        public List<property> propertyList
        {
            get
            {
                return _propertyList;
            }
            set
            {
                _propertyList = value;
            }
        }
        #endregion
    }
}
