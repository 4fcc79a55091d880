/*
 * Keeps two string-keyed lookups, one of SharedConductor and one of sharedmulticore entries, plus
 * two identifier strings. The constructor starts both lookups empty and both identifiers as empty
 * strings, so none reads as null unless a setter assigns it.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class SharedConductorMgr
    {
        private Dictionary<string, SharedConductor> m_dic_sharedConductor;
        private Dictionary<string, sharedmulticore> m_dic_sharedMulticore;
        private string m_baseid;
        private string m_id;
        /// <summary>
        /// The setter replaces the whole dictionary reference, so code holding the earlier
        /// dictionary won't see later entries.
        /// </summary>
        public Dictionary<string, SharedConductor> dic_sharedConductor
        {
            get { return m_dic_sharedConductor; }
            set { m_dic_sharedConductor = value; }
        }
        public Dictionary<string, sharedmulticore> dic_sharedMulticore
        {
            get { return m_dic_sharedMulticore; }
            set { m_dic_sharedMulticore = value; }
        }

        public string baseid
        {
            get { return m_baseid; }
            set { m_baseid = value; }
        }
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public SharedConductorMgr()
        {
            dic_sharedConductor = new Dictionary<string, SharedConductor>();
            dic_sharedMulticore = new Dictionary<string, sharedmulticore>();
            baseid = "";
            id = "";
        }
    }
}
