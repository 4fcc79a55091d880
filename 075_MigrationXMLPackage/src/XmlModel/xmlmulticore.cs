/*
 * Holds a multicore record: a list of member strings, a nested indicator object and eight strings
 * covering ids, name, name index, sheath type, shared source, shield conductor and harness. The
 * constructor creates an empty member list and a new indicator, whose own constructor sets its
 * five strings to empty. It then sets every string here to empty, so a new instance and its nested
 * indicator have no null strings or collections. The properties are bare get/set pairs.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlmulticore
    {
        #region 对象属性
        /// <summary>
        /// Members are held only as strings, not as objects. The list allows duplicates and keeps
        /// insertion order.
        /// </summary>
        private List<String> _memberList;
        private indicator _xmlindicator;
        private String _baseid;
        private String _name;
        private String _id;
        private String _nameindex;
        private String _sheathtype;
        private String _sharedsource;
        /// <summary>
        /// Stored as a string, not an object reference, so resolving it is left to the code that
        /// reads it.
        /// </summary>
        private String _shieldconductor;
        private String _harness;
        #endregion

        public xmlmulticore()
        {
            memberList = new List<string>();
            // Each instance builds its own indicator, so two multicores share one only if a caller
            // assigns the same object to both through the setter.
            xmlindicator = new indicator();
            baseid = "";
            name = "";
            id = "";
            nameindex = "";
            sheathtype = "";
            sharedsource = "";
            shieldconductor = "";
            harness = "";
        }

        #region 属性实现
        public List<string> memberList
        {
            get
            {
                return _memberList;
            }
            set
            {
                _memberList = value;
            }
        }

        public indicator xmlindicator
        {
            get
            {
                return _xmlindicator;
            }
            set
            {
                _xmlindicator = value;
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

        public string sheathtype
        {
            get
            {
                return _sheathtype;
            }
            set
            {
                _sheathtype = value;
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

        public string shieldconductor
        {
            get
            {
                return _shieldconductor;
            }
            set
            {
                _shieldconductor = value;
            }
        }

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
        #endregion
    }
}
