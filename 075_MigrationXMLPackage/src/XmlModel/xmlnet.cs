/*
 * Holds the data of one net: lists of connection pins, properties and splice references, plus
 * scalar wire data (weight, outside diameter, cross-section, spec, material and colour) and
 * descriptive part, supplier and customer strings. The properties are plain pass-through
 * accessors, so values are stored exactly as set, with no unit conversion, range checks or
 * cross-field consistency. No member computes anything from another member. The constructor gives
 * every member a non-null starting value, so readers can enumerate the lists or read the strings
 * of a fresh net without null checks.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlnet
    {
        #region ---点属性---
        /// <summary>
        /// Pins are held as plain strings, not xmlpin objects, so resolving them to pin objects is
        /// left to the code that reads this list.
        /// </summary>
        private List<string> _connectionPin;
        /// <summary>
        /// Holds property objects in insertion order. Nothing here prevents two entries with the
        /// same content.
        /// </summary>
        private List<property> _PropertyList;
        private string _baseid;
        private string _name;
        private string _id;
        /// <summary>
        /// weight, outsidediameter and wirecsa are independent doubles that start at 0. None is
        /// derived from another, so updating one leaves the others unchanged.
        /// </summary>
        private double _weight;
        private double _outsidediameter;
        private double _wirecsa;
        private string _wirespec;
        private string _wirematerial;
        private string _wirecolor;
        private string _type;
        private string _groupname;
        private string _typecodedesc;
        private string _typecode;
        private string _matcodedesc;
        private string _colordesc;
        private string _partdesc;
        private string _suppliername;
        private string _supplierpartnumber;
        private string _customername;
        private string _customerpartnumber;
        private string _partnumber;
        private string _libraryref;
        private string _revsion;
        private string _sharedconductor;
        private string _startpinref;
        private string _optionexpression;
        /// <summary>
        /// Like connectionPin, this holds plain strings and starts as an empty list.
        /// </summary>
        private List<string> _splicerefs;
        private string _harness;

        public List<string> connectionPin
        {
            get { return _connectionPin; }
            set { _connectionPin = value; }
        }
        public List<property> PropertyList
        {
            get { return _PropertyList; }
            set { _PropertyList = value; }
        }
        public string baseid
        {
            get { return _baseid; }
            set { _baseid = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public double weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        public double outsidediameter
        {
            get { return _outsidediameter; }
            set { _outsidediameter = value; }
        }
        public double wirecsa
        {
            get { return _wirecsa; }
            set { _wirecsa = value; }
        }
        public string wirespec
        {
            get { return _wirespec; }
            set { _wirespec = value; }
        }
        public string wirematerial
        {
            get { return _wirematerial; }
            set { _wirematerial = value; }
        }
        public string wirecolor
        {
            get { return _wirecolor; }
            set { _wirecolor = value; }
        }
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string groupname
        {
            get { return _groupname; }
            set { _groupname = value; }
        }
        public string typecodedesc
        {
            get { return _typecodedesc; }
            set { _typecodedesc = value; }
        }
        public string typecode
        {
            get { return _typecode; }
            set { _typecode = value; }
        }
        public string matcodedesc
        {
            get { return _matcodedesc; }
            set { _matcodedesc = value; }
        }
        public string colordesc
        {
            get { return _colordesc; }
            set { _colordesc = value; }
        }
        public string partdesc
        {
            get { return _partdesc; }
            set { _partdesc = value; }
        }
        public string suppliername
        {
            get { return _suppliername; }
            set { _suppliername = value; }
        }
        public string supplierpartnumber
        {
            get { return _supplierpartnumber; }
            set { _supplierpartnumber = value; }
        }
        public string customername
        {
            get { return _customername; }
            set { _customername = value; }
        }
        /// <summary>
        /// The public name has a capital N, while the backing field is all lower case. Name-based
        /// lookups are case-sensitive by default, so they must use customerpartNumber.
        /// </summary>
        public string customerpartNumber
        {
            get { return _customerpartnumber; }
            set { _customerpartnumber = value; }
        }
        public string partnumber
        {
            get { return _partnumber; }
            set { _partnumber = value; }
        }
        public string libraryref
        {
            get { return _libraryref; }
            set { _libraryref = value; }
        }
        public string revsion
        {
            get { return _revsion; }
            set { _revsion = value; }
        }
        public string sharedconductor
        {
            get { return _sharedconductor; }
            set { _sharedconductor = value; }
        }
        public string startpinref
        {
            get { return _startpinref; }
            set { _startpinref = value; }
        }
        public string optionexpression
        {
            get { return _optionexpression; }
            set { _optionexpression = value; }
        }
        public List<string> splicerefs
        {
            get { return _splicerefs; }
            set { _splicerefs = value; }
        }
        public string harness
        {
            get { return _harness; }
            set { _harness = value; }
        }
        #endregion
        /// <summary>
        /// Lists are created empty, numbers start at 0 and strings start empty. A setter can still
        /// replace any of them with null.
        /// </summary>
        public xmlnet()
        {
            connectionPin = new List<string>();
            PropertyList = new List<property>();
            baseid = "";
            name = "";
            id = "";
            weight = 0;
            outsidediameter = 0;
            wirecsa = 0;
            wirespec = "";
            wirematerial = "";
            wirecolor = "";
            type = "";
            groupname = "";
            typecodedesc = "";
            typecode = "";
            matcodedesc = "";
            colordesc = "";
            partdesc = "";
            suppliername = "";
            supplierpartnumber = "";
            customername = "";
            customerpartNumber = "";
            partnumber = "";
            libraryref = "";
            revsion = "";
            sharedconductor = "";
            startpinref = "";
            optionexpression = "";
            splicerefs = new List<string>();
            harness = "";
        }
    }
}
