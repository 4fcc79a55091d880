/*
 * Describes a ground device by baseid, name and id, with a list of its xmlpin objects and no
 * behavior.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlGroundDevice
    {
        #region ---点属性---
        private string _baseid;
        private string _name;
        private string _id;
        private List<xmlpin> _List_pin;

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
        public List<xmlpin> List_pin
        {
            get { return _List_pin; }
            set { _List_pin = value; }
        }
        #endregion
        public xmlGroundDevice()
        {
            baseid = "";
            name = "";
            id = "";
            // The pin list starts empty rather than null.
            List_pin = new List<xmlpin>();
        }
    }
}
