/*
 * A plain mutable holder of string-keyed tables: designs, entity managers, entity packs, option
 * key/value pairs and diagram ids, plus one EntityManager in SCM. It has no logic beyond creating
 * the collections and clearing some of them.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Util
{
    public class OptionReplaceInfo
    {
        /// <summary>
        /// Every collection starts empty and non-null, so callers can add to it at once. SCM stays
        /// null until it is set, and the public setters can replace any collection.
        /// </summary>
        public OptionReplaceInfo()
        {
            Designs = new Dictionary<string, DesignDB>();
            EntityMgrs = new Dictionary<string, EntityManager>();
            EntityMgrToDiagramIds = new Dictionary<string, string>();

            UptEntities = new Dictionary<string, EntityPack>();
            UptDiagramIds = new Dictionary<string, int>();
            UptEms = new Dictionary<string, EntityManager>();
            UptOptions = new Dictionary<string, KeyValuePair<string, string>>();
            UptEntityIdToDiagramIds = new Dictionary<string, List<string>>();
            UptEntityIds = new List<string>();

        }

        public EntityManager SCM { get; set; }
        //.>opmgr.keys로 DBInfo의 SchematicId를 상대로 다이어그램 아이디를 조회함.
        public Dictionary<string, DesignDB> Designs { get; set; }
        //.>DBInfo의 EntityMgrId로 EntityMgr를 조회함.
        public Dictionary<string, EntityManager> EntityMgrs { get; set; }
        public Dictionary<string, string> EntityMgrToDiagramIds { get; set; }

        //.>DBInfo의 EntityMgrId(다이어그램의 Em아이디)로 촤신화된 Entity를 담는 컨테이너
        public Dictionary<string, EntityPack> UptEntities { get; set; }
        public Dictionary<string, int> UptDiagramIds { get; set; }
        //.>최신화된 EntityMgr
        public Dictionary<string, EntityManager> UptEms { get; set; }
        //.>최신화된 옵션 그룹키와 옵션값.
        public Dictionary<string, KeyValuePair<string, string>> UptOptions { get; set; }

        //업데이트 할 Entity의 OwningSheetId로 어느 다이어그램에 있는지를 판단하기 위한
        public Dictionary<string, List<string>> UptEntityIdToDiagramIds { get; set; }
        public List<string> UptEntityIds { get; set; }

        /// <summary>
        /// Resets only the Upt-prefixed collections. SCM, Designs, EntityMgrs and
        /// EntityMgrToDiagramIds keep their contents across a Clear.
        /// </summary>
        public void Clear()
        {
            UptEntities.Clear();
            UptDiagramIds.Clear();
            UptEms.Clear();
            UptOptions.Clear();
            UptEntityIds.Clear();
            UptEntityIdToDiagramIds.Clear();
        }
    }
}
