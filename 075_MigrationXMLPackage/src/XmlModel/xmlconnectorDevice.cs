/*
 * Holds one connector device record: a dictionary of xmlpin objects keyed by string, a numeric
 * weight, a list of property objects and 24 strings. The strings cover ids, codes, descriptions,
 * supplier, customer and part numbers, library and symbol references, owner, type and harness. The
 * constructor creates an empty pin dictionary and an empty property list, sets weight to 0 and
 * sets every string to empty, so a new device has no null members. Every property is a plain
 * get/set pair with no validation, so callers can replace the collections or set strings to null.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlconnectorDevice
    {
        #region 对象属性
        /// <summary>
        /// Pins are looked up by a string key. Add throws on a duplicate key and the indexer
        /// overwrites; reading a missing key through the indexer throws KeyNotFoundException, so
        /// use TryGetValue or ContainsKey where a key may be absent.
        /// </summary>
        private Dictionary<String, xmlpin> _dicPin;
        private String _baseid;
        private String _id;
        private String _name;
        /// <summary>
        /// This is the only numeric field. It starts at 0, so a device whose weight was never set
        /// cannot be told apart from one whose real weight is zero.
        /// </summary>
        private double _weight;
        private String _groupName;
        /// <summary>
        /// Names such as typecdedesc, matcodedesc, revsion and materef are spelled as they stand,
        /// and the matching properties use the same spelling.
        /// </summary>
        private String _typecdedesc;
        private String _typecode;
        private String _matcodedesc;
        private String _materialcode;
        private String _colordesc;
        private String _colorcode;
        private String _partdesc;
        private String _suppliername;
        private String _supplierpartnumber;
        private String _customername;
        private String _customerpartnumber;
        /// <summary>
        /// partnumber, supplierpartnumber and customerpartnumber are three independent strings;
        /// setting one does not fill in the others.
        /// </summary>
        private String _partnumber;
        private String _libraryref;
        private String _revsion;
        private String _sharedsource;
        private String _materef;
        private String _owner;
        private String _type;
        /// <summary>
        /// Holds the property objects attached to the device. The list starts empty, keeps items in
        /// insertion order and allows duplicates, since List performs no checks.
        /// </summary>
        private List<property> _PropertyList;
        private String _harness;
        private String _symbolref;
        #endregion

        /// <summary>
        /// The order of these assignments has no effect, because each one sets an independent field
        /// and none reads another.
        /// </summary>
        public xmlconnectorDevice()
        {
            dic_pin = new Dictionary<string, xmlpin>();
            // baseid and id are separate strings with no rule tying one to the other; both start
            // empty.
            baseid = "";
            id = "";
            name = "";
            weight = 0;
            groupName = "";
            typecdedesc = "";
            typecode = "";
            matcodedesc = "";
            materialcode = "";
            colordesc = "";
            colorcode = "";
            partdesc = "";
            suppliername = "";
            supplierpartnumber = "";
            customername = "";
            customerpartnumber = "";
            partnumber = "";
            libraryref = "";
            revsion = "";
            sharedsource = "";
            materef = "";
            owner = "";
            type = "";
            PropertyList = new List<property>();
            harness = "";
            symbolref = "";
        }

        #region 属性实现
        /// <summary>
        /// The getter returns the stored dictionary itself, not a copy, so pins added through it
        /// change the device directly.
        /// </summary>
        public Dictionary<string, xmlpin> dic_pin
        {
            get
            {
                return _dicPin;
            }
            set
            {
                _dicPin = value;
            }
        }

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

        /// <summary>
        /// Any double is accepted, including negative values and NaN; nothing here checks the
        /// range.
        /// </summary>
        public double weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        public string groupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        public string typecdedesc
        {
            get
            {
                return _typecdedesc;
            }
            set
            {
                _typecdedesc = value;
            }
        }

        public string typecode
        {
            get
            {
                return _typecode;
            }
            set
            {
                _typecode = value;
            }
        }

        public string matcodedesc
        {
            get
            {
                return _matcodedesc;
            }
            set
            {
                _matcodedesc = value;
            }
        }

        public string materialcode
        {
            get
            {
                return _materialcode;
            }
            set
            {
                _materialcode = value;
            }
        }

        public string colordesc
        {
            get
            {
                return _colordesc;
            }
            set
            {
                _colordesc = value;
            }
        }

        public string colorcode
        {
            get
            {
                return _colorcode;
            }
            set
            {
                _colorcode = value;
            }
        }

        public string partdesc
        {
            get
            {
                return _partdesc;
            }
            set
            {
                _partdesc = value;
            }
        }

        public string suppliername
        {
            get
            {
                return _suppliername;
            }
            set
            {
                _suppliername = value;
            }
        }

        public string supplierpartnumber
        {
            get
            {
                return _supplierpartnumber;
            }
            set
            {
                _supplierpartnumber = value;
            }
        }

        public string customername
        {
            get
            {
                return _customername;
            }
            set
            {
                _customername = value;
            }
        }

        public string customerpartnumber
        {
            get
            {
                return _customerpartnumber;
            }
            set
            {
                _customerpartnumber = value;
            }
        }

        public string partnumber
        {
            get
            {
                return _partnumber;
            }
            set
            {
                _partnumber = value;
            }
        }

        public string libraryref
        {
            get
            {
                return _libraryref;
            }
            set
            {
                _libraryref = value;
            }
        }

        public string revsion
        {
            get
            {
                return _revsion;
            }
            set
            {
                _revsion = value;
            }
        }

        public string sharedsource
        {
            get
            {
                return _sharedsource;
            }
            set
            {
                _sharedsource = value;
            }
        }

        public string materef
        {
            get
            {
                return _materef;
            }
            set
            {
                _materef = value;
            }
        }

        public string owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Capitalised, unlike the other properties, so code must use PropertyList to reach it.
        /// </summary>
        public List<property> PropertyList
        {
            get
            {
                return _PropertyList;
            }
            set
            {
                _PropertyList = value;
            }
        }

        /// <summary>
        /// A plain string; xmlmulticore has a property with the same name, and nothing here links
        /// the two values.
        /// </summary>
        public string harness
        {
            get
            {
                return _harness;
            }
            set
            {
                _harness = value;
            }
        }

        /// <summary>
        /// Holds only a string reference; this class neither keeps nor looks up the object it
        /// names.
        /// </summary>
        public string symbolref
        {
            get
            {
                return _symbolref;
            }
            set
            {
                _symbolref = value;
            }
        }
        #endregion
    }
}
