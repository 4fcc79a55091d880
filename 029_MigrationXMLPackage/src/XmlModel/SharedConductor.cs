/*
 * Plain data holders for a shared conductor and a shared multicore. Each constructor gives almost
 * every member a non-null starting value: empty text for strings, zero for numbers and new empty
 * lists, so most fields can be read without null checks. Links to other objects are stored as
 * string ids in lists such as splicerefs and sharedconductmember, not as object references. Code
 * that follows a link therefore has to look the id up in whatever dictionary holds those objects.
 * Attributes without a dedicated field go into propertyList as name, type and value strings.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    /// <summary>
    /// Share conductor对应D9中production数据中 离散导体的数据定义
    /// </summary>
    public class SharedConductor
    {
        /// <summary>
        /// Sets every member except wirelength, which stays null until it is assigned.
        /// </summary>
        public SharedConductor()
        {
            // Each property keeps its name, type and value as strings, so callers must format and
            // parse numeric values themselves.
            this.propertyList = new List<property>();
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.weight = 0;
            this.outsidediameter = 0;
            this.wirecsa = 0;
            this.wirespec = "";
            this.wirematerial = "";
            this.wirecolor = "";
            this.type = "";
            this.groupname = "";
            this.typecodedesc = "";
            this.typecode = "";
            this.matcodedesc = "";
            this.colordesc = "";
            this.partdesc = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartNumber = "";
            this.partnumber = "";
            this.libraryref = "";
            this.revsion = "";
            this.optionexpression = "";
            this.splicerefs = new List<string>();
            this.harness = "";
        }
        //利用属性列表记录映射的属性和属性值，主要对应value属性以及D9中property的属性。
        //D9中部分属性记录在xml对象上
        public List<property> propertyList { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }  //xml的shared conductor id，作为key值保存到shared conductor的管理字典里
        /// <summary>
        /// Numeric fields start at 0, so a zero weight, diameter or cross-section cannot be told
        /// apart from a value that was never set.
        /// </summary>
        public double weight { get; set; }
        public double outsidediameter { get; set; }
        public double wirecsa { get; set; }
        public string wirespec { get; set; }
        public string wirematerial { get; set; }
        public string wirecolor { get; set; }
        public string type { get; set; }
        public string groupname { get; set; }
        public string typecodedesc { get; set; }
        public string typecode { get; set; }
        public string matcodedesc { get; set; }
        public string colordesc { get; set; }
        public string partdesc { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartNumber { get; set; }
        public string partnumber { get; set; }
        public string libraryref { get; set; }
        public string revsion { get; set; }
        /// <summary>
        /// splicerefs holds ids as plain strings in a List, which keeps insertion order and does
        /// not reject duplicates.
        /// </summary>
        public List<string> splicerefs { get; set; }
        public string optionexpression { get; set; }
        /// <summary>
        /// wirelength is a string, unlike the numeric weight and diameter fields, and the
        /// constructor leaves it null.
        /// </summary>
        public string wirelength { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
    }
    /// <summary>
    /// shared multicore 需要保存到xml的数据结构中，主要是要保存相对应的connector的id
    /// shared multicore 是shared conductor的属性字段,对应的级联的shared conductor
    /// 都是同一个id，因此，需要在处理shared conductor的时候进行判断，是否是独立的，
    /// 如果不是则记录到shared multicore下面相对应的导体下
    /// </summary>
    public class sharedmulticore
    {
        /// <summary>
        /// Sets all of this class's members, so nothing here starts null; sharedconductmember
        /// starts as an empty list.
        /// </summary>
        public sharedmulticore()
        {
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartnumber = "";
            this.partnumber = "";
            this.revision = "";
            this.weight = 0;
            this.sheathtype = "";
            this.sharedconductmember = new List<string>();
            this.sharedindicatortype = "";
            this.harness = "";
        }
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        /// <summary>
        /// This class spells it revision while SharedConductor uses revsion, so code that copies
        /// between the two must use each spelling.
        /// </summary>
        public string revision { get; set; }
        public double weight { get; set; }
        public string sheathtype { get; set; }
        /// <summary>
        /// Member conductors are held as string ids, not objects; the list keeps the order they
        /// were added and accepts the same id twice.
        /// </summary>
        public List<string> sharedconductmember { get; set; }
        public string sharedindicatortype { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
    }
}
