using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlpin
    {
        /// <summary>
        /// All text fields start empty and Sealed starts false; connectedpin and sharedpin empty
        /// mean no link.
        /// </summary>
        public xmlpin()
        {
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.connectedpin = "";
            this.sharedpin = "";  //中间过程使用的字段，最终要置空
            this.Sealed = false;
            this.propertyList = new List<property>();
        }
        public string baseid { get; set; }
        public string id { get; set; }   //临时过程id
        public string name { get; set; }
        /// <summary>
        /// Holds an id, not an object, so it must be rewritten whenever pin ids are regenerated.
        /// </summary>
        public string connectedpin { get; set; }    //   connectedpin 记录最终所连接的pin的id（因为id是动态生成的）
        public string sharedpin { get; set; }   //记录 项目过程中用到的shared pin的id
        public bool Sealed { get; set; }  
        public List<property> propertyList { get; set; }  
    }
    //各类对象定义中都使用到了parameter模块,
    //根据package.xsd和各类电气对象（包括device，wire，splice等）的定义，
    //连接关系，属性的主要载体是parameter模块,因此，各个电气对象很多情况下都会包含parameter字段。
#if DUPLICATE_COPY // xmlconnectorDevice builds from 075_MigrationXMLPackage/src/XmlModel/xmlconnectorDevice.cs
    public class xmlconnectorDevice  //device、device连接用的connector 
    {
        public xmlconnectorDevice()
        {
            // Pin keys must be unique within one device; sealed and pad pins share this dictionary
            // with signal pins.
            this.dic_pin = new Dictionary<string, xmlpin>();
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
            this.sharedsource = "";
            this.materef = "";
            this.owner = "";
            this.type = "";
            this.PropertyList = new List<property>();
            this.harness = "";
            this.symbolref = "";
        }
        public Dictionary<string, xmlpin> dic_pin { get; set; }  //记录device所包含的xmlpin的对象,也记录密封pin和pad类型的pin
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
        public string sharedsource { get; set; }
        public string materef { get; set; }
        public string owner { get; set; }
        public string type { get; set; }
        public List<property> PropertyList { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
        public string symbolref { get; set; }  //wrien library要求
    }
#endif
    public class xmlsplice   //splice
    {
        /// <summary>
        /// splicetype is set twice to empty here; sharedsource and symbolref are not set, so they
        /// stay null.
        /// </summary>
        public xmlsplice()
        {
            this.dic_pin = new Dictionary<string, xmlpin>();
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.splicetype = "";  //pin的数量，确定了towerpoint还是splice
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customerpartnumber = "";
            this.partnumber = "";
            this.libraryref = "";
            // Weight is a string here, while other parts keep weight as a double.
            this.weight = "";
            this.splicetype = "";
            this.customername = "";
        }
        public Dictionary<string, xmlpin> dic_pin { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        public string libraryref { get; set; }
        public string weight { get; set; }
        public string splicetype { get; set; }  
        public string sharedsource { get; set; }
        public string symbolref { get; set; }  //wrien library要求
    }
     /// <summary>
    /// xml导致数据下的接地对象
    /// </summary>
#if DUPLICATE_COPY // xmlGroundDevice builds from 075_MigrationXMLPackage/src/XmlModel/xmlGroundDevice.cs
    public class xmlGroundDevice  //自动创建一个接地点
    {
        /// <summary>
        /// Ground pins sit in a list, not a dictionary, so duplicates are possible and lookup by id
        /// is a linear search.
        /// </summary>
        public xmlGroundDevice()
        {
            baseid = "";
            name = "";
            id = "";
            List_pin = new List<xmlpin>();
        }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public List<xmlpin> List_pin { get; set; }
    }
#endif
    public class xmlwire   //wire
    {
        public xmlwire()
        {
            // connectionPin holds pin ids as strings; a fully connected wire has two, a loose end
            // fewer.
            this.connectionPin = new List<string>();
            this.PropertyList = new List<property>();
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
            this.sharedconductor = "";
            this.startpinref = "";
            this.optionexpression = "";
            this.splicerefs = new List<string>();
            this.harness = "";
        }
        //wire是两个pin对象的连结，需要记录两个端子的对象引用
        //暂不记录splice的端子
        public List<string> connectionPin { get; set; }  //导线两端的连接对象 或者 导线连接器的引用
        //利用属性列表记录映射的属性和属性值，主要对应value属性以及D9中property的属性。
        public List<property> PropertyList { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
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
        public string sharedconductor { get; set; }
        public string startpinref { get; set; }  //导出散线头
        public string optionexpression { get; set; }
        public List<string> splicerefs { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public string wirelength { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
    }
    /// <summary>
    /// Length is a double here, whereas wires keep wirelength as a string.
    /// </summary>
#if DUPLICATE_COPY // xmlshield builds from 075_MigrationXMLPackage/src/XmlModel/xmlshield.cs
    public class xmlshield   //shield,临时支持
    {
        public xmlshield()
        {
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartnumber = "";
            this.partnumber = "";
            this.weight = 0;
            this.wirelength = 0; 
            this.shieldbody = ""; 
            this.connection = new List<string>();
        }
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        public double weight { get; set; }
        public double wirelength { get; set; }
        public string shieldbody { get; set; }
        public List<string> connection { get; set; }
    }
#endif
#if DUPLICATE_COPY // xmlnet builds from 075_MigrationXMLPackage/src/XmlModel/xmlnet.cs
    public class xmlnet //net
    {
        /// <summary>
        /// Same fields and defaults as xmlwire except wirelength, which nets do not have.
        /// </summary>
        public xmlnet()
        {
            this.connectionPin = new List<string>();
            this.PropertyList = new List<property>();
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
            this.sharedconductor = "";
            this.startpinref = "";
            this.optionexpression = "";
            this.splicerefs = new List<string>();
            this.harness = "";
        }
        //wire是两个pin对象的连结，需要记录两个端子的对象引用
        //暂不记录splice的端子
        public List<string> connectionPin { get; set; }  //导线两端的连接对象 或者 导线连接器的引用
        //利用属性列表记录映射的属性和属性值，主要对应value属性以及D9中property的属性。
        public List<property> PropertyList { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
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
        public string sharedconductor { get; set; }
        public string startpinref { get; set; }  //提升散线头使用
        public string optionexpression { get; set; }
        public List<string> splicerefs { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
    }
#endif
}
