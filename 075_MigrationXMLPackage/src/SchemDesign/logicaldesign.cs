/*
 * Holds one logical design record: four string fields and a dictionary of xmlDiagram objects keyed
 * by string. The constructor sets every string to empty and creates an empty dictionary, so a new
 * instance has no null members. The properties are plain get/set pairs with no checks, so a caller
 * can later set any of them to null.
 */
using System;
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class logicaldesign
    {
        #region 对象属性
        private String _id;
        private String _revsion;
        private String _parentProjectId;
        private String _name;
        /// <summary>
        /// Diagrams are keyed by string. Add throws on a duplicate key, while assigning through the
        /// indexer replaces the earlier entry.
        /// </summary>
        private Dictionary<String, xmlDiagram> _dicDiargram;
        #endregion

        public logicaldesign()
        {
            id = "";
            revsion = "";
            parentProjectId = "";
            name = "";
            dic_diargram = new Dictionary<string, xmlDiagram>();
        }

        #region 属性赋值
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

        public string parentProjectId
        {
            get
            {
                return _parentProjectId;
            }
            set
            {
                _parentProjectId = value;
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

        public Dictionary<string, xmlDiagram> dic_diargram
        {
            get
            {
                return _dicDiargram;
            }
            set
            {
                _dicDiargram = value;
            }
        }
        #endregion
    }
}
