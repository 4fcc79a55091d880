/*
 * Builds an in-memory view of the active design's schematic connections. Each SchmConn in the
 * schematic connection manager becomes a DesginObj, holding the keys and name looked up through
 * the entity-connection and entity managers. The constructor first fills AllList with one object
 * per entry. It then links parents and children by ParentId, putting only root objects into List.
 * Finally it joins the objects named in each entry's MatchIds in both directions. Both linking
 * passes look objects up in AllList, so AllList must be filled before either runs.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.DataObj; (no file declares this namespace)
// using CircuitDesignPackage.Document.DEVOBJ; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace CircuitDesignPresentor.Helper.MFG.Arrage
{
    public class DesignObjects
    {
        private IApp App;

        /// <summary>
        /// Holds only top-level objects; their descendants are reached through Children and are not
        /// stored here.
        /// </summary>
        public List<DesginObj> List { get; }
        /// <summary>
        /// Holds one object per schematic entry, in the dictionary's enumeration order, and is the
        /// lookup source for every later step.
        /// </summary>
        public List<DesginObj> AllList { get; }

        /// <summary>
        /// These are read from the active design once, in the constructor; objects built here do
        /// not follow later edits to the design.
        /// </summary>
        private Dictionary<string, ICircuitEntity> SchematicEntity;
        private Dictionary<string, ICircuitEntity> EntityConnEntity;
        private Dictionary<string, ICircuitEntity> Entity;

        public DesignObjects(IApp app)
        {
            App = app;
            SchematicEntity = App.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            EntityConnEntity = App.ActiveDesign.CDocument.EntityConnMgr.Entities;
            Entity = App.ActiveDesign.CDocument.EntityMgr.Entities;

            List = new List<DesginObj>();
            AllList = new List<DesginObj>();

            foreach (var schematic in SchematicEntity)
            {
                var schmConn = schematic.Value as SchmConn;
                var obj = GenObject(schmConn);
                AllList.Add(obj);
            }

            // Passing null starts from the root entries and recurses down; this needs AllList to
            // already hold every object.
            GetDesignObjects(null);

            foreach (var schematic in SchematicEntity)
            {
                var schmConn = schematic.Value as SchmConn;
                // Links go both ways, so an object records a match even when only its partner
                // lists it.
                if (schmConn.MatchIds.Count > 0)
                {
                    var obj = GetOjectInList(schmConn.Id);
                    if (obj != null)
                    {
                        foreach (var match in schmConn.MatchIds)
                        {
                            var matchObj = GetOjectInList(match.Key);
                            // Match keys with no object in AllList are skipped.
                            if (matchObj != null)
                            {
                                obj.ConnectedObjects.Add(matchObj);
                                matchObj.ConnectedObjects.Add(obj);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 전체 도면 오브젝트를 계층구조 순으로 가져옵니다.
        /// </summary>
        /// <param name="parentObj"></param>
        private void GetDesignObjects(DesginObj parentObj)
        {
            // Roots are entries whose ParentId is empty. An entry with a null ParentId matches
            // neither branch, so it ends up in neither List nor any Children list.
            if (parentObj == null)
            {
                foreach (var schematic in SchematicEntity)
                {
                    var schmConn = schematic.Value as SchmConn;
                    if (schmConn.ParentId != null && schmConn.ParentId.Equals(""))
                    {
                        var obj = GetOjectInList(schmConn.Id);
                        if (obj != null)
                        {
                            List.Add(obj);
                            GetDesignObjects(obj);
                        }
                    }
                }
            }
            else
            {
                foreach (var schematic in SchematicEntity)
                {
                    var schmConn = schematic.Value as SchmConn;
                    // Each call rescans the whole dictionary for entries that point at this
                    // parent's key, so building the tree costs one full scan per object.
                    if (schmConn.ParentId != null && schmConn.ParentId.Equals(parentObj.SchematicEntityKey))
                    {
                        Console.WriteLine("exists parent");
                        var obj = GetOjectInList(schmConn.Id);

                        if (obj != null)
                        {
                            obj.Parent = parentObj;
                            parentObj.Children.Add(obj);
                            GetDesignObjects(obj);
                        }
                        else
                        {
                            Console.WriteLine("none relation");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SchematicConnMgr 의 SchmConn 을 분류하여 객체및 참조 정보를 반환합니다.
        /// </summary>
        /// <param name="schmConn"></param>
        /// <returns></returns>
        private DesginObj GenObject(SchmConn schmConn)
        {
            var obj = new DesginObj();
            obj.SchematicEntityKey = schmConn.Id;
            obj.EntityType = schmConn.Type;
            obj.TypeName = EnttTypeName(schmConn.Type);

            // If the connection key or entity key is missing, the matching fields stay null, and
            // the object still gets its id and type.
            if (EntityConnEntity.ContainsKey(schmConn.EntityConnId))
            {
                var entityConn = EntityConnEntity[schmConn.EntityConnId] as EntityConn;
                obj.EntityConnEntityKey = entityConn.Id;

                if (Entity.ContainsKey(entityConn.EntityId))
                {
                    var entityPack = Entity[entityConn.EntityId] as EntityPack;
                    obj.EntityKey = entityPack.Id;
                    obj.Name = entityPack.Name;
                }
            }
            return obj;
        }

        /// <summary>
        /// ID 에 해당 하는 DesignObject 객체를 반환합니다.
        /// </summary>
        /// <param name="schID"></param>
        /// <returns></returns>
        private DesginObj GetOjectInList(string schID)
        {
            // Linear search by schematic key; the first match is returned, and an id that is not
            // in AllList yields null.
            foreach(var designObj in AllList)
            {
                if (designObj.SchematicEntityKey.Equals(schID)) return designObj;
            }

            if (!SchematicEntity.ContainsKey(schID)) return null;
            var schmConn = SchematicEntity[schID] as SchmConn;
            var obj = GenObject(schmConn);
            return null;
         }

        /// <summary>
        /// 엔티티 타입 명을 문자열로 반환합니다.
        /// </summary>
        /// <param name="EttType"></param>
        /// <returns></returns>
        private string EnttTypeName(int EttType)
        {
            // Enum.GetName returns null for a value that is not defined in EntityType, so TypeName
            // can be null.
            string enumName = Enum.GetName(typeof(EntityType), EttType);
            return enumName;
        }
    }

    public class DesginObj
    {
        public string Name { get; set; }

        public string EntityConnEntityKey { get; set; }
        public string EntityKey { get; set; }
        public string SchematicEntityKey { get; set; }

        public string TypeName { get; set; }
        public int EntityType { get; set; }

        public DesginObj Parent { get; set; }
        public List<DesginObj> Children { get; set; }
        public List<DesginObj> ConnectedObjects { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add to them without null checks.
        /// </summary>
        public DesginObj()
        {
            Children = new List<DesginObj>();
            ConnectedObjects = new List<DesginObj>();
        }
    }
}
