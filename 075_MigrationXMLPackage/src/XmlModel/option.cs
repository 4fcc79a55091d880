/*
 * Holds an option as a name and a description. The constructor sets both to empty strings, and the
 * get/set properties store whatever they are given, including null.
 */
using System;

namespace Migration.XMLPackage.XmlModel
{
    public class option
    {
        #region 对象属性
        private String _name;
        private String _description;
        #endregion

        public option()
        {
            name = "";
            description = "";
        }

        #region 属性赋值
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
        #endregion
    }
}
