/*
 * Holds one shared-pin record: a string-keyed dictionary of SharedPin entries plus a flat set of
 * descriptive strings and one double weight. The properties are pass-through accessors with no
 * validation, parsing or cross-checks. The weight is never computed from the pins in the
 * dictionary, and nothing keeps the descriptive fields in step with the entries. The constructor
 * gives every member a non-null starting value, so a record that was never filled still reads back
 * as blanks and zero.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class SharedPinList
    {
        #region ---点属性---
        /// <summary>
        /// Keyed by string. Dictionary.Add throws ArgumentException on a repeated key, while the
        /// indexer overwrites the old entry, so the caller's choice decides whether a duplicate is
        /// an error or a replacement.
        /// </summary>
        private Dictionary<string, SharedPin> _dic_SharedPin;
        private string _baseid;
        private string _id;
        private string _name;
        /// <summary>
        /// The only numeric member. It starts at 0 and is not derived from the dictionary's
        /// contents.
        /// </summary>
        private double _weight;
        private string _groupName;
        /// <summary>
        /// This member is spelled typecdedesc. Code that finds members by their exact name must use
        /// that spelling.
        /// </summary>
        private string _typecdedesc;
        private string _typecode;
        private string _matcodedesc;
        private string _materialcode;
        private string _colordesc;
        private string _colorcode;
        private string _partdesc;
        private string _suppliername;
        private string _supplierpartnumber;
        private string _customername;
        private string _customerpartnumber;
        private string _partnumber;
        private string _libraryref;
        private string _revsion;
        private string _materef;
        private string _type;
        private string _harness;

        public Dictionary<string, SharedPin> dic_SharedPin
        {
            get { return _dic_SharedPin; }
            set { _dic_SharedPin = value; }
        }
        public string baseid
        {
            get { return _baseid; }
            set { _baseid = value; }
        }
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public double weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        public string typecdedesc
        {
            get { return _typecdedesc; }
            set { _typecdedesc = value; }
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
        public string materialcode
        {
            get { return _materialcode; }
            set { _materialcode = value; }
        }
        public string colordesc
        {
            get { return _colordesc; }
            set { _colordesc = value; }
        }
        public string colorcode
        {
            get { return _colorcode; }
            set { _colorcode = value; }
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
        public string customerpartnumber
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
        public string materef
        {
            get { return _materef; }
            set { _materef = value; }
        }
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string harness
        {
            get { return _harness; }
            set { _harness = value; }
        }
        #endregion
        /// <summary>
        /// Every string starts as an empty string, not null, and weight starts at 0. A new instance
        /// therefore holds an empty, non-null dictionary and no null strings until a setter assigns
        /// null.
        /// </summary>
        public SharedPinList()
        {
            dic_SharedPin = new Dictionary<string, SharedPin>();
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
            materef = "";
            type = "";
            harness = "";
        }
    }
}
