/*
 * Pairs a name with a string-to-string dictionary that starts empty, using default case-sensitive
 * key comparison, where adding a duplicate key throws.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class objecttypeinfo
    {
        private string m_name;
        private Dictionary<string, string> m_nametemplate;
        public string name 
        { 
            get { return m_name; } 
            set { m_name = value; }
        }
        public Dictionary<string,string> nametemplate
        {
            get { return m_nametemplate; }
            set { m_nametemplate = value; }
        }
        public objecttypeinfo()
        {
            name = "";
            nametemplate =new Dictionary<string,string>();
        }
    }
}
