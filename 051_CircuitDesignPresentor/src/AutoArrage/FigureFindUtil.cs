// using AccessNPOIExcel; (no file declares this namespace)
using CircuitDesignPackage.Document;
using ZenbeNex;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.AutoArrage
{
    public static class FigureFindUtil
    {
        
        public static CircuitDesignPackage.Document.ICircuitEntity FindEntityByFigure(IApp APP, IFigure figure)
        {
            return null;
        }
        public static List<IFigure> FindPinFigureByName(IApp APP, string ParentObjectName, string PinName)
        {
            return null;
        }
        /// <summary>
        /// Returns the figure of one pin named PinName that sits under an entity named
        /// ParentObjectName, or null. It works in three stages: name lookup in EntityMgr, then
        /// EntityConnMgr to pair each pin's entity connection with its parent connection, then
        /// SchematicConnMgr to reach the schematic connection whose Id is a figure id in the
        /// FigureContainer. A null from either name lookup ends the search at once.
        /// </summary>
        public static IFigure FindOnePinFigureByName(IApp APP, string ParentObjectName, string PinName)
        {
            List<IFigure> _result = new List<IFigure>();

            //List for saving the IDs temporarily
            List<string> _figureIDs = new List<string>();
            List<CircuitDesignPackage.Document.ICircuitEntity> lstParentEntityConn = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            // Holds the pin's EntityConn objects, not the pin entities, because the schematic
            // stage below matches on SchmConn.EntityConnId, which refers to entity connections.
            List<CircuitDesignPackage.Document.ICircuitEntity> lstParentEntityConnWithPin = new List<CircuitDesignPackage.Document.ICircuitEntity>();

            //to extract ALL Entity IDs of entities named PinName
            var parentEntityList = FindEntityListByName(APP, ParentObjectName);
            // FindEntityListByName returns null rather than an empty list when no entity has the
            // name, so this null check is the "no parent found" case.
            if (parentEntityList == null) return null;

            // The three-argument overload keeps only entities whose Type is ObjPin, so a non-pin
            // entity that shares PinName is not picked up.
            var entityList = FindEntityListByName(APP, PinName, CircuitDesignPackage.EntityType.ObjPin);
            if (entityList == null) return null;

            // The same dictionary serves the full scan below and the direct lookup of a
            // connection's parent by ParentId.
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntityConn = APP.ActiveDesign.CDocument.EntityConnMgr.Entities;
            // Every pin entity is checked against every entity connection, so the work is pins ×
            // connections; with 3 pins and 1000 connections the inner body runs 3000 times.
            foreach (CircuitDesignPackage.Document.ICircuitEntity targetEntity in entityList)
            {
                foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> values in dcEntityConn)
                {
                    // Pumps the Windows message queue on each step so the UI stays responsive
                    // during long scans. Handlers that run here must not change these managers'
                    // dictionaries, since changing a Dictionary while it is being enumerated makes
                    // the next step throw InvalidOperationException.
                    Application.DoEvents();
                    // The as-cast gives null for any value that is not an EntityConn, and the next
                    // line then dereferences it, so every value in EntityConnMgr is expected to be
                    // an EntityConn.
                    var conn = values.Value as CircuitDesignPackage.Connectivity.EntityConn;
                    if (targetEntity.Id.Equals(conn.EntityId))
                    {
                        // The indexer requires ParentId to be a key in the dictionary, otherwise
                        // it throws; parentConn is null only when the parent entry exists but is
                        // not an EntityConn.
                        var parentConn = dcEntityConn[((CircuitDesignPackage.Connectivity.Connectivity)(conn)).ParentId] as CircuitDesignPackage.Connectivity.EntityConn;
                        if (parentConn != null)
                        {
                            foreach (CircuitDesignPackage.Document.ICircuitEntity targetParentEntity in parentEntityList)
                            {
                                // A pin connection is kept only when its parent connection points
                                // to one of the entities named ParentObjectName.
                                if (parentConn.EntityId.Equals(targetParentEntity.Id))
                                {
                                    lstParentEntityConn.Add(targetEntity);
                                    lstParentEntityConnWithPin.Add(conn);
                                }
                            }
                        }
                    }
                }
            }

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcSchmConn = APP.ActiveDesign.CDocument.SchematicConnMgr.Entities;

            // The outer loop runs over schematic connections, so _result follows
            // SchematicConnMgr's enumeration order, and First() below returns the earliest
            // schematic connection in that order, not the first pin matched above.
            foreach (CircuitDesignPackage.Connectivity.SchmConn sitem in dcSchmConn.Values)
            {
                foreach (var item in lstParentEntityConnWithPin)
                {
                    Application.DoEvents();
                    //우리가 찾던 ID와 나머지 하나의 SCHM의 ID를 비교
                    if (sitem.EntityConnId.Equals(item.Id))
                    {
                        //해당 Figure을 찾았으면 리스트에 푸시
                        var figure = APP.ActiveDesign.Presentor.FigureContainer.FindFigure(((CircuitDesignPackage.Connectivity.Connectivity)(sitem)).Id);
                        // A schematic connection whose Id has no figure in the FigureContainer is
                        // skipped rather than added as null.
                        if (figure != null)
                        {
                            _result.Add(figure);
                        }
                    }
                }
            }

            //결과를 반환
            if (_result.Count > 0)
                return _result.First();
            else
                return null;
        }
        /// <summary>
        /// Resolves an entity connection id to the EntityPack it refers to, going EntityConnMgr,
        /// then EntityId, then EntityMgr. Returns null when the connection is not an EntityConn,
        /// has an empty or null EntityId, or points to an id absent from EntityMgr.
        /// </summary>
        public static CircuitDesignPackage.Entity.EntityPack FindOneEntityPackFromEntityConnId(IApp APP, string EntityConnId)
        {
            // EntityConnId must be a key in EntityConnMgr, since the dictionary indexer throws on
            // a missing key; null here only means the stored value is not an EntityConn.
            var entityConn = APP.ActiveDesign.CDocument.EntityConnMgr.Entities[EntityConnId] as CircuitDesignPackage.Connectivity.EntityConn;
            if (entityConn == null)
                return null;

            // An empty EntityId is treated as "no entity attached" and yields null; a null
            // EntityId reaches the final else and also yields null.
            if (entityConn.EntityId != null && entityConn.EntityId.Equals(""))
                return null;

            if (entityConn.EntityId != null && !entityConn.EntityId.Equals(""))
            {
                // ContainsKey is checked first so that a dangling EntityId returns null instead of
                // throwing.
                var entityPack = APP.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(entityConn.EntityId) ? APP.ActiveDesign.CDocument.EntityMgr.Entities[entityConn.EntityId] : null;
                // The as-cast also returns null if the stored entity is not an EntityPack.
                if (entityPack != null)
                    return entityPack as CircuitDesignPackage.Entity.EntityPack;
                else
                    return null;
            }
            else
                return null;
        }
        /// <summary>
        /// Same resolution as FindOneEntityPackFromEntityConnId but starting one hop earlier: the
        /// argument is used as a key into SchematicConnMgr, and that SchmConn's EntityConnId leads
        /// to the EntityConn and then to the EntityPack.
        /// </summary>
        public static CircuitDesignPackage.Entity.EntityPack FindOneEntityPackFromSchematicConnID(IApp APP, string EntityConnId)
        {
            // The argument must be a key in SchematicConnMgr or the indexer throws; null here only
            // means the value is not a SchmConn.
            var schematicConn = APP.ActiveDesign.CDocument.SchematicConnMgr.Entities[EntityConnId] as CircuitDesignPackage.Connectivity.SchmConn;
            if (schematicConn == null)
                return null;

            // Stops before the second lookup, because a null key in the next indexer would throw.
            if (schematicConn.EntityConnId == null || schematicConn.EntityConnId.Equals(""))
                return null;

            var entityConn = APP.ActiveDesign.CDocument.EntityConnMgr.Entities[schematicConn.EntityConnId] as CircuitDesignPackage.Connectivity.EntityConn;
            if (entityConn == null)
                return null;

            if (entityConn.EntityId != null && entityConn.EntityId.Equals(""))
                return null;

            if (entityConn.EntityId != null && !entityConn.EntityId.Equals(""))
            {
                // No ContainsKey check here, so an EntityId that is not a key in EntityMgr throws
                // KeyNotFoundException instead of returning null.
                var entityPack = APP.ActiveDesign.CDocument.EntityMgr.Entities[entityConn.EntityId];
                if (entityPack != null)
                    return entityPack as CircuitDesignPackage.Entity.EntityPack;
                else
                    return null;
            }
            else
                return null;
        }
        public static IFigure FindOneParentFigureByChildFigure(IApp APP, IFigure pinFigure)
        {
            foreach (ILayer layer in APP.ActiveDesign.Presentor.FigureContainer.Layers)
            {

            }

            return null;
        }
        /// <summary>
        /// Finds one parent figure and one pin figure for a pin named PinName under an entity named
        /// ParentObjectName, returned as a two-element array {parent, pin}, or null. Matching of
        /// entity connections is the same as in FindOnePinFigureByName; the difference is that both
        /// sides of each match are kept and both must resolve to figures.
        /// </summary>
        public static IFigure[] FindOneParentAndPinFigureByName(IApp APP, string ParentObjectName, string PinName)
        {
            List<IFigure[]> _result = new List<IFigure[]>();

            //List for saving the IDs temporarily
            List<string> _figureIDs = new List<string>();
            List<CircuitDesignPackage.Document.ICircuitEntity[]> lstParentEntityConnWithPin = new List<CircuitDesignPackage.Document.ICircuitEntity[]>();

            //to extract ALL Entity IDs of entities named PinName
            var parentEntityList = FindEntityListByName(APP, ParentObjectName);
            if (parentEntityList == null) return null;

            var entityList = FindEntityListByName(APP, PinName, CircuitDesignPackage.EntityType.ObjPin);
            if (entityList == null) return null;

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntityConn = APP.ActiveDesign.CDocument.EntityConnMgr.Entities;
            foreach (CircuitDesignPackage.Document.ICircuitEntity targetEntity in entityList)
            {
                foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> values in dcEntityConn)
                {
                    Application.DoEvents();
                    var conn = values.Value as CircuitDesignPackage.Connectivity.EntityConn;
                    if (targetEntity.Id.Equals(conn.EntityId))
                    {
                        var parentConn = dcEntityConn[((CircuitDesignPackage.Connectivity.Connectivity)(conn)).ParentId] as CircuitDesignPackage.Connectivity.EntityConn;
                        if (parentConn != null)
                        {
                            foreach (CircuitDesignPackage.Document.ICircuitEntity targetParentEntity in parentEntityList)
                            {
                                if (parentConn.EntityId.Equals(targetParentEntity.Id))
                                {
                                    // Index 0 is always the parent connection and index 1 the pin
                                    // connection; the two figure scans below rely on this order.
                                    lstParentEntityConnWithPin.Add(new CircuitDesignPackage.Document.ICircuitEntity[] { parentConn, conn });
                                }
                            }
                        }
                    }
                }
            }

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcSchmConn = APP.ActiveDesign.CDocument.SchematicConnMgr.Entities;

            // Each kept pair is handled on its own, and its figures are searched independently in
            // two full passes over the schematic connections.
            foreach (var item in lstParentEntityConnWithPin)
            {
                IFigure parentFig = null;
                IFigure pinFig = null;
                foreach (CircuitDesignPackage.Connectivity.SchmConn sitem in dcSchmConn.Values)
                {
                    //우리가 찾던 ID와 나머지 하나의 SCHM의 ID를 비교
                    if (sitem.EntityConnId.Equals(item[0].Id))
                    {
                        parentFig = APP.ActiveDesign.Presentor.FigureContainer.FindFigure(((CircuitDesignPackage.Connectivity.Connectivity)(sitem)).Id);
                        if (parentFig != null)
                        {

                            // Stops at the first schematic connection that resolves to a figure;
                            // connections whose Id has no figure do not stop the scan.
                            break;
                        }
                    }
                }
                foreach (CircuitDesignPackage.Connectivity.SchmConn sitem in dcSchmConn.Values)
                {
                    //우리가 찾던 ID와 나머지 하나의 SCHM의 ID를 비교
                    if (sitem.EntityConnId.Equals(item[1].Id))
                    {
                        pinFig = APP.ActiveDesign.Presentor.FigureContainer.FindFigure(((CircuitDesignPackage.Connectivity.Connectivity)(sitem)).Id);
                        if (pinFig != null)
                        {

                            break;
                        }
                    }
                }

                // A pair is kept only when both figures were found; for example, a found parent
                // with no pin figure is dropped and the next pair is tried.
                if (parentFig != null && pinFig != null)
                    _result.Add(new IFigure[] { parentFig, pinFig });

            }

            //결과를 반환
            if (_result.Count > 0)
                return _result.First();
            else
                return null;
        }
        /// <summary>
        /// Returns the schematic connections of the given type (SchmWire by default) whose MatchIds
        /// contains figID as a key. The returned items are SchmConn objects, not EntityPacks, and
        /// the list is empty, never null, when nothing matches.
        /// </summary>
        public static List<CircuitDesignPackage.Document.ICircuitEntity> FindConnectedWireEntityPack(IApp APP, string figID, CircuitDesignPackage.EntityType entityType = CircuitDesignPackage.EntityType.SchmWire)
        {
            List<CircuitDesignPackage.Document.ICircuitEntity> _result = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> keyValue in APP.ActiveDesign.CDocument.SchematicConnMgr.Entities)
            {
                Application.DoEvents();
                // Every value in SchematicConnMgr is expected to be a SchmConn, because a failed
                // as-cast leaves null and the Type read below would throw.
                var connWire = keyValue.Value as CircuitDesignPackage.Connectivity.SchmConn;
                if (connWire.Type == (int)entityType)
                {
                    if (connWire.MatchIds.ContainsKey(figID))
                    {
                        if (APP.ActiveDesign.CDocument.EntityConnMgr.Entities.ContainsKey(connWire.EntityConnId))
                        {
                            var tempObj = APP.ActiveDesign.CDocument.EntityConnMgr.Entities[connWire.EntityConnId];
                        }

                        _result.Add(connWire as CircuitDesignPackage.Document.ICircuitEntity);
                    }
                }
            }

            return _result;
        }
        /// <summary>
        /// Collects every EntityPack whose Name equals ObjectName by case-sensitive ordinal
        /// comparison. Returns null instead of an empty list when nothing matches, and the callers
        /// above test for that null.
        /// </summary>
        public static List<CircuitDesignPackage.Document.ICircuitEntity> FindEntityListByName(IApp APP, string ObjectName)
        {
            List<CircuitDesignPackage.Document.ICircuitEntity> _result = new List<CircuitDesignPackage.Document.ICircuitEntity>();

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntitys = APP.ActiveDesign.CDocument.EntityMgr.Entities;

            foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> keyValue in dcEntitys)
            {
                Application.DoEvents();
                // Assumes every value in EntityMgr is an EntityPack; any other value becomes null
                // and entityPack.Name then throws.
                var entityPack = keyValue.Value as CircuitDesignPackage.Entity.EntityPack;
                if (ObjectName.Equals(entityPack.Name))
                {
                    _result.Add(entityPack as CircuitDesignPackage.Document.ICircuitEntity);

                }
            }
            if (_result.Count > 0)
                return _result;
            else
                return null;
        }
        /// <summary>
        /// Filters the name matches to those whose Type equals entityType. For example, three
        /// entities named "X" of which one is an ObjPin give a one-element list. Null is returned
        /// both when the name matches nothing and when no match has the type.
        /// </summary>
        public static List<CircuitDesignPackage.Document.ICircuitEntity> FindEntityListByName(IApp APP, string ObjectName, CircuitDesignPackage.EntityType entityType)
        {
            List<CircuitDesignPackage.Document.ICircuitEntity> _result = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            var lstFound = FindEntityListByName(APP, ObjectName);
            if (lstFound == null)
                return null;

            foreach (var item in lstFound)
            {
                Application.DoEvents();

                if ((item as CircuitDesignPackage.Entity.EntityPack).Type == (int)entityType)
                    _result.Add(item);
            }

            //결과를 반환
            if (_result.Count > 0)
                return _result;
            else
                return null;
        }
        /// <summary>
        /// Returns the first EntityPack with that name in EntityMgr's enumeration order; later
        /// entities with the same name are ignored.
        /// </summary>
        public static CircuitDesignPackage.Document.ICircuitEntity FindEntityByName(IApp APP, string ObjectName)
        {
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntitys = APP.ActiveDesign.CDocument.EntityMgr.Entities;

            foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> keyValue in dcEntitys)
            {
                Application.DoEvents();
                var entityPack = keyValue.Value as CircuitDesignPackage.Entity.EntityPack;
                if (ObjectName.Equals(entityPack.Name))
                {
                    return entityPack;

                }
            }
            return null;
        }

        /// <summary>
        /// Tells whether newName may be given to uptEnty, and reports in dupType what kind of name
        /// clash was found. An empty or null name returns false with dupType NoDup. Otherwise
        /// ExistSameName decides the clash and also reports in historyType the type of the entity
        /// already holding the name.
        /// </summary>
        public static bool IsAllowName(CircuitDesignPackage.Document.IApp APP, CircuitDesignPackage.Entity.EntityPack uptEnty, string newName, out CircuitDesignPackage.DupType dupType)
        {
            dupType = CircuitDesignPackage.DupType.NoDup;
            if (string.IsNullOrEmpty(newName))
                return false;

            Localization.MenuLocalizer mLocalizer = APP.Localizer;

            CircuitDesignPackage.EntityType objType;
            CircuitDesignPackage.EntityType historyType = CircuitDesignPackage.EntityType.Undefined;

            // The real type of the entity, not its declared one, is what the duplicate check and
            // the name rules are run against.
            objType = CircuitDesignPackage.Entity.EntityPack.GetRealType(uptEnty);

            dupType = CircuitDesignPackage.BoolQueries.ExistSameName(APP.ActiveDesign, uptEnty.Id, objType, newName, out historyType, null);

            // When no duplicate exists and AllowNameRules returns true, dupType becomes DifferDup;
            // the method still returns true in that case, because only SameDup leads to false
            // below.
            if (dupType == CircuitDesignPackage.DupType.NoDup)
            {
                //이름 규칙에 대한 조사
                if (CircuitDesignPackage.BoolQueries.AllowNameRules(APP.ActiveDesign, objType, newName))
                    dupType = CircuitDesignPackage.DupType.DifferDup;
            }


            // Only SameDup rejects the name, and every branch inside returns false whatever
            // objType, historyType or extraStr hold; NoDup and DifferDup both reach the final
            // return true.
            if (dupType == CircuitDesignPackage.DupType.SameDup)
            {
                string extraStr = "";
                if ((int)CircuitDesignPackage.EntityType.SchmCenterStripSplice == (int)historyType)
                {
                    extraStr = "CenterStripSplice";
                }
                if ((int)CircuitDesignPackage.EntityType.SchmSplitSplice == (int)historyType)
                {
                    extraStr = "SplitSplice";
                }
                else if ((int)CircuitDesignPackage.EntityType.SchmPrim == (int)historyType || (int)CircuitDesignPackage.EntityType.SchmCavity == (int)historyType)
                {
                    extraStr = "Connector";
                }
                else if ((int)CircuitDesignPackage.EntityType.SchmWire == (int)historyType)
                {
                    extraStr = "Wire";
                }
                else if ((int)CircuitDesignPackage.EntityType.SchmNet == (int)historyType)
                {
                    extraStr = "NET";
                }

                if ((int)CircuitDesignPackage.EntityType.SchmWire == (int)objType
                    && (int)CircuitDesignPackage.EntityType.SchmWire == (int)historyType)
                {
                    return false;
                }
                else if (extraStr.Length != 0)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
                return true;

        }
        /// <summary>
        /// Finds figures for the first entity named ObjectName, walking three managers and stopping
        /// at the first match in each: the entity in EntityMgr, then the first EntityConn whose
        /// EntityId is that entity's key, then the first SchmConn whose EntityConnId is that
        /// connection's Id. All figures named by that SchmConn's ChildIds are returned; the list is
        /// empty, never null, when any stage finds nothing.
        /// </summary>
        public static List<IFigure> FindFigureByName(IApp APP, string ObjectName)
        {
            List<IFigure> _result = new List<IFigure>();

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcSchemaConns = APP.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntityConns = APP.ActiveDesign.CDocument.EntityConnMgr.Entities;
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntitys = APP.ActiveDesign.CDocument.EntityMgr.Entities;

            string strEntityId = null;

            foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> entity in dcEntitys)
            {
                Application.DoEvents();
                var entityPack = entity.Value as CircuitDesignPackage.Entity.EntityPack;
                string _name = entityPack.Name;
                if (ObjectName.Equals(_name))
                {
                    // The dictionary key is used as the entity id that EntityConn.EntityId is
                    // compared against.
                    strEntityId = entity.Key;
                    break;
                }
            }

            //to extract ALL Entity connected IDs of entities named ObjectName
            string strEntityConnId = null;

            if (strEntityId != null)
            {
                // A typed foreach casts each value, so any value in EntityConnMgr that is not an
                // EntityConn throws InvalidCastException.
                foreach (CircuitDesignPackage.Connectivity.EntityConn entityConn in dcEntityConns.Values)
                {
                    if (entityConn.EntityId.Equals(strEntityId))
                    {
                        strEntityConnId = entityConn.Id;
                        break;
                    }
                }
            }

            if (strEntityConnId != null)
            {
                //to extract Figure List like ConnectionLine from Ent.Conn ID list of connecting Figures and Circuit objects
                foreach (CircuitDesignPackage.Connectivity.SchmConn schmConn in dcSchemaConns.Values)
                {
                    if (schmConn.EntityConnId.Equals(strEntityConnId))
                    {
                        // The values of ChildIds are figure ids and the keys are not used;
                        // children with no figure in the container are skipped.
                        foreach (KeyValuePair<string, string> entityConn in schmConn.ChildIds)
                        {
                            IFigure figure = APP.ActiveDesign.Presentor.FigureContainer.FindFigure(entityConn.Value);
                            if (figure != null)
                                _result.Add(figure);
                        }
                        // Only the first matching schematic connection contributes figures.
                        break;
                    }
                }

            }

            return _result;
        }
        /// <summary>
        /// Like the two-argument FindFigureByName, but names are read only from WireEntity,
        /// PinEntity and ConnectorEntity, and entityType is applied only at the schematic stage.
        /// Because the entity and entity-connection stages still take the first match regardless of
        /// type, the result is empty if that first entity's schematic connection has a different
        /// type.
        /// </summary>
        public static List<IFigure> FindFigureByName(IApp APP, string ObjectName, CircuitDesignPackage.EntityType entityType)
        {
            List<IFigure> _result = new List<IFigure>();

            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcSchemaConns = APP.ActiveDesign.CDocument.SchematicConnMgr.Entities;
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntityConns = APP.ActiveDesign.CDocument.EntityConnMgr.Entities;
            Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dcEntitys = APP.ActiveDesign.CDocument.EntityMgr.Entities;

            string strEntityId = null;

            foreach (KeyValuePair<string, CircuitDesignPackage.Document.ICircuitEntity> entity in dcEntitys)
            {
                Application.DoEvents();
                var entityPack = entity.Value;
                string _name = "";
                if (entityPack is CircuitDesignPackage.Entity.WireEntity)
                    _name = (entityPack as CircuitDesignPackage.Entity.WireEntity).Name;

                else if (entityPack is CircuitDesignPackage.Entity.PinEntity)
                    _name = (entityPack as CircuitDesignPackage.Entity.PinEntity).Name;

                else if (entityPack is CircuitDesignPackage.Entity.ConnectorEntity)
                    _name = (entityPack as CircuitDesignPackage.Entity.ConnectorEntity).Name;

                else
                {
                    // Any other entity type keeps the empty name and has its type written to the
                    // console, so an empty ObjectName matches the first such entity.
                    Console.WriteLine(entityPack.GetType().ToString());
                }

                if (ObjectName.Equals(_name))
                {
                    strEntityId = entity.Key;
                    break;
                }
            }

            //to extract ALL Entity connected IDs of entities named ObjectName
            string strEntityConnId = null;

            if (strEntityId != null)
            {
                foreach (CircuitDesignPackage.Connectivity.EntityConn entityConn in dcEntityConns.Values)
                {
                    if (entityConn.EntityId.Equals(strEntityId))
                    {
                        Console.WriteLine(entityConn.GetType().ToString());


                        strEntityConnId = entityConn.Id;
                        break;
                    }
                }
            }

            if (strEntityConnId != null)
            {
                //to extract Figure List like ConnectionLine from Ent.Conn ID list of connecting Figures and Circuit objects
                foreach (CircuitDesignPackage.Connectivity.SchmConn schmConn in dcSchemaConns.Values)
                {
                    // The type filter comes before the id check, so a schematic connection of
                    // another type with the matching EntityConnId is passed over instead of ending
                    // the loop.
                    if (schmConn.Type == (int)entityType)
                    {
                        if (schmConn.EntityConnId.Equals(strEntityConnId))
                        {
                            foreach (KeyValuePair<string, string> entityConn in schmConn.ChildIds)
                            {
                                IFigure figure = APP.ActiveDesign.Presentor.FigureContainer.FindFigure(entityConn.Value);
                                if (figure != null)
                                    _result.Add(figure);
                            }
                            break;
                        }
                    }
                }

            }

            return _result;
        }
    }
}
