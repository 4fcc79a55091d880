/*
 * Containers for the electrical connection model. The constructor creates each of the connectivity
 * class's eight dictionaries empty: connectors, devices, wires, nets, multicores, splices, shields
 * and grounds, all keyed by string. nametemplate pairs a name with a description. objecttypeinfo
 * maps string keys to string names through its own dictionary.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    #region 连接关系相关类

    //连接关系类，记录所有的 device/导线/splice 和pin 对象
    //同时根据pin对象的属性的connect pin，以及shared pin，来组织各个设备之间的连接。
    public class connectivity
    {
        public connectivity()
        {
            // dic_conn and dic_device hold the same value type, xmlconnectorDevice, so only the
            // dictionary an object is placed in separates the two kinds.
            this.dic_conn = new Dictionary<string, xmlconnectorDevice>();
            this.dic_device = new Dictionary<string, xmlconnectorDevice>();
            this.dic_wire = new Dictionary<string, xmlwire>();
            this.dic_multicore = new Dictionary<string, xmlmulticore>();
            this.dic_splice = new Dictionary<string, xmlsplice>();
            this.dic_net = new Dictionary<string, xmlnet>();
            this.dic_ground = new Dictionary<string, xmlGroundDevice>();
            this.dic_shield = new Dictionary<string, xmlshield>();
        }
        //单导体有关对象管理
        public Dictionary<string, xmlconnectorDevice> dic_conn { get; set; }
        public Dictionary<string, xmlconnectorDevice> dic_device { get; set; }  //窗口附属件
        public Dictionary<string, xmlwire> dic_wire { get; set; }
        public Dictionary<string, xmlnet> dic_net { get; set; } //网络 
        //多导体有关对象管理
        public Dictionary<string, xmlmulticore> dic_multicore { get; set; }
        //接头有关对象管理
        public Dictionary<string, xmlsplice> dic_splice { get; set; }
        //屏蔽体有关对象管理
        public Dictionary<string, xmlshield> dic_shield { get; set; }
        //地点有关对象管理
        public Dictionary<string, xmlGroundDevice> dic_ground { get; set; }
    }


    //nametemplate相关类
    public class nametemplate
    {
        public nametemplate()
        {
            this.description = "";
            this.name = "";
        }
        public string description { get; set; }

        public string name { get; set; }   //name对应pin的prefix或者suffix使用的字段
    }
    public class objecttypeinfo
    {
        public objecttypeinfo()
        {
            this.name = "";
            // This nametemplate is a string-to-string dictionary, a different type from the
            // nametemplate class above despite the shared name.
            this.nametemplate = new Dictionary<string, string>();
        }
        public string name { get; set; }
        ///pin的类型名字:signalpin/groundpin/sealedpin
        ///利用字典来实现多语言支持
        public Dictionary<string, string> nametemplate { get; set; }

    }
    //objecttypeinfo 对应不同的器件类型使用的对象。
    #endregion

}
