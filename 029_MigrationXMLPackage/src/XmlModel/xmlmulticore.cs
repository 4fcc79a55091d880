/*
 * Multicore record whose member conductors are listed as string ids in memberList. The constructor
 * sets every member, including a new indicator object, so none starts null.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.XmlModel
{
    public class xmlmulticore    //multicore
    {
        public xmlmulticore()
        {
            // A plain List of ids keeps insertion order and accepts duplicates.
            this.memberList = new List<string>();
            this.xmlindicator = new indicator();
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.nameindex = "";
            this.sheathtype = "";
            this.sharedsource = "";
            this.shieldconductor = "";
            this.harness = "";
        }
        //wire是两个pin对象的连结，需要记录两个端子的对象引用
        //暂不记录splice的端子
        public List<string> memberList { get; set; }  //内部导线列表
        public indicator xmlindicator { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string nameindex { get; set; }
        /// <summary>
        /// sheathtype is kept as free text, so a comparison with == must match the exact spelling
        /// and case.
        /// </summary>
        public string sheathtype { get; set; }   //屏蔽类型,对应mulicore模块的shieldtypeformace，目前主要是三种类型，使用字符串保存。
        public string sharedsource { get; set; }
        public string shieldconductor { get; set; }
        /// <summary>
        /// 所属设备
        /// </summary>
        public string harness { get; set; }
    }
}
