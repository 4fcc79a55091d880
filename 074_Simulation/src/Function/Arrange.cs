/*
 * Static helpers that turn a project's schematic connections and routed paths into simulation
 * inputs and results. GetPinDesignMap and GetConductorDesignMap build maps from connection id to
 * design id, and most path methods need them to pick the right DesignDB when they call
 * EntityGetFunction, so they are built first. A routing dictionary maps a power id to path keys,
 * and each path is an ordered dictionary from connection id to object type. The path methods walk
 * these in enumeration order to join diverging paths, find fuse and switch pins, prune paths, and
 * sum resistance from a start pin, optionally past a short point. GetProperty combines those sums
 * with per-id electrical, physical and other data held on a FrmInfo to build a display dictionary
 * for one selected object, and the report methods merge voltage-drop and short-current tables and
 * grade each row against criteria.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Data;
using System.Data;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using Simulation.UI;
using Simulation.Table;
using System.Linq;

using Lemonade.Mathmatics;

namespace Simulation.Function
{
    public static partial class Arrange
    {
        /// <summary>
        /// Maps every pin connection id to the id of the design that owns it. The scan covers only
        /// the schematic connection manager of each design, and a design is skipped when that
        /// manager id has no EntityManager in ems.
        /// </summary>
        public static Dictionary<string, string> GetPinDesignMap(Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            // Keys are schematic connection ids and values are DesignDB.Id. The other methods
            // index designs with these values, so a pin id missing here is silently skipped by
            // them.
            Dictionary<string, string> pindesignmap = new Dictionary<string, string>();
            foreach (DesignDB db in designs.Values)
            {
                // A design whose schematic connection manager was not loaded into ems contributes
                // nothing instead of throwing on the dictionary lookup.
                if (!ems.ContainsKey(db.SchematicConnMgrId))
                    continue;
                foreach (ICircuitEntity entity in ems[db.SchematicConnMgrId].Entities.Values)
                {
                    // Every entity in this manager must be a SchmConn, because the result of the
                    // as cast is dereferenced on the next line without a null check.
                    SchmConn conn=entity as SchmConn;
                    // Besides the Pin enum value, a raw type of -5000 is also collected into the
                    // pin map.
                    if (conn.Type == (int)SchmConnType.Pin || conn.Type == -5000)
                    {
                        // When the same connection id shows up in more than one design, the first
                        // design in designs.Values order keeps it and later ones are ignored.
                        if (!pindesignmap.ContainsKey(conn.Id))
                            pindesignmap.Add(conn.Id, db.Id);
                    }
                    
                }
            }
            // An empty designs dictionary, or one whose managers are all missing from ems, yields
            // an empty map.
            return pindesignmap;
        }
        /// <summary>
        /// Conductor所在Desing对应ID
        /// </summary>
        public static Dictionary<string,string> GetConductorDesignMap(Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
           // This is built like the pin map but keeps conductor-type connections. Paths identify
           // conductors through this map, and GetSumResistance, GetRemoveConductor and Removepath
           // index designs with it.
           Dictionary<string, string> couductordesignmap = new Dictionary<string, string>();
            foreach (DesignDB db in designs.Values)
            {
                // Designs whose schematic connection manager is not present in ems are skipped,
                // exactly as in GetPinDesignMap.
                if (!ems.ContainsKey(db.SchematicConnMgrId))
                    continue;
                foreach (ICircuitEntity entity in ems[db.SchematicConnMgrId].Entities.Values)
                {
                    SchmConn conn = entity as SchmConn;
                    // Heavy and Elect types are collected, and so is the raw type 5001. Any other
                    // type, including pins, is left out.
                    if (conn.Type == (int)SchmConnType.Heavy||conn.Type==(int)SchmConnType.Elect|| conn.Type == 5001)
                    {
                        // A duplicate connection id keeps the first design it was seen in.
                        if (!couductordesignmap.ContainsKey(conn.Id))
                            couductordesignmap.Add(conn.Id, db.Id);
                    }

                }
            }
            return couductordesignmap;
        }
        /// <summary>
        /// 取得Designs Connectionmgr加Entitymgr的对应池
        /// </summary>
        public static Dictionary<string,string> GetEMDesignsMap(Dictionary<string, DesignDB> designs)
        {
            // A single design contributes up to three keys: its entity connection manager, its
            // entity manager and its schematic connection manager. This lets a caller go from any
            // of these manager ids back to the design.
            Dictionary<string, string> emdesignmap = new Dictionary<string, string>();
            foreach (DesignDB db in designs.Values)
            {
                // If two designs share a manager id, or a design reuses one id for two managers,
                // the first insertion wins and no exception is raised.
                if (!emdesignmap.ContainsKey(db.EntityConnMgrId))
                    emdesignmap.Add(db.EntityConnMgrId, db.Id);
                if(!emdesignmap.ContainsKey(db.EntityMgrId))
                    emdesignmap.Add(db.EntityMgrId, db.Id);
                if (!emdesignmap.ContainsKey(db.SchematicConnMgrId))
                    emdesignmap.Add(db.SchematicConnMgrId, db.Id);
            }
            // The result has at most three entries per design and is empty for an empty input.
            return emdesignmap;
        }
        /// <summary>
        /// 取得提供电源的最短路径
        /// </summary>
        public static Dictionary<string, string> GetDivergingFullPath(Dictionary<string, Dictionary<string,string>> fullpath,string did,Dictionary<string,string> pindesignmap,Dictionary<string,string> couductordesignmap,Dictionary<string,DesignDB> designs,Dictionary<string,EntityManager> ems)
        {
            // Builds one merged path, starting from path did and hopping to further paths through
            // matched connections. result works as an ordered set of visited ids and also as the
            // stop condition for the hopping.
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The path did is copied in reversed enumeration order, so for fullpath[did] = [a1,
            // a2] the result starts with a2, then a1. Here did is used both as a key of fullpath
            // and as a connection id.
            foreach (KeyValuePair<string, string> kp in fullpath[did].Reverse())
            {
                if (!result.ContainsKey(kp.Key))
                    result.Add(kp.Key, kp.Value);
            }
            // firstcId holds the key of the next path to append, matchconndid holds the id in that
            // path where appending starts, and ex selects a reverse walk (true) or a forward walk
            // (false).
            string cId = did;
            string firstcId = "";
            bool ex=false;
            string matchconndid = "";
            // A pin finds the next path through the matches returned by GetMatchSchm, while a
            // conductor finds it through its own MatchIds. An id in neither map leaves firstcId
            // empty, so the loop below adds nothing.
            if (pindesignmap.ContainsKey(cId))
            {
                SchmConn conn = EntityGetFunction.GetSchmConn(cId, "", designs[pindesignmap[cId]], ems);
                SchmConn parentconn=EntityGetFunction.GetSchmConn(conn.ParentId, "", designs[pindesignmap[cId]], ems);
                // GetMatchSchm returns the connection ids matched to this pin, and any path that
                // contains one of them counts as a candidate continuation.
                List<string> matchlist=EntityGetFunction.GetMatchSchm(conn.Id, designs[pindesignmap[cId]], ems);
                foreach (KeyValuePair<string, Dictionary<string, string>> ps in fullpath)
                {
                    // A path whose key is already an id in result is treated as visited and is not
                    // chosen again.
                    if (result.ContainsKey(ps.Key))
                        continue;
                    foreach (KeyValuePair<string, string> kp in ps.Value)
                    {
                        // break leaves only the inner loop, so the outer scan goes on, and when
                        // several paths contain a match the last one in enumeration order is the
                        // one kept.
                        if (matchlist.Contains(kp.Key))
                        {
                            firstcId = ps.Key;
                            matchconndid = kp.Key;
                            // The direction depends on position. The first path in fullpath is
                            // appended forward from the match, and any other path is appended
                            // backward from it.
                            if (Enumerable.First<KeyValuePair<string, Dictionary<string, string>>>(fullpath).Key == firstcId)
                                ex = false;
                            else
                                ex = true;
                            break;
                        }
                    }
                }
            }
            else if (couductordesignmap.ContainsKey(cId))
            {
                // For a conductor, a match id is a candidate only when it is itself a key of
                // fullpath, so firstcId and matchconndid end up equal and appending begins at that
                // path's own key.
                SchmConn conn=EntityGetFunction.GetSchmConn(cId, "", designs[couductordesignmap[cId]], ems);
                // This break ends the only loop, so the first unvisited matching id in MatchIds
                // order is chosen.
                foreach (KeyValuePair<string, string> kp in conn.MatchIds)
                {
                    if (result.ContainsKey(kp.Key))
                        continue;
                    if (fullpath.ContainsKey(kp.Key))
                    {
                        firstcId = kp.Key;
                        matchconndid = kp.Key;
                        if (Enumerable.First<KeyValuePair<string, Dictionary<string, string>>>(fullpath).Key == firstcId)
                            ex = false;
                        else
                            ex = true;
                        break;
                    }
                }
            }
            // Each pass appends one path segment and then looks for the next hop from firstcId.
            // The loop runs until no new path is found or the match found is already in result,
            // which stops it from going round a cycle of paths.
            do
            {
                // An empty or unknown firstcId appends nothing, and the lookup below then ends the
                // loop.
                if (fullpath.ContainsKey(firstcId))
                {
                    bool match = false;
                    if (!ex)
                    {
                        // Forward walk: entries before matchconndid are skipped, and the match
                        // plus everything after it is appended. With B = [b1, b2, b3] and match
                        // b2, this adds b2 and b3.
                        foreach(KeyValuePair<string,string> kp in fullpath[firstcId])
                        {
                            if(match)
                            {
                                if (!result.ContainsKey(kp.Key))
                                    result.Add(kp.Key, kp.Value);
                            }
                            // The match is added on the same iteration that sets match, so the
                            // connection that joins the two paths is always included once.
                            if(kp.Key==matchconndid)
                            {
                                match = true;
                                if (!result.ContainsKey(kp.Key))
                                    result.Add(kp.Key, kp.Value);
                            }
                        }
                    }
                    else
                    {
                        // Reverse walk: with B = [b1, b2, b3] and match b2 the order is b3, b2,
                        // b1. b3 is skipped and b2 and b1 are appended, so the result reads a2,
                        // a1, b2, b1 for the example above.
                        foreach(KeyValuePair<string,string> kp in fullpath[firstcId].Reverse())
                        {
                            if (match)
                            {
                                if (!result.ContainsKey(kp.Key))
                                    result.Add(kp.Key, kp.Value);
                            }
                            if (kp.Key == matchconndid)
                            {
                                match = true;
                                if (!result.ContainsKey(kp.Key))
                                    result.Add(kp.Key, kp.Value);
                            }
                        }
                    }
                }
                // The direction and match are reset before the next search, so a pass that finds
                // nothing cannot reuse the previous hop.
                ex = false;
                matchconndid = "";
                // This stays false when neither branch below finds a new path, and the check at
                // the end of the loop then stops the walk.
                bool nomatchagin=false;
                // The next hop is looked up from the key of the path just appended, which is
                // treated here as a pin or conductor id in the same way as did was.
                if (pindesignmap.ContainsKey(firstcId))
                {
                    SchmConn conn = EntityGetFunction.GetSchmConn(firstcId, "", designs[pindesignmap[firstcId]], ems);
                    SchmConn parentconn = EntityGetFunction.GetSchmConn(conn.ParentId, "", designs[pindesignmap[firstcId]], ems);
                    List<string> matchlist = EntityGetFunction.GetMatchSchm(conn.Id, designs[pindesignmap[firstcId]], ems);
                    foreach (KeyValuePair<string, Dictionary<string, string>> ps in fullpath)
                    {
                        if (result.ContainsKey(ps.Key))
                            continue;
                        foreach (KeyValuePair<string, string> kp in ps.Value)
                        {
                            if (matchlist.Contains(kp.Key))
                            {
                                // As in the first search, the last matching path in enumeration
                                // order overwrites the earlier ones.
                                firstcId = ps.Key;
                                matchconndid = kp.Key;
                                if (Enumerable.First<KeyValuePair<string, Dictionary<string, string>>>(fullpath).Key == firstcId)
                                    ex = false;
                                else
                                    ex = true;
                                nomatchagin = true;
                                break;
                            }
                        }
                    }
                    // If the connection the walk would enter through is already in result, the
                    // walk ends here rather than appending a segment twice.
                    if (result.ContainsKey(matchconndid))
                        firstcId = "";
                }
                else if(couductordesignmap.ContainsKey(firstcId))
                {
                    // A conductor path key hops through its MatchIds to another path key, using
                    // the same rules as the first conductor search.
                    SchmConn conn = EntityGetFunction.GetSchmConn(firstcId, "", designs[couductordesignmap[firstcId]], ems);
                    foreach (KeyValuePair<string, string> kp in conn.MatchIds)
                    {
                        if (result.ContainsKey(kp.Key))
                            continue;
                        if (fullpath.ContainsKey(kp.Key))
                        {
                            firstcId = kp.Key;
                            matchconndid = kp.Key;
                            if (Enumerable.First<KeyValuePair<string, Dictionary<string, string>>>(fullpath).Key == firstcId)
                                ex = false;
                            else
                                ex = true;
                            nomatchagin = true;
                            break;
                        }
                    }
                    if (result.ContainsKey(matchconndid))
                        firstcId = "";
                }
                // No candidate was found in this pass, so firstcId is cleared and the do-while
                // ends.
                if (!nomatchagin)
                    firstcId = "";
                            
            } while (firstcId != "");
            
            // The result holds each connection at most once, in visiting order, together with the
            // object type taken from its path.
            return result;
        }
        /// <summary>
        /// 取得Diverging Path的方向性模组
        /// </summary>
        public static List<string> GetRemoveConductor(Dictionary<string, string> DivergingPath,Dictionary<string,string> couductordesignmap,Dictionary<string,DesignDB> designs,Dictionary<string,EntityManager> ems)
        {
            // Collects conductors on a diverging path whose parent connection also matches a
            // connection that lies outside the path. Only conductors that have an entry in
            // couductordesignmap are looked at.
            List<string> result = new List<string>();
            foreach (KeyValuePair<string, string> kp in DivergingPath)
            {
                // Entries are compared with RTObjectType.conductor, so pins and other object types
                // in the path are ignored.
                if (kp.Value == RTObjectType.conductor)
                {
                    if (couductordesignmap.ContainsKey(kp.Key))
                    {
                        SchmConn conn = EntityGetFunction.GetSchmConn(kp.Key, "", designs[couductordesignmap[kp.Key]], ems);
                        SchmConn parentconn=EntityGetFunction.GetSchmConn(conn.ParentId, "", designs[couductordesignmap[kp.Key]], ems);
                        // Each match id of the conductor is tested against the path and against
                        // the MatchIds of the conductor's parent connection.
                        foreach (KeyValuePair<string, string> matchkp in conn.MatchIds)
                        {
                            // A match qualifies only when the path does not contain it and the
                            // parent connection also lists it as a match.
                            if (!DivergingPath.ContainsKey(matchkp.Key) && parentconn.MatchIds.ContainsKey(matchkp.Key))
                            {
                                // The conductor id is added once for every qualifying match id, so
                                // the list can hold the same id several times.
                                result.Add(kp.Key);
                            }
                        }
                    }
                }
            }
            // The result is an empty list when the path has no conductor of this kind.
            return result;
        }
        /// <summary>
        /// 取得Fuse对应的每条电源路径的fullpathid两个字串
        /// </summary>
        public static Dictionary<string, List<string>> GetPathFuse(Dictionary<string,Dictionary<string,Dictionary<string,string>>> sroutings
            ,Dictionary<string,string> pindesignmap,ProjectDB project,Dictionary<string,DesignDB> designs,Dictionary<string,EntityManager> ems)
        {
            // For every path key, gathers the pin ids on that path whose parent device is a fuse.
            // The key is the inner path key of sroutings and does not include the power id.
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
            // sroutings is nested as power id, then path key, then ordered connection id mapped to
            // object type.
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> kp in sroutings)
            {
                {
                    // When the same path key appears under several power ids, all of them add to
                    // one shared list.
                    foreach (KeyValuePair<string, Dictionary<string, string>> matchKP in kp.Value)
                    {
                        foreach (KeyValuePair<string, string> fkp in matchKP.Value)
                        {
                            // A path with at least one entry always gets a list, even if no fuse
                            // is found on it. A path with no entries gets no key.
                            if(!result.ContainsKey(matchKP.Key))
                            {
                                result.Add(matchKP.Key, new List<string>());
                            }
                            // Only pin entries found in pindesignmap are inspected. The device is
                            // reached by going from the pin to its parent schematic connection,
                            // then to that connection's EntityConn, then to the DeviceEntity.
                            if(fkp.Value==RTObjectType.pin)
                            {
                                if (pindesignmap.ContainsKey(fkp.Key))
                                {
                                    SchmConn pinschmConn = EntityGetFunction.GetSchmConn(fkp.Key, "", designs[pindesignmap[fkp.Key]], ems);
                                    SchmConn schmConn = EntityGetFunction.GetSchmConn(pinschmConn.ParentId, "", designs[pindesignmap[fkp.Key]], ems);
                                    // Parents that are not devices, such as connector-type
                                    // parents, are skipped before any entity lookup is made.
                                    if (schmConn.Type == (int)SchmConnType.Device)
                                    {
                                        EntityConn entityConn = EntityGetFunction.GetEntityConn(schmConn.EntityConnId, "", designs[pindesignmap[fkp.Key]], ems);
                                        DeviceEntity entity = EntityGetFunction.GetEntity("", entityConn.EntityId, project, designs[pindesignmap[fkp.Key]], ems) as DeviceEntity;
                                        // The entity must be a DeviceEntity, because the result of
                                        // the as cast is read without a null check.
                                        if (entity.SubType == DeviceEntityType.Fuse)
                                        {
                                            result[matchKP.Key].Add(pinschmConn.Id);
                                        }
                                    }
                                }


                            }   
                        }
                    }
                }
            }
            // Each list keeps the path's fuse pins in path order, so a route with two fuses gives
            // two ids.
            return result;
        }

        /// <summary>
        /// Maps each path key to the first pin on it whose parent device is a three-wire switch or
        /// a light. Paths with no such pin get no entry.
        /// </summary>
        public static Dictionary<string, string> GetPathSwitch(Dictionary<string, Dictionary<string, Dictionary<string, string>>> sroutings
            , Dictionary<string,string> pindesignmap,ProjectDB project,Dictionary<string,DesignDB> designs,Dictionary<string,EntityManager> ems)
        {
            // Unlike GetPathFuse, this map holds at most one pin per path key.
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> kp in sroutings)
            {
                {
                    foreach (KeyValuePair<string, Dictionary<string, string>> matchKP in kp.Value)
                    {
                        // Entries are visited in path order, so the pin nearest the start of the
                        // path is chosen.
                        foreach (KeyValuePair<string, string> fkp in matchKP.Value)
                        {

                            if (fkp.Value == RTObjectType.pin)
                            {
                                if (pindesignmap.ContainsKey(fkp.Key))
                                {
                                    SchmConn pinschmConn = EntityGetFunction.GetSchmConn(fkp.Key, "", designs[pindesignmap[fkp.Key]], ems);
                                    SchmConn schmConn = EntityGetFunction.GetSchmConn(pinschmConn.ParentId, "", designs[pindesignmap[fkp.Key]], ems);
                                    if (schmConn.Type == (int)SchmConnType.Device)
                                    {
                                        EntityConn entityConn = EntityGetFunction.GetEntityConn(schmConn.EntityConnId, "", designs[pindesignmap[fkp.Key]], ems);
                                        DeviceEntity entity = EntityGetFunction.GetEntity("", entityConn.EntityId, project, designs[pindesignmap[fkp.Key]], ems) as DeviceEntity;
                                        // A three-wire switch and a light are handled the same
                                        // way. Whichever of the two comes first on the path is
                                        // recorded.
                                        if (entity.SubType == DeviceEntityType.ThreeWire_Switch)
                                        {
                                            // Add throws on a duplicate key, so a path key must
                                            // not produce a match under two different power ids.
                                            result.Add(matchKP.Key, pinschmConn.Id);
                                            // break stops scanning the current path after its
                                            // first match, and the remaining paths are still
                                            // visited.
                                            break;
                                        }
                                        if (entity.SubType == DeviceEntityType.Light)
                                        {
                                            result.Add(matchKP.Key, pinschmConn.Id);
                                            break;
                                        }
                                    }
                                }


                            }
                        }
                    }
                }
            }
            // The values are pin connection ids, not device ids.
            return result;
        }

        /// <summary>
        /// 求得Path的阻值总和
        /// </summary>
        /// <param name="powerid">某电源ID</param>
        /// <param name="startpin">以某Pin为电源起点</param>
        /// <param name="shortid">以此ID为短路点</param>
        public static double GetSumResistance(Dictionary<string,Dictionary<string,Dictionary<string,string>>> _sroutings
            ,ProjectDB project,Dictionary<string,DesignDB> designs,Dictionary<string,EntityManager> ems
            ,Dictionary<string, string> pindesignmap, Dictionary<string, string> couductordesignmap, Dictionary<string, ElectricalData> electricaldata, Dictionary<string, PhysicalData> physicaldata
            ,string powerid
            ,string startpin
            ,string shortid)
        {
            // Adds up the resistance of the components and conductors along
            // _sroutings[powerid][startpin]. When shortid is given, the pins of the component that
            // owns shortid are excluded. The method returns 0 when the power id or the start pin
            // has no route.
            double result = 0;
            // AddResistance, shown elsewhere, writes its values into this dictionary. The final
            // result is the sum of all its values.
            Dictionary<string, double> sumresistance = new Dictionary<string, double>();
            // Contact resistances are collected here keyed by entity id, with the first value per
            // entity kept. They are merged into sumresistance only after the walk.
            Dictionary<string, double> sumvolatage = new Dictionary<string, double>();
            List<string> conductors = new List<string>();
            double crossarea = -1;
            List<string> shortcomponet = new List<string>();//短路件的所有下层，因为遇到这些Pin时不需要计算阻值
            // ex switches counting on. Counting is on from the first entry when there is no short
            // point, or when the short component has children to exclude.
            bool ex=false;
            // shortid must be a key of pindesignmap, since it is used to index designs with no
            // check.
            if (shortid != "")
            {
                SchmConn conn = EntityGetFunction.GetSchmConn(shortid, "", designs[pindesignmap[shortid]], ems);
                SchmConn parentconn=EntityGetFunction.GetSchmConn(conn.ParentId, "", designs[pindesignmap[shortid]], ems);
                // All child ids of the shorted pin's parent are excluded. This includes shortid
                // itself and the pins next to it on the same component.
                shortcomponet.AddRange(parentconn.ChildIds.Keys.ToList<string>());
            }
            // When the short component has children, counting starts at once, and only those
            // children are skipped. The branch that waits for shortid is used only when the parent
            // has no children.
            if (Enumerable.Count<string>(shortcomponet) > 0)
                ex = true;
            if (_sroutings.ContainsKey(powerid))
            {
                if (_sroutings[powerid].ContainsKey(startpin))
                {
                    bool isfirst = false;
                    bool iscountcsa = false;
                    string currentparentid = "";
                    // Entries are processed in the route's enumeration order, which is taken as
                    // the path order from the start pin.
                    foreach (KeyValuePair<string, string> kp in _sroutings[powerid][startpin])
                    {
                        // Without a short point every entry is counted, apart from the repeated
                        // pins skipped below.
                        if (shortid == "")
                            ex = true;

                        // Ids that are not in the pin map, which includes conductors, reset the
                        // parent tracking below so that the next pin is counted again.
                        SchmConn currentconn = new SchmConn();
                        if (pindesignmap.ContainsKey(kp.Key))
                        {
                            currentconn = EntityGetFunction.GetSchmConn(kp.Key, "", designs[pindesignmap[kp.Key]], ems);
                            
                        }
                        else
                        {
                            currentparentid = "";
                            currentconn = null;
                        }
                        // Consecutive pins of the same parent component are counted only once. For
                        // the route P1(D1), P2(D1), W1, P3(D2), P2 is skipped, W1 clears the
                        // tracked parent, and P3 is counted.
                        if (currentconn != null && currentparentid != "" && currentconn.ParentId == currentparentid)
                            continue;
                        else
                        {
                            if (currentconn != null)
                                currentparentid = currentconn.ParentId;
                            else
                                currentparentid = "";
                        }
                        // With counting off, entries are skipped until shortid is reached. That
                        // entry turns counting on but is not counted itself.
                        if (!ex)
                        {
                            if (kp.Key == shortid)
                            {
                                ex = true;
                            }
                        }
                        else
                        {
                            if (ex)
                            {
                                // Pins of the shorted component add nothing, so the path
                                // resistance excludes the part that is bypassed.
                                if (Enumerable.Count<string>(shortcomponet) > 0)
                                    if(shortcomponet.Contains(kp.Key))
                                        continue;
                                // A pin adds its own resistance through AddResistance, using the
                                // design taken from the pin map.
                                if (pindesignmap.ContainsKey(kp.Key))
                                {
                                    AddResistance(kp.Value, kp.Key
                                    , project, designs[pindesignmap[kp.Key]], ems
                                    , electricaldata, physicaldata, sumresistance);
                                
                                    SchmConn pinschmConn = EntityGetFunction.GetSchmConn(kp.Key, "", designs[pindesignmap[kp.Key]], ems);
                                    SchmConn schmConn = EntityGetFunction.GetSchmConn(pinschmConn.ParentId, "", designs[pindesignmap[kp.Key]], ems);
                                    ICircuitEntity entity = EntityGetFunction.GetEntity(pinschmConn.ParentId, "", project, designs[pindesignmap[kp.Key]], ems);
                                    // The contact resistance is read from the electrical data of
                                    // the pin's parent connection, and a value of 0 adds nothing.
                                    if (electricaldata.ContainsKey(schmConn.Id))
                                    {
                                        if (electricaldata[schmConn.Id].ContactResisTance != 0)
                                        {
                                            // The contact is counted only when one of the pin's
                                            // glue elements attaches to a segment id that is
                                            // itself on this route. This keeps it to contacts the
                                            // current actually crosses.
                                            foreach (GluePoint gp in pinschmConn.GluePoints)
                                            {
                                                foreach (GlueElement ge in gp.Glueiers)
                                                {
                                                    // The check uses the whole route, so a segment
                                                    // counts even if it lies before the point where
                                                    // counting started.
                                                    if (_sroutings[powerid][startpin].ContainsKey(ge.SchemSegmentId))
                                                    {
                                                        EntityConn entityConn = EntityGetFunction.GetEntityConn(pinschmConn.EntityConnId, "", designs[pindesignmap[kp.Key]], ems);
                                                        if (entityConn != null)
                                                        {
                                                            // An entity's contact resistance is recorded once,
                                                            // however many of its pins or glue elements qualify.
                                                            if (!sumvolatage.ContainsKey(entityConn.EntityId))
                                                            {
                                                                sumvolatage.Add(entityConn.EntityId, electricaldata[schmConn.Id].ContactResisTance);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // Conductors are summed through the conductor map. Ids that
                                    // are neither pins nor mapped conductors add nothing.
                                    if (couductordesignmap.ContainsKey(kp.Key))
                                    {
                                        if (isfirst && !iscountcsa)
                                        {
                                            if (crossarea == -1)
                                            {
                                                if (physicaldata.ContainsKey(kp.Key) && conductors.Contains(kp.Key))
                                                {
                                                    crossarea = physicaldata[kp.Key].CSA;
                                                    iscountcsa = true;
                                                }

                                            }
                                            AddResistance(kp.Value, kp.Key
                                            , project, designs[couductordesignmap[kp.Key]], ems
                                            , electricaldata, physicaldata, sumresistance);
                                        }
                                        else
                                        {
                                            AddResistance(kp.Value, kp.Key
                                            , project, designs[couductordesignmap[kp.Key]], ems
                                            , electricaldata, physicaldata, sumresistance);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A contact value is merged only if its entity id is not already a key that
            // AddResistance wrote, so it never replaces an existing entry.
            foreach(KeyValuePair<string,double> kp in sumvolatage)
            {
                if(!sumresistance.ContainsKey(kp.Key))
                {
                    sumresistance.Add(kp.Key, kp.Value);
                }
            }
            // The result is the plain sum of all collected entries. For a route whose entries are
            // all skipped it is 0.
            foreach (double sp in sumresistance.Values)
            {
                result += sp;
            }
            return result;
            
        }

        /// <summary>
        /// This is the same walk as GetSumResistance, with the same short-point, repeated-pin and
        /// contact rules. It returns the per-key dictionary instead of the sum, so a caller can see
        /// the contribution of each entry.
        /// </summary>
        public static Dictionary<string,double> GetSumResistanceList(Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings
            , ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems
            , Dictionary<string, string> pindesignmap, Dictionary<string, string> couductordesignmap, Dictionary<string, ElectricalData> electricaldata, Dictionary<string, PhysicalData> physicaldata
            , string powerid
            , string startpin
            , string shortid)
        {
            // Keys are those written by AddResistance, plus entity ids for contact resistances
            // that were not already present.
            Dictionary<string, double> sumresistance = new Dictionary<string, double>();
            Dictionary<string, double> sumvolatage = new Dictionary<string, double>();
            List<string> conductors = new List<string>();
            double crossarea = -1;
            List<string> shortcomponet = new List<string>();
            bool ex = false;
            if (shortid != "")
            {
                SchmConn conn = EntityGetFunction.GetSchmConn(shortid, "", designs[pindesignmap[shortid]], ems);
                SchmConn parentconn = EntityGetFunction.GetSchmConn(conn.ParentId, "", designs[pindesignmap[shortid]], ems);
                shortcomponet.AddRange(parentconn.ChildIds.Keys.ToList<string>());
            }
            if (Enumerable.Count<string>(shortcomponet) > 0)
                ex = true;
            if (_sroutings.ContainsKey(powerid))
            {
                if (_sroutings[powerid].ContainsKey(startpin))
                {
                    bool isfirst = false;
                    bool iscountcsa = false;
                    string currentparentid = "";
                    // The loop below must stay in step with GetSumResistance, because the sum of
                    // this list's values is what that method returns for the same arguments.
                    foreach (KeyValuePair<string, string> kp in _sroutings[powerid][startpin])
                    {
                        if (shortid == "")
                            ex = true;

                        SchmConn currentconn = new SchmConn();
                        if (pindesignmap.ContainsKey(kp.Key))
                        {
                            currentconn = EntityGetFunction.GetSchmConn(kp.Key, "", designs[pindesignmap[kp.Key]], ems);
                           
                        }
                        else
                        {
                            currentparentid = "";
                            currentconn = null;
                        }
                        if (currentconn != null && currentparentid != "" && currentconn.ParentId == currentparentid)
                            continue;
                        else
                        {
                            if (currentconn != null)
                                currentparentid = currentconn.ParentId;
                            else
                                currentparentid = "";
                        }
                        if (!ex)
                        {
                            if (kp.Key == shortid)
                            {
                                ex = true;
                            }
                        }
                        else
                        {
                            if (ex)
                            {
                                if (Enumerable.Count<string>(shortcomponet) > 0)
                                    if(shortcomponet.Contains(kp.Key))
                                        continue;
                                if (pindesignmap.ContainsKey(kp.Key))
                                {
                                    AddResistance(kp.Value, kp.Key
                                    , project, designs[pindesignmap[kp.Key]], ems
                                    , electricaldata, physicaldata, sumresistance);
                                    SchmConn pinschmConn = EntityGetFunction.GetSchmConn(kp.Key, "", designs[pindesignmap[kp.Key]], ems);
                                    SchmConn schmConn = EntityGetFunction.GetSchmConn(pinschmConn.ParentId, "", designs[pindesignmap[kp.Key]], ems);
                                    ICircuitEntity entity = EntityGetFunction.GetEntity(pinschmConn.ParentId, "", project, designs[pindesignmap[kp.Key]], ems);
                                    if (electricaldata.ContainsKey(schmConn.Id))
                                    {
                                        if (electricaldata[schmConn.Id].ContactResisTance != 0)
                                        {
                                            foreach (GluePoint gp in pinschmConn.GluePoints)
                                            {
                                                foreach (GlueElement ge in gp.Glueiers)
                                                {
                                                    if (_sroutings[powerid][startpin].ContainsKey(ge.SchemSegmentId))
                                                    {
                                                        EntityConn entityConn = EntityGetFunction.GetEntityConn(pinschmConn.EntityConnId, "", designs[pindesignmap[kp.Key]], ems);
                                                        if (entityConn != null)
                                                        {
                                                            if (!sumvolatage.ContainsKey(entityConn.EntityId))
                                                            {
                                                                sumvolatage.Add(entityConn.EntityId, electricaldata[schmConn.Id].ContactResisTance);
                                                            }
                                                        }

                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    if (couductordesignmap.ContainsKey(kp.Key))
                                    {
                                        if (isfirst && !iscountcsa)
                                        {
                                            if (crossarea == -1)
                                            {
                                                if (physicaldata.ContainsKey(kp.Key) && conductors.Contains(kp.Key))
                                                {
                                                    crossarea = physicaldata[kp.Key].CSA;
                                                    iscountcsa = true;
                                                }

                                            }
                                            AddResistance(kp.Value, kp.Key
                                            , project, designs[couductordesignmap[kp.Key]], ems
                                            , electricaldata, physicaldata, sumresistance);
                                        }
                                        else
                                        {
                                            AddResistance(kp.Value, kp.Key
                                            , project, designs[couductordesignmap[kp.Key]], ems
                                            , electricaldata, physicaldata, sumresistance);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The merge is the same: contact entries are added only where the key is not already
            // present.
            foreach (KeyValuePair<string, double> kp in sumvolatage)
            {
                if (!sumresistance.ContainsKey(kp.Key))
                {
                    sumresistance.Add(kp.Key, kp.Value);
                }
            }
            // An empty dictionary comes back when the power id or the start pin has no route.
            return sumresistance;

        }
        public static double GetSumResistance2(Dictionary<string, Dictionary<string, string>> sroutings
            , ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems
            , Dictionary<string, string> pindesignmap, Dictionary<string, string> conductordesignmap, Dictionary<string, ElectricalData> electricaldata, Dictionary<string, PhysicalData> physicaldata)
        {
            double result = 0;
            Dictionary<string, Dictionary<string, string>> pathpoints = new Dictionary<string, Dictionary<string, string>>();
            foreach (KeyValuePair<string, Dictionary<string, string>> kp in sroutings)
            {
                foreach (KeyValuePair<string, string> matchkp in kp.Value)
                {
                    bool ex = true;
                    if (!pathpoints.ContainsKey(kp.Key))
                        pathpoints.Add(kp.Key, new Dictionary<string, string>());
                    foreach (KeyValuePair<string, Dictionary<string, string>> cmk in pathpoints)
                    {
                        if (cmk.Value.ContainsKey(matchkp.Key))
                        {
                            ex = false;
                            break;
                        }
                    }
                    if (ex)
                        pathpoints[kp.Key].Add(matchkp.Key, matchkp.Value);
                }
            }


            return result;
        }


        /// <summary>
        /// Removes from sroutings the paths that add no unique, connected points. The dictionary
        /// passed in is changed in place.
        /// </summary>
        public static void Removepath(
            Dictionary<string, Dictionary<string, string>> sroutings
            , ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems
            , Dictionary<string, string> pindesignmap, Dictionary<string, string> conductordesignmap)
        {
            // pathpoints gives each connection id to the first path in sroutings order that
            // contains it, so every id belongs to exactly one path bucket.
            Dictionary<string, Dictionary<string, string>> pathpoints = new Dictionary<string, Dictionary<string, string>>();
            foreach (KeyValuePair<string, Dictionary<string, string>> kp in sroutings)
            {
                foreach (KeyValuePair<string, string> matchkp in kp.Value)
                {
                    // ex stays true unless some earlier bucket, or this path's own bucket, already
                    // holds the id.
                    bool ex = true;
                    if (!pathpoints.ContainsKey(kp.Key))
                        pathpoints.Add(kp.Key, new Dictionary<string, string>());
                    // All buckets built so far are searched, so a point shared by paths A and B
                    // belongs only to whichever of them was enumerated first.
                    foreach (KeyValuePair<string, Dictionary<string, string>> cmk in pathpoints)
                    {
                        if (cmk.Value.ContainsKey(matchkp.Key))
                        {
                            ex = false;
                            break;
                        }
                    }
                    // A bucket can end up smaller than its path, or empty, when all of its points
                    // were taken by earlier paths.
                    if (ex)
                        pathpoints[kp.Key].Add(matchkp.Key, matchkp.Value);
                }
            }
            // A path is kept if it owns at least two points and one of those points is a pin or a
            // linked conductor. Otherwise it is removed from sroutings.
            foreach (KeyValuePair<string, Dictionary<string, string>> kp in pathpoints)
            {
                // The fuse id is the text before the first '@' of the path key. For a key "F1@x@y"
                // it is "F1".
                string fuseid = kp.Key.Split(new char[] { '@' }).First<string>();
                
                // A path owning fewer than two points is dropped straight away, which includes
                // paths whose points all belong to earlier paths.
                if (Enumerable.Count<KeyValuePair<string, string>>(kp.Value) < 2)
                {
                    sroutings.Remove(kp.Key);
                    continue;
                }
                else
                {
                    // ex records whether the path has at least one point that justifies keeping
                    // it.
                    bool ex = false;
                    foreach (KeyValuePair<string, string> matchkp in kp.Value)
                    {
                        // The type text is matched with Contains("Pin"). Because the path's own
                        // bucket is in pathpoints, any owned pin point sets ex and the path is
                        // kept.
                        if (matchkp.Value.Contains("Pin"))
                        {
                            foreach (KeyValuePair<string, Dictionary<string, string>> pp in pathpoints)
                            {
                                if (pp.Value.ContainsKey(matchkp.Key))
                                {
                                    ex = true;
                                    break;
                                }
                            }

                        }
                        // A conductor point keeps the path when one of its match ids is owned by a
                        // path with the same fuse prefix, including the path itself.
                        if (matchkp.Value.Contains("Conductor"))
                        {
                            SchmConn conn = EntityGetFunction.GetSchmConn(matchkp.Key, "", designs[conductordesignmap[matchkp.Key]], ems);
                            foreach (KeyValuePair<string, string> sck in conn.MatchIds)
                            {
                                foreach (KeyValuePair<string, Dictionary<string, string>> pp in pathpoints)
                                {
                                    string ppfuseid = pp.Key.Split(new char[] { '@' }).First<string>();
                                    // Only paths under the same fuse are considered, so a
                                    // conductor that matches into another fuse's route does not
                                    // keep this one.
                                    if (fuseid == ppfuseid)
                                    {
                                        if (pp.Value.ContainsKey(sck.Key))
                                        {
                                            ex = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Paths without a qualifying pin or conductor are removed. This is safe during
                    // the loop because the loop enumerates pathpoints, not sroutings.
                    if (!ex)
                    {
                        sroutings.Remove(kp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Joins voltage-drop rows and short-current rows by load pin id into one report, and
        /// grades each value against its criterion.
        /// </summary>
        public static DataTable GetVoltageShortReport(List<DataTable> dts)
        {
            // VoltageShortSimCol.ColumnSetting defines the report's columns before any row is
            // created.
            DataTable dt = new DataTable("VoltageShortReport");
            // Each load pin id gets a two-slot array. Slot 0 holds its voltage-drop row and slot 1
            // holds its short-current row.
            Dictionary<string, DataRow[]> dtrow = new Dictionary<string, DataRow[]>();
            Dictionary<string, double> voltagecriteria = new Dictionary<string, double>();
            Dictionary<string, double> currentcriteria = new Dictionary<string, double>();
            VoltageShortSimCol.ColumnSetting(dt);
            foreach (DataTable ndt in dts)
            {
                // Tables without a LoadPinId column are ignored whatever else they contain.
                if (!ndt.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId))
                    continue;
                foreach (DataRow row in ndt.Rows)
                {
                    string pinid = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId].ToString();
                    // A pin seen in several tables shares one slot pair, and a later row of the
                    // same kind overwrites the earlier one.
                    if(!dtrow.ContainsKey(pinid))
                        dtrow.Add(pinid, new DataRow[2]);
                    // The voltage-drop column is checked first, so a table that has both columns
                    // fills only slot 0.
                    if (ndt.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop))
                        dtrow[pinid][0] = row;
                    else if (ndt.Columns.Contains(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent))
                        dtrow[pinid][1] = row;
                }
            }
            // Every pin must have both slots filled, because a missing row is indexed directly
            // when the report row is built.
            foreach (KeyValuePair<string, DataRow[]> kp in dtrow)
            {
                DataRow row=dt.NewRow();
                row[VoltageShortSimCol.Load] = kp.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.LoadName];
                row[VoltageShortSimCol.VoltageValue] = kp.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop];
                row[VoltageShortSimCol.VoltageCriteria] = kp.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria];
                row[VoltageShortSimCol.Fuse] = kp.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName];
                row[VoltageShortSimCol.CurrentValue] = kp.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent];
                row[VoltageShortSimCol.CurrentCriteria] = kp.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria];
                // The criteria and values are parsed from their text with the current culture, so
                // the cells must hold numeric text.
                double getVCriteria = System.Convert.ToDouble(row[VoltageShortSimCol.VoltageCriteria].ToString());
                double getVValue = System.Convert.ToDouble(row[VoltageShortSimCol.VoltageValue].ToString());
                double getCCriteria = System.Convert.ToDouble(row[VoltageShortSimCol.CurrentCriteria].ToString());
                double getCValue = System.Convert.ToDouble(row[VoltageShortSimCol.CurrentValue].ToString());
                // A criterion of 0 means no criterion was set and gives "Not Criteria". Otherwise
                // a value below the criterion is NG and any other value is OK. For example, with a
                // criterion of 10.5, the value 9.8 is NG and the value 11.2 is OK.
                if (getVValue < getVCriteria && getVCriteria!=0)
                    row[VoltageShortSimCol.VoltageResult] = "NG";
                else if(getVValue>=getVCriteria && getVCriteria!=0)
                    row[VoltageShortSimCol.VoltageResult] = "OK";
                else
                    row[VoltageShortSimCol.VoltageResult] = "Not Criteria";
                // The short-current percent is graded by the same rule, applied to its own
                // criterion.
                if (getCValue < getCCriteria && getCCriteria!=0)
                    row[VoltageShortSimCol.CurrentResult] = "NG";
                else if(getCValue>=getCCriteria && getCCriteria!=0)
                    row[VoltageShortSimCol.CurrentResult] = "OK";
                else
                    row[VoltageShortSimCol.CurrentResult] = "Not Criteria";
                // The report has one row per load pin id, in the order the pins were first seen.
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Fills criteria into a voltage-drop or short-current result table, matching each row by
        /// name to Criteriadt.
        /// </summary>
        public static void GetVoltageShortCriteria(ref DataTable dt,DataTable Criteriadt)
        {
            // The criteria table is read by position. Column 0 holds the name and column 1 holds
            // the numeric criterion.
            Dictionary<string, double> criteria = new Dictionary<string, double>();
            foreach(DataRow row in Criteriadt.Rows)
            {
                bool ex = criteria.ContainsKey(row[0].ToString());
                if (!ex)
                {
                    criteria.Add(row[0].ToString(), System.Convert.ToDouble(row[1]));
                }
            }
            // The table name decides which name column is matched and which criteria column is
            // written. A table with any other name is left as it is.
            if (dt.TableName == ConnectionAnaylsisCol.DTVoltageDropResult)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string loadname = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName].ToString();
                    if (criteria.ContainsKey(loadname))
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = criteria[loadname];
                }
            }
            else if (dt.TableName == ConnectionAnaylsisCol.DTShortCurrentResult)
            {
                // For short-current results the lookup key is the fuse name, and rows with no
                // matching criterion keep their current value.
                foreach (DataRow row in dt.Rows)
                {
                    string loadname = row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName].ToString();
                    if (criteria.ContainsKey(loadname))
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria] = criteria[loadname];
                }
            }
        }
            
        
        /// <summary>
        /// Builds the label-to-text properties shown for one selected connection on the currently
        /// selected route, and sets objname for wires and devices. It returns null when the
        /// connection, or a wire's entity, cannot be found.
        /// </summary>
        public static Dictionary<string, string> GetProperty(string id, string designid, FrmInfo main, ref string objname)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The connection is looked up in the design given by designid, not through the pin or
            // conductor maps.
            SchmConn conn = EntityGetFunction.GetSchmConn(id, "", main._designs[designid], main._ems);
            if (conn == null)
                return null;
            
            double volatage = 0;
            double current = 0;
            // _selectroutingid must split on '@' into at least four parts, or the indexing below
            // throws.
            string[] pathid=main._selectroutingid.Split(new char[]{'@'});
            // For "P@E@1@M", powerid is "P", endid is "E@1" (the start-pin key in _routings), and
            // matchid is "M", which is used as the short point.
            string powerid = pathid[0];
            string endid = pathid[1] + "@" + pathid[2];
            string matchid = pathid[3];
            //1.取出此Path的Volatage
            if (main._pindesignmap.ContainsKey(powerid))
            {
                // The path voltage is the rated voltage of the power pin's parent, or 14.5 when
                // that parent has no electrical data. It stays 0 when the power id is not a known
                // pin.
                SchmConn powerconn=EntityGetFunction.GetSchmConn(powerid, "", main._designs[main._pindesignmap[powerid]], main._ems);
                if (main._electricaldata.ContainsKey(powerconn.ParentId))
                    volatage = main._electricaldata[powerconn.ParentId].RatedVoltage;
                else
                    volatage = 14.5;
            }
            //取得Path的总电阻并带入电压，得出电流
            //2.取得path的总电阻
            double resistance = GetSumResistance(main._routings, main._project, main._designs, main._ems,
                    main._pindesignmap, main._conductordesignmap, main._electricaldata, main._physicaldata,
                    powerid, endid, "");
            // Two sums are taken: one over the whole route, and one with matchid as the short
            // point. The current uses the second sum unless it is 0, in which case it falls back
            // to the first.
            double resistance2 = GetSumResistance(main._routings, main._project, main._designs, main._ems,
                    main._pindesignmap, main._conductordesignmap, main._electricaldata, main._physicaldata,
                    powerid, endid, matchid);
            //3.求得电流
            if (resistance2 == 0)
                current = ECalculation.GetCurrent(volatage, resistance);
            else
                current = ECalculation.GetCurrent(volatage, resistance2);

            //Conductor和EW类
            if (conn.Type == (int)SchmConnType.Heavy || conn.Type == (int)SchmConnType.Elect)
            {
                // csa keeps the wire's cross-sectional area so that resistance can be worked out
                // from geometry when no per-length resistance is stored.
                double csa = 0;
                // A wire's length, temperature and name come from the entity behind its parent
                // connection, not the conductor itself.
                SchmConn parentSchmconn = EntityGetFunction.GetSchmConn(conn.ParentId, "", main._designs[designid], main._ems);
                EntityConn entityConn = EntityGetFunction.GetEntityConn(parentSchmconn.EntityConnId, "", main._designs[designid], main._ems);
                WireEntity entity = EntityGetFunction.GetEntity("", entityConn.EntityId, main._project, main._designs[designid], main._ems) as WireEntity;
                // A parent entity that is not a WireEntity ends the method with null before
                // objname is set.
                if (entity == null)
                    return null;
                objname = entity.Name;
                // The material comes from _etcdata keyed by conductor id, and it is an empty
                // string when there is no entry.
                if (main._etcdata.ContainsKey(conn.Id))
            {
                ETCData etcdata = main._etcdata[conn.Id];
                    result.Add(CommonCol.Material, etcdata.Material);
                }
                else
                    result.Add(CommonCol.Material, "");
                // The CSA is read from physical data keyed by conductor id, with "0" shown when it
                // is missing.
                if (main._physicaldata.ContainsKey(conn.Id))
                {
                    PhysicalData phydata = main._physicaldata[conn.Id];
                    result.Add(CommonCol.CSA, SetStringTransfer(phydata.CSA));
                    csa = phydata.CSA;
                }
                else
                    result.Add(CommonCol.CSA, "0");
                // Resistance data is looked up on the parent connection. If it is missing, every
                // resistance and voltage is shown as 0 and only the current is real.
                if (main._electricaldata.ContainsKey(parentSchmconn.Id))
                {
                    ElectricalData elecdata = main._electricaldata[parentSchmconn.Id];
                        // A stored per-length resistance takes priority over working it out from
                        // CSA.
                        if (elecdata.ConductorResistance != 0)
                    {
                        // The total conductor resistance is the per-length value times the wire
                        // length. For example, 0.02 per length over a length of 3 gives 0.06.
                        double conductorresistance = elecdata.ConductorResistance * entity.Length;
                        // The voltage shown for the wire is computed with the whole-route
                        // resistance, not the short-point sum.
                        double shortA = ECalculation.GetVoltage(resistance, volatage, conductorresistance);
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance) + Unit.Resistance
                            + "/" + Unit.Length);
                        result.Add(CommonCol.ContactResisTance, SetStringTransfer(elecdata.ContactResisTance) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(SimulationCol.SimulationResistance, SetStringTransfer(conductorresistance) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);
                    }
                        else
                        {
                            // With neither a stored resistance nor a CSA, no resistance or voltage
                            // entries are added for the wire.
                            if (csa != 0)
                            {
                                // Here the resistance is derived from CSA and length, and the
                                // stored per-length value is shown as 0.
                                double conductorresistance = ECalculation.GetDCResistance(csa, entity.Length);
                                double shortA = ECalculation.GetVoltage(resistance, volatage, conductorresistance);
                                result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance
                            + "/" + Unit.Length);
                                result.Add(CommonCol.ContactResisTance, SetStringTransfer(elecdata.ContactResisTance) + Unit.Resistance);
                                result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                                result.Add(SimulationCol.SimulationResistance, SetStringTransfer(conductorresistance) + Unit.Resistance);
                                result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);
                            }
                        }
                }
                else
                {
                    result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance
                        + "/" + Unit.Length);
                    result.Add(CommonCol.ContactResisTance, 0 + Unit.Resistance);
                    result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    result.Add(SimulationCol.SimulationResistance, 0 + Unit.Resistance);
                    result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                }
                // The standard length and temperature are always added for wires. A temperature of
                // 0 is shown as 23.
                result.Add(CommonCol.StandardLength,SetStringTransfer(entity.Length) + Unit.Length);
                if (entity.Temperature == 0)
                    result.Add(SimulationCol.SimulationTemperature, "23" + Unit.Temp);
                else
                result.Add(SimulationCol.SimulationTemperature, SetStringTransfer(entity.Temperature) + Unit.Temp);
                
            }
            else if (conn.Type == (int)SchmConnType.Device)
            {
                // For devices the entity comes from the connection's own EntityConn, and it must
                // be a DeviceEntity because it is dereferenced at once.
                EntityConn entityConn = EntityGetFunction.GetEntityConn(conn.EntityConnId, "", main._designs[designid], main._ems);
                DeviceEntity entity = EntityGetFunction.GetEntity("", entityConn.EntityId, main._project, main._designs[designid], main._ems) as DeviceEntity;
                objname = entity.Name;
                // Each device subtype adds its own set of keys. Callers must not expect the same
                // labels for every device.
                if (entity.SubType == DeviceEntityType.Fuse)
                {
                    // A fuse with data shows its allowable current. Without data the zero entry
                    // uses the CurrentRating key instead.
                    if (main._electricaldata.ContainsKey(conn.Id))
                    {
                        ElectricalData elecdata = main._electricaldata[conn.Id];
                        // The rated-voltage slot of a fuse shows the computed voltage across its
                        // resistance, not a stored rating.
                        double shortA = ECalculation.GetVoltage(resistance, volatage, elecdata.ConductorResistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(CommonCol.AllowableCurrent, SetStringTransfer(elecdata.AllowableCurrent) + Unit.Current);
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance) + Unit.Resistance);
                        result.Add(CommonCol.RatedVoltage, SetStringTransfer(shortA) + Unit.Voltage);

                    }
                    else
                    {
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(CommonCol.CurrentRating, 0 + Unit.Current);
                        result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                    }
                }
                else if (entity.SubType == DeviceEntityType.ON_OFF_Switch)
                {
                    // An on/off switch shows its stored rated voltage as the simulated voltage and
                    // does no voltage calculation.
                    if (main._electricaldata.ContainsKey(conn.Id))
                    {
                        ElectricalData elecdata = main._electricaldata[conn.Id];
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance)+Unit.Resistance);
                        result.Add(CommonCol.ContactResisTance, SetStringTransfer(elecdata.ContactResisTance) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(elecdata.RatedVoltage) + Unit.Voltage);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);

                    }
                    else
                    {
                        result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        result.Add(CommonCol.ContactResisTance, 0 + Unit.Resistance);
                        result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    }
                }
                else if (entity.SubType == DeviceEntityType.Light)//先按照假设先定，若为0则按照a.5计算，若有值再按照a.6计算
                {
                    // A light's resistance comes from its watt rating and rated voltage. A rated
                    // voltage of 0 is replaced by 12 for both the calculation and the display.
                    if (main._electricaldata.ContainsKey(conn.Id))
                    {
                        ElectricalData elecdata = main._electricaldata[conn.Id];
                        double wattvalue = 0;
                        double currenvalue = 0;
                        double resistance2value = 0;
                        // If the watt text does not parse, wattvalue stays 0, and the current and
                        // resistance derived from it follow from that.
                        bool ofwatt = double.TryParse(elecdata.Watt, out wattvalue);
                        if (elecdata.RatedVoltage != 0)
                        {
                            currenvalue = ECalculation.GetCurrent_WV(wattvalue, elecdata.RatedVoltage);
                            resistance2value=ECalculation.GetResistance_CV(currenvalue, elecdata.RatedVoltage);
                        }
                        else
                        {
                            currenvalue = ECalculation.GetCurrent_WV(wattvalue, 12);
                            resistance2value = ECalculation.GetResistance_CV(currenvalue, 12);
                        }
                        // This voltage uses the light's derived resistance together with the
                        // whole-route resistance and the path voltage.
                        double shortA = ECalculation.GetVoltage(resistance, volatage, resistance2value);
                        result.Add(SimulationCol.SimulationWatt, elecdata.Watt + Unit.Watt);
                        // The displayed rated voltage matches the one used in the calculation
                        // above.
                        if (elecdata.RatedVoltage != 0)
                            result.Add(CommonCol.RatedVoltage, SetStringTransfer(elecdata.RatedVoltage) + Unit.Voltage);
                        else
                            result.Add(CommonCol.RatedVoltage, SetStringTransfer(12) + Unit.Voltage);
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(resistance2value) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current)+Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);

                    }
                    else
                    {
                        result.Add(SimulationCol.SimulationWatt, 0 + Unit.Watt);
                        result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                        result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current)+Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }
                }
                else if (entity.SubType == DeviceEntityType.ThreeWire_Switch)
                {
                    // A three-wire switch shows watt, rated voltage and resistance in the same way
                    // as a light, but uses its stored conductor resistance directly.
                    if (main._electricaldata.ContainsKey(conn.Id))
                    {
                        ElectricalData elecdata = main._electricaldata[conn.Id];
                        double shortA = ECalculation.GetVoltage(resistance, volatage, elecdata.ConductorResistance);
                        result.Add(SimulationCol.SimulationWatt, elecdata.Watt + Unit.Watt);
                        result.Add(CommonCol.RatedVoltage, SetStringTransfer(elecdata.RatedVoltage) + Unit.Voltage);
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);

                    }
                    else
                    {
                        result.Add(SimulationCol.SimulationWatt, 0 + Unit.Watt);
                        result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                        result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet,SetStringTransfer(current)+Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }
                }
                else 
                {
                    // Any other device subtype shows only its conductor resistance, the current
                    // and the computed voltage.
                    if (main._electricaldata.ContainsKey(conn.Id))
                    {
                        ElectricalData elecdata = main._electricaldata[conn.Id];
                        double shortA = ECalculation.GetVoltage(resistance, volatage, elecdata.ConductorResistance);
                        result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance) + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);

                    }
                    else
                    {
                        result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }
                }
            }
            else if (conn.Type == 3003 || conn.Type == 3002 || conn.Type == 3001)
            {
                // Raw connection types 3001, 3002 and 3003 get the same three entries as a generic
                // device.
                if (main._electricaldata.ContainsKey(conn.Id))
                {
                    ElectricalData elecdata = main._electricaldata[conn.Id];
                    double shortA = ECalculation.GetVoltage(resistance, volatage, elecdata.ConductorResistance);
                    result.Add(CommonCol.ConductorResistance, SetStringTransfer(elecdata.ConductorResistance) + Unit.Resistance);
                    result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(shortA) + Unit.Voltage);
                }
                else
                {
                    result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                    result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                }
            }
            
            // Connection types not handled above return an empty dictionary, and objname is left
            // unchanged.
            return result;
        }

        /// <summary>
        /// Shortens the display of doubles whose fractional text has more than ten digits, and
        /// returns every other value unchanged.
        /// </summary>
        public static string SetStringTransfer(double value)
        {
            // The split is done on '.', so on a culture whose decimal separator is ',' there is no
            // split and the value is returned as it is.
            string[] strarry=value.ToString().Split(new char[]{'.'});
            // Whole numbers such as 5 have no fractional part and are returned straight away.
            if(Enumerable.Count<string>(strarry)<=1)
                return value.ToString();
            // Only fractions longer than ten digits are reformatted. For example, 2.5 stays "2.5".
            if (Enumerable.Last<string>(strarry).Length > 10)
            {
                // The pattern ends its fractional part with a 0 placeholder, so it prints eight
                // decimals. For example, one third becomes "0.33333333".
                return value.ToString("0.#######0");
            }
            else
                return value.ToString();
            
        }

        /// <summary>
        /// Parses text into a double and gives 0 for text that is not a number. For example, "abc"
        /// gives 0.
        /// </summary>
        public static double TransferDouble(string value)
        {
            double d = 0;
            // TryParse uses the current culture, so the decimal separator has to match it.
            bool ex = double.TryParse(value, out d);
            if (ex)
                return d;
            else
                return 0;
        }
    }
}
