/*
 * Holds shared conductors and shared multicores in two string-keyed dictionaries that start empty;
 * Add throws on a repeated key, while indexer assignment replaces the stored entry.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class SharedConductorMgr
    {
        public SharedConductorMgr()
        {
            this.dic_sharedConductor = new Dictionary<string, SharedConductor>();
            this.dic_sharedMulticore = new Dictionary<string, sharedmulticore>();
            this.baseid = "";
            this.id = "";
        }
        public Dictionary<string, SharedConductor> dic_sharedConductor { get; set; }
        public Dictionary<string, sharedmulticore> dic_sharedMulticore { get; set; } //SharedMulticore对象管理类
        public string baseid { get; set; }
        public string id { get; set; }
    }
}
