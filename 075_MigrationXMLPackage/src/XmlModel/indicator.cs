/*
 * Holds an indicator record as five strings: base id, name, id, name index and type. The
 * constructor sets each one to an empty string, so none is null until a caller assigns null. The
 * properties accept any value without checks.
 */
using System;

namespace Migration.XMLPackage.XmlModel
{
    public class indicator
    {
        #region 对象属性
        private String _baseid;
        private String _name;
        private String _id;
        /// <summary>
        /// Stored as a string rather than a number, so any ordering or arithmetic on it is left to
        /// the code that reads it.
        /// </summary>
        private String _nameindex;
        private String _type;
        #endregion

        public indicator()
        {
            baseid = "";
            name = "";
            id = "";
            nameindex = "";
            type = "";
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

        public string nameindex
        {
            get
            {
                return _nameindex;
            }
            set
            {
                _nameindex = value;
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
        #endregion
    }
}
