using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    /// <summary>
    /// D9中的sharepin对象对应的xml中的对象,对应D9中plug的属性
    /// shared pin也是pin，本身是有电气连接关系的，仅仅从数据结构上没有与pin对象进行归并，
    /// 原始的共享pin关系是记录在connector的sharedpinref结构中的,导致无法直接通过shared pin对象的id进行定位。
    /// 因此  shared pin 在xml数据结构中，其实就是一个pin。
    /// shared pin 可以在同一个connector中共享,也可以跨connectior共享
    /// </summary>
#if DUPLICATE_COPY // SharedPin builds from 075_MigrationXMLPackage/src/XmlModel/SharedPin.cs
    public class SharedPin
    {
        /// <summary>
        /// Plugged and Sealed both start false, so a pin counts as unplugged and unsealed unless
        /// set.
        /// </summary>
        public SharedPin()
        {
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.plugged = false;
            this.Sealed = false;
            this.pintype = "";
            this.propertyList = new List<property>();
        }
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public bool plugged { get; set; }
        public bool Sealed { get; set; }
        public string pintype { get; set; }
        public List<property> propertyList { get; set; }
    }
#endif
    /// <summary>
    /// D9中的sharepinlist对象对应的xml中的对象,对应D9中的SharedComponent属性。
    /// </summary>
#if DUPLICATE_COPY // SharedPinList builds from 075_MigrationXMLPackage/src/XmlModel/SharedPinList.cs
    public class SharedPinList
    {
        public SharedPinList()
        {
            // Pins are keyed by string id, so each shared pin id may appear only once per list.
            this.dic_SharedPin = new Dictionary<string, SharedPin>();
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.weight = 0;
            this.groupName = "";
            this.typecdedesc = "";
            this.typecode = "";
            this.matcodedesc = "";
            this.materialcode = "";
            this.colordesc = "";
            this.colorcode = "";
            this.partdesc = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartnumber = "";
            this.partnumber = "";
            this.libraryref = "";
            this.revsion = "";
            this.materef = "";
            this.type = "";
            this.harness = "";
        }
        /// <summary>
        /// Shared pins are found through this list's dictionary rather than by a global id lookup.
        /// </summary>
        public Dictionary<string, SharedPin> dic_SharedPin { get; set; }
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public double weight { get; set; }
        public string groupName { get; set; }  //对应groupname属性
        public string typecdedesc { get; set; }  //对应 name模板中pin的type属性值
        public string typecode { get; set; }  //对应 name模板中pin的type属性值
        public string matcodedesc { get; set; } //对应 name模板中pin的material属性值
        public string materialcode { get; set; } //对应 name模板中pin的material属性值
        public string colordesc { get; set; }  //对应 name模板中pin的color属性值
        public string colorcode { get; set; }  //对应 name模板中pin的color属性值
        public string partdesc { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        public string libraryref { get; set; }
        public string revsion { get; set; }
        public string materef { get; set; }
        public string type { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
        
    }
#endif
    /// <summary>
    /// 管理shared pin list的管理器
    /// </summary>
    public class SharedPinMgr
    {
        /// <summary>
        /// Top level of the shared pin library: each list is keyed by its id and owns its own pin
        /// dictionary.
        /// </summary>
        public SharedPinMgr()
        {
            this.dic_sharepinlist = new Dictionary<string, SharedPinList>();
            this.baseid = "";
            this.id = "";
        }
        public Dictionary<string, SharedPinList> dic_sharepinlist { get; set; }
        public string baseid { get; set; }
        public string id { get; set; }
    }
}
