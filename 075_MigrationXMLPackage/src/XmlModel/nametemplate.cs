/*
 * Holds a name and a description as two strings. The constructor sets both to empty, so neither is
 * null on a new instance, and the properties store any value without checks.
 */
using System;

namespace Migration.XMLPackage.XmlModel
{
    public class nametemplate
    {
        #region 对象属性
        private String _description;
        private String _name;
        #endregion

        public nametemplate()
        {
            description = "";
            name = "";
        }

        #region 属性实现
        public string description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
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
        #endregion
    }
}
