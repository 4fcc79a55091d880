/*
 * Traces electrical paths through schematic connection data: from a pin it hops across glue points
 * to conductor segments, to match ids and inner matches, through the on/off pin tables of device
 * entities, and to shared conductor-end usages that span designs, fetching each object through
 * EntityGetFunction with a design looked up by object id. FIndPinBaseRouting does a round-by-round
 * sweep that labels every object it reaches. FindLoadPinBaseRouting extends a single path tip by
 * tip, and when the tip stops moving it asks OtherPath for a branch off an explored path.
 * FindLoadPinBaseRouting stores its inputs in static fields that OtherPath reads, so OtherPath
 * only works after that method has set them. PathInsert is the visited test OtherPath uses;
 * GetTopObject and PathArrage are standalone helpers over parent maps and keyed path sets.
 */
using System;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using System.Collections.Generic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using System.Linq;
using CircuitDesignPackage.Connectivity;

namespace Simulation.Function
{
    /// <summary>
    /// Holds no instance state; the static fields below are overwritten by every
    /// FindLoadPinBaseRouting call, so calls made at the same time share them.
    /// </summary>
    public static class CircuitRouting
    {
        #region 变量
        /// <summary>
        /// Project passed to the latest FindLoadPinBaseRouting call; OtherPath uses it for
        /// share-con and entity lookups.
        /// </summary>
        private static ProjectDB _project;
        /// <summary>
        /// Design id to DesignDB, copied from the latest FindLoadPinBaseRouting call; OtherPath
        /// resolves a unit's design id through the two maps below and then indexes this.
        /// </summary>
        private static Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Entity managers handed to every EntityGetFunction call that OtherPath makes.
        /// </summary>
        private static Dictionary<string, EntityManager> _ems;
        /// <summary>
        /// Pin object id to design id; OtherPath treats membership in this map as the sign that a
        /// unit is a pin.
        /// </summary>
        private static Dictionary<string, string> _pinDesignMap; //<ObjectId,DesignId/>
        /// <summary>
        /// Conductor segment id to design id; this map is checked after the pin map, so an id in
        /// both maps is resolved and labelled as a pin.
        /// </summary>
        private static Dictionary<string, string> _conductorDesignMap;//<ObjectId,DesignId/>
        #endregion
        #region 方法
        /// <summary>
        /// 查找Pin的电通路，并记录通路上各对象类型
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> FIndPinBaseRouting(string pinid, ProjectDB project
            , DesignDB sdes
            , Dictionary<string, DesignDB> designs
            , Dictionary<string, EntityManager> ems
            , Dictionary<string, string> emDesignMap
            , Dictionary<string, string> pinDesignMap)
        {
            // Returns null when the pin id is empty or any of the checked collections or maps is
            // empty.
            var b = pinid != "" && designs.Count() != 0 && ems.Count() != 0 && emDesignMap != null && emDesignMap.Count() != 0
                && pinDesignMap != null && pinDesignMap.Count()!=0;
            if (!b) return null;
            //通路数据
            //string<对像Id>
            var routingdata=new Dictionary<string,string>();
            //转折点
            var divergingpoint = new List<String>();
            // Counts the rounds of the sweep; the exit test below breaks only while this count is
            // at most 1000000.
            var counttimes = 0;
            // Maps each reached object id to its role. The seed pin is labelled startpin, and it
            // is not expanded again because every later frontier is cleaned against these keys.
            routingdata.Add(pinid, RTObjectType.startpin);
            //添加转折点
            divergingpoint.Add(pinid);
            // Each round expands the current frontier (divergingpoint) into the next one; only ids
            // not yet in routingdata survive, and they are recorded as pin at the end of the
            // round. Example: round 1 expands seed P0, records its segment children C1 and C2 as
            // conductor and queues their match pin P5; round 2 expands P5, and so on until a round
            // finds nothing new.
            do
            {
                var tobjectids = new List<String>();
                var connchlidrendata = new Dictionary<string, string>();  //<conchildrenid, designid>    
                // Distinct drops ids queued more than once in the previous round, so each object
                // is expanded once per round.
                tobjectids.AddRange(divergingpoint.Distinct().ToList());
                //转折状态重置
                divergingpoint = new List<String>();        
                foreach (var tobjectid in tobjectids)
                {
                    // Resolves the object's design through pinDesignMap; an id missing from that
                    // map, or whose design id is not a key of designs, is skipped without
                    // expansion.
                    var design = new DesignDB();
                    //在对应图纸中查找对象   
                    if (!(pinDesignMap.ContainsKey(tobjectid)))
                    {
                        design = null;
                    }
                    else
                    {
                        if (!(designs.ContainsKey(pinDesignMap[tobjectid])))
                        {
                            design = null;
                        }
                        else
                        {
                            design = designs[pinDesignMap[tobjectid]];
                        }
                    }
                    if (design == null) continue;
                    // Walks up from the pin's schematic connection to its entity connection, then
                    // to the parent entity connection and that connection's entity, which may be a
                    // device.
                    var pinconn = EntityGetFunction.GetSchmConn(tobjectid, "", design, ems);   
                    var pinentityconn = EntityGetFunction.GetEntityConn(pinconn.EntityConnId, "", design, ems);                  
                    var pinentity = EntityGetFunction.GetEntity(tobjectid, "", project, design, ems) as PinEntity;     
                    var deventityconn = EntityGetFunction.GetEntityConn(pinentityconn.ParentId, "", design, ems);  
                    var deventity = EntityGetFunction.GetEntity("", deventityconn.EntityId, project, design, ems);
                    //如果是导体连接点添加相应链接对象
                    if (pinentityconn.EntityChar == EntityCharacter.ConductorConn)
                    {
                        //获取同线头对像 
                        var sharecon = EntityGetFunction.GetShareCon(tobjectid, project, design, ems);
                        // For a pin on a conductor end, pins that use the same conductor end are
                        // queued, leaving out usages owned by the current design.
                        foreach (var item in sharecon.ConductorConnUsageItems)
                        {
                            if (design.Id != item.PinOwnerDesignId)
                                divergingpoint.Add(item.SchematicPinId);
                        }
                    }
                    //如果存在内部连接点，连接到内部连接点
                    if (pinconn.InnerMatchIds.Count() != 0)
                    {
                        // Inner matches join the pin to other pins directly, so their keys are
                        // queued as neighbours.
                        divergingpoint.AddRange(pinconn.InnerMatchIds.Keys.ToList());
                    }
                    // Every pin in any on-pin or off-pin table of the owning device is queued
                    // except the pin itself, whether or not that table contains this pin.
                    if (deventity is DeviceEntity)
                    {
                        //如果pin所在实例存在匹配对散则找到匹配对像
                        var p = deventity as DeviceEntity;
                        foreach (var pp in p.OnPinTable)
                        {
                            foreach (var item in pp.Pins)
                            {
                                if (item != tobjectid)
                                {
                                    divergingpoint.Add(item);
                                }
                            }
                        }
                        foreach (var pp in p.OffPinTable)
                        {
                            foreach (var item in pp.Pins)
                            {
                                if (item != tobjectid) divergingpoint.Add(item);
                            }
                        }
                    }
                    //如果存在Glue点，则通过Glue点查找缆线数据   
                    foreach (var iter in pinconn.GluePoints)
                    {
                        // Gathers the segment children reached through this glue point; their
                        // match ids are queued once all glue elements are processed.
                        var conductors = new List<String>();
                        foreach (var glueelement in iter.Glueiers)
                        {                      
                            //查找缆线对像
                            var conductorconn = EntityGetFunction.GetSchmConn(glueelement.SchemSegmentId, "", design, ems);
                            // Glue elements without a schematic connection are skipped.
                            if (conductorconn == null) continue;
                            //缆线实体连接器
                            var conductorentityconn = EntityGetFunction.GetSchmConn(conductorconn.ParentId, "", design, ems);
                            var conductorentity = EntityGetFunction.GetEntityConn(conductorentityconn.EntityConnId, "", design, ems);
                            //分缆对像父级Schm对像
                            var parentschmconn = EntityGetFunction.GetParentSplicechmConn(conductorentityconn.Id, design, ems);             
                            // Each child is recorded as conductor only once, which also stops the
                            // frontier cleanup from later queuing it as a pin.
                            foreach (var conductorentityconnchild in conductorentityconn.ChildIds.Keys)
                            {
                                if (!(routingdata.ContainsKey(conductorentityconnchild)))
                                {
                                    routingdata.Add(conductorentityconnchild, RTObjectType.conductor);
                                }
                            }
                            conductors.AddRange(conductorentityconn.ChildIds.Keys.ToList());
                            // Remembers the design each child came from so the match-id step can
                            // fetch its schematic connection from that design; the first design
                            // seen for a child is kept.
                            foreach (var conductorentityconnchild in conductorentityconn.ChildIds.Keys)
                            {
                                if (!(connchlidrendata.ContainsKey(conductorentityconnchild)))
                                {
                                    connchlidrendata.Add(conductorentityconnchild, design.Id);
                                }
                            }
                            //添加分entity对像
                            foreach (var item in parentschmconn)
                            {
                                // Children of parent splice connections are queued as neighbours.
                                divergingpoint.AddRange(item.ChildIds.Keys.ToList());
                            }
                            //如果是屏蔽层添加屏蔽接点
                            if (conductorentity.EntityChar == EntityCharacter.ConductorConn)
                            {
                                //获取同线头对像 
                                var sharecon = EntityGetFunction.GetShareCon(conductorentityconn.Id, project, design, ems);
                                // Usages already recorded or queued are skipped. Every other usage
                                // pin is queued, and the same conductor entity's connection in
                                // that usage's design supplies further children.
                                foreach (var item in sharecon.ConductorConnUsageItems)
                                {
                                    if (routingdata.ContainsKey(item.SchematicPinId) || divergingpoint.Contains(item.SchematicPinId))
                                        continue;
                                    divergingpoint.Add(item.SchematicPinId);
                                    //获取matchid
                                    var conductorentityconn2 = EntityGetFunction.GetEntityConn("",
                                        conductorentity.EntityId, designs[item.PinOwnerDesignId], ems);
                                    var conductorschmconn2 = EntityGetFunction.GetSchmConn("", conductorentityconn2.Id,
                                        designs[item.PinOwnerDesignId], ems);
                                    foreach (var conductorentityconnchild in conductorschmconn2.ChildIds.Keys)
                                    {
                                        if (!(routingdata.ContainsKey(conductorentityconnchild)))
                                        {
                                            routingdata.Add(conductorentityconnchild, RTObjectType.conductor);
                                        }
                                    }
                                    conductors.AddRange(conductorschmconn2.ChildIds.Keys.ToList());
                                    foreach (var conductorentityconnchild in conductorschmconn2.ChildIds.Keys)
                                    {
                                        if (!(connchlidrendata.ContainsKey(conductorentityconnchild)))
                                        {
                                            connchlidrendata.Add(conductorentityconnchild, item.PinOwnerDesignId);
                                        }
                                    }
                                }
                            }
                        }
                        // Match ids of every gathered child are queued without duplicates; a child
                        // with no recorded design is skipped.
                        foreach (var conductor in conductors)
                        {
                            if (connchlidrendata.ContainsKey(conductor))
                            {
                                var conductorschmconn3 = EntityGetFunction.GetSchmConn(conductor, "",
                                    designs[connchlidrendata[conductor]], ems);
                                foreach (var conductorschmconnid in conductorschmconn3.MatchIds.Keys.ToList())
                                {
                                    if (!(divergingpoint.Contains(conductorschmconnid)))
                                        divergingpoint.Add(conductorschmconnid);
                                }
                            }
                        }
                    }
                    //获取需要查询的对象
                    divergingpoint = divergingpoint.Distinct().ToList();
                    // Runs after each expanded object: duplicates are dropped and ids already in
                    // routingdata are removed, so the Add calls below never receive an existing
                    // key.
                    foreach (var routingid in routingdata.Keys)
                    {
                        divergingpoint.Remove(routingid);
                    }
                }
                // Whatever is still in the frontier is new; it is recorded as pin and becomes the
                // next round's input.
                foreach (var tobjectid in divergingpoint)
                {
                    routingdata.Add(tobjectid, RTObjectType.pin);
                }
                counttimes++;
                // The sweep stops after the first round that queues nothing new.
                if (divergingpoint.Count() == 0 && counttimes <= 1000000) { break; }
            } while (true);
            // Searches the keys from the last one back towards the second for the nearest entry
            // labelled pin and relabels it lastpin. The seed at index 0 is examined only when it
            // is the only key. Example: keys [P0 startpin, C1 conductor, P2 pin, C3 conductor]
            // give cou=1 at C3 and then cou=2 at P2, which becomes lastpin. If no entry is
            // labelled pin, nothing is relabelled.
            var pinlist = routingdata.Keys.ToList();
            var cou = 1;
            //设置通路的终点Pin
            do
            {
                if (routingdata[pinlist[pinlist.Count() - cou]] == RTObjectType.pin)
                {
                    routingdata[pinlist[pinlist.Count() - cou]] = RTObjectType.lastpin;
                    break;
                }
                cou += 1;
            } while (cou < pinlist.Count());
            return routingdata;
        }
        /// <summary>
        /// 查找Pin的电通路，并记录通路上各对象类型
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> FindLoadPinBaseRouting(string pinid
            , ProjectDB project
            , Dictionary<string, DesignDB> designs
            , Dictionary<string, EntityManager> ems
           , Dictionary<string, string> pinDesignMap
            , Dictionary<string, string> conductorDesignMap)
        {
            //通路数据
            var endpath = new Dictionary<string, Dictionary<string, string>>();
            // Returns null on an empty pin id or an empty collection; otherwise the inputs are
            // saved in the static fields so that OtherPath can reach them.
            var b = pinid != "" && designs.Count() != 0 && ems.Count() != 0 &&  pinDesignMap != null && pinDesignMap.Count() != 0
                && conductorDesignMap != null && conductorDesignMap.Count() != 0;
            if (!b) return null;
            _project = project;
            _designs = designs;
            _ems = ems;
            _pinDesignMap = pinDesignMap;
            _conductorDesignMap = conductorDesignMap;
            var countimes = 0;

            #region 程序变量

            //通路数据
            var routingpaths = new List<Dictionary<string, string>>();
            //终点通路数据
            var endroutingpaths = new List<Dictionary<string, string>>();
            // The path grows from the given pin, which is labelled lastpin. routingpaths holds the
            // path being extended, and endroutingpaths collects the paths whose tip has stopped
            // moving.
            routingpaths.Add(new Dictionary<string, string>());
            routingpaths.First().Add(pinid, RTObjectType.lastpin);
            //通路状态
            var isfinished = false;
            //缆线Glue点定义
            var conductorGluePoints = new List<string>();
            //通路末端对像编号
            var endObjItem = pinid;
            #endregion
            // Each pass tries to move the tip endObjItem by adding unvisited ids to the current
            // path; rootObjItem keeps the tip from before the pass so that a pass which moves
            // nothing can be detected.
            do            {
                var rootObjItem = endObjItem;
                // routingpaths holds more than one dictionary only in the finishing case below, so
                // this branch runs on every pass that continues.
                if (routingpaths.Count() == 1)
                {
                    // Pin tip: the pin's own connection and its parent connection choose among
                    // three cases: glue only, inner matches, or a Coupler2001 parent.
                    if (pinDesignMap.ContainsKey(endObjItem))
                    {
                        var endschmconn = EntityGetFunction.GetSchmConn(endObjItem, "", designs[pinDesignMap[endObjItem]], ems);
                        var renschmconn = EntityGetFunction.GetSchmConn(endschmconn.ParentId, "",
                            designs[pinDesignMap[endObjItem]], ems);
                        // Plain pin: the tip moves to the first unvisited segment glued to it.
                        if (endschmconn.InnerMatchIds.Count() == 0 && renschmconn.Type != SchmType.Coupler2001)
                        {
                            foreach (var glueIter in endschmconn.GluePoints)
                            {
                                foreach (var gluee in glueIter.Glueiers)
                                {
                                    //isROOT?
                                    if (!routingpaths.First().ContainsKey(gluee.SchemSegmentId))
                                    {
                                        endObjItem = gluee.SchemSegmentId;
                                        routingpaths.First().Add(gluee.SchemSegmentId, RTObjectType.conductor);
                                        break;
                                    }
                                }
                                // Stops at the first glue point that moved the tip, so a plain pin
                                // adds at most one segment per pass.
                                if (endObjItem != rootObjItem) break;
                            }

                        }
                        else if (endschmconn.InnerMatchIds.Count() != 0)
                        {
                            // The first unvisited inner match becomes the tip as a pin. If one was
                            // taken, the segments glued to that inner pin are followed, one
                            // unvisited segment per glue point, which leaves the tip on the last
                            // segment added.
                            foreach (var innerid in endschmconn.InnerMatchIds)
                            {
                                if (!routingpaths.First().ContainsKey(innerid.Key))
                                {
                                    endObjItem = innerid.Key;
                                    routingpaths.First().Add(innerid.Key, RTObjectType.pin);
                                    break;
                                }

                            }
                            // True only when the loop above moved the tip to an inner match.
                            if (endschmconn.InnerMatchIds.ContainsKey(endObjItem))
                            {
                                var endschmconn2 = EntityGetFunction.GetSchmConn(endObjItem, "",
                                    designs[pinDesignMap[endObjItem]], ems);
                                foreach (var glueIter in endschmconn2.GluePoints)
                                {
                                    foreach (var gluee in glueIter.Glueiers)
                                    {
                                        //isROOT?
                                        if (!routingpaths.First().ContainsKey(gluee.SchemSegmentId))
                                        {
                                            endObjItem = gluee.SchemSegmentId;
                                            routingpaths.First().Add(gluee.SchemSegmentId, RTObjectType.conductor);
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        else if (renschmconn.Type == SchmType.Coupler2001)
                        {
                            // Coupler parent with no inner matches: each glue point adds its first
                            // unvisited segment. glueele stays empty when none was added, and only
                            // then are the device's pin tables used.
                            var glueele = "";
                            foreach (var glueiter in endschmconn.GluePoints)
                            {
                                foreach (var gluee in glueiter.Glueiers)
                                {
                                    //isROOT?
                                    if (!routingpaths.First().ContainsKey(gluee.SchemSegmentId))
                                    {
                                        endObjItem = gluee.SchemSegmentId;
                                        glueele = gluee.SchemSegmentId;
                                        routingpaths.First().Add(gluee.SchemSegmentId, RTObjectType.conductor);
                                        break;
                                    }
                                }
                            }
                            if (glueele == "")
                            {
                                // The coupler's device entity is found through its entity
                                // connection. The tip hops to the first unvisited pin of an on-pin
                                // table that contains the tip; off-pin tables are searched only
                                // when no on-pin table supplied a pin.
                                var entityconn = EntityGetFunction.GetEntityConn(renschmconn.EntityConnId, "",
                                    designs[pinDesignMap[endObjItem]], ems);
                                var entity =  EntityGetFunction.GetEntity("", entityconn.EntityId,
                                    project, designs[pinDesignMap[endObjItem]], ems) as DeviceEntity;
                                var onoffpin = false;
                                foreach (var onpindata in entity.OnPinTable)
                                {
                                    // The Contains test uses the current tip, so after a hop,
                                    // later tables are matched against the new pin.
                                    if (!onpindata.Pins.Contains(endObjItem)) continue;
                                    foreach (var pinitem in onpindata.Pins)
                                    {
                                        if (!routingpaths.First().ContainsKey(pinitem))
                                        {
                                            endObjItem = pinitem;
                                            routingpaths.First().Add(pinitem, RTObjectType.pin);
                                            onoffpin = true;
                                            break;
                                        }
                                    }
                                }
                                if (!onoffpin)
                                {
                                    foreach (var offpindata in entity.OffPinTable)
                                    {
                                        if (!offpindata.Pins.Contains(endObjItem)) continue;
                                        foreach (var pinitem in offpindata.Pins)
                                        {
                                            if (!routingpaths.First().ContainsKey(pinitem))
                                            {
                                                endObjItem = pinitem;
                                                routingpaths.First().Add(pinitem, RTObjectType.pin);
                                                onoffpin = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    else if (conductorDesignMap.ContainsKey(endObjItem))
                    {
                        // Conductor tip: multiplex collects candidate match pins for the step
                        // after the glue points.
                        var endschmconn = EntityGetFunction.GetSchmConn(endObjItem, "",
                            designs[conductorDesignMap[endObjItem]], ems);
                        var multiplex = new List<string>();
                        foreach (var glueiern in endschmconn.GluePoints)
                        {
                            // With a single glue point, each glued segment is judged alone: one
                            // that shares a match id with the tip segment is skipped, and the
                            // first remaining unvisited one becomes the tip.
                            if (endschmconn.GluePoints.Count() == 1)
                            {
                                foreach (var glueElement in glueiern.Glueiers)
                                {
                                    var isMulable = true;
                                    var glueconn = EntityGetFunction.GetSchmConn(glueElement.SchemSegmentId, "",
                                        designs[conductorDesignMap[glueElement.SchemSegmentId]], ems);
                                    foreach (var matchid in glueconn.MatchIds)
                                    {
                                        if (endschmconn.MatchIds.ContainsKey(matchid.Key))
                                        {
                                            isMulable = false;
                                        }
                                    }
                                    if (!isMulable) continue;
                                    //判定缆线是否已经存在与路径中
                                    if (!routingpaths.First().ContainsKey(glueElement.SchemSegmentId))
                                    {
                                        endObjItem = glueElement.SchemSegmentId;
                                        var connconn = EntityGetFunction.GetSchmConn(endObjItem, "",
                                            designs[conductorDesignMap[glueElement.SchemSegmentId]], ems);
                                        // The taken segment's match ids become the pin candidates
                                        // for the step below.
                                        multiplex.AddRange(connconn.MatchIds.Keys.ToList());
                                        //离开线路路径
                                        routingpaths.First().Add(glueElement.SchemSegmentId, RTObjectType.conductor);

                                        break;
                                    }

                                }
                            }
                            else
                            {
                                // With several glue points, isMulable is shared by all elements of
                                // this glue point: one element that shares a match id with the
                                // tip, or is already in the path, blocks the whole glue point;
                                // otherwise its first unvisited segment is taken.
                                var isMulable = true;
                                foreach (var glueElement in glueiern.Glueiers)
                                {
                                    var glueconn = EntityGetFunction.GetSchmConn(glueElement.SchemSegmentId, "",
                                        designs[conductorDesignMap[glueElement.SchemSegmentId]], ems);
                                    foreach (var matchid in glueconn.MatchIds)
                                    {
                                        if (endschmconn.MatchIds.ContainsKey(matchid.Key))
                                        {
                                            isMulable = false;
                                        }
                                    }
                                    if (isMulable && routingpaths.First().ContainsKey(glueElement.SchemSegmentId))
                                    {
                                        isMulable = false;
                                    }
                                }
                                if (isMulable)//判定缆线是否已经存在与路径中
                                {
                                    foreach (var glueElement in glueiern.Glueiers)
                                    {
                                        if (!routingpaths.First().ContainsKey(glueElement.SchemSegmentId))
                                        {
                                            endObjItem = glueElement.SchemSegmentId;
                                            var connconn = EntityGetFunction.GetSchmConn(endObjItem, "",
                                                designs[conductorDesignMap[glueElement.SchemSegmentId]], ems);
                                            multiplex.AddRange(connconn.MatchIds.Keys.ToList());
                                            //离开线路路径
                                            routingpaths.First().Add(glueElement.SchemSegmentId, RTObjectType.conductor);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // When no glued segment was taken, the tip segment's own match ids become
                        // the candidates. The first unvisited candidate becomes the tip as a pin,
                        // so one pass can add a segment and then a pin it matches.
                        if (multiplex.Count() == 0)
                            multiplex.AddRange(endschmconn.MatchIds.Keys.ToList());
                        foreach (var item in multiplex)
                        {
                            if (routingpaths.First().ContainsKey(item)) continue;
                            endObjItem = item;
                            routingpaths.First().Add(item, RTObjectType.pin);
                            break;
                        }
                        // Still no move: if the segment's parent is a conductor end, the same
                        // conductor entity's connection is looked up in each sharing usage's
                        // design, and each usage adds its first unvisited child segment.
                        if (rootObjItem == endObjItem)
                        {
                            var vschmconn2 = EntityGetFunction.GetSchmConn(endschmconn.ParentId, "",
                                designs[conductorDesignMap[endObjItem]], ems);
                            var enity =
                                EntityGetFunction.GetEntityConn(vschmconn2.EntityConnId, "",
                                    designs[conductorDesignMap[endObjItem]], ems);
                            if (enity.EntityChar == EntityCharacter.ConductorConn)
                            {
                                //获取同线头对像 
                                var sharecon = EntityGetFunction.GetShareCon(endschmconn.ParentId, project,
                                    designs[conductorDesignMap[endObjItem]], ems);
                                foreach (var item in sharecon.ConductorConnUsageItems)
                                {
                                    var otherschmconn =
                                        EntityGetFunction.GetEntityConn("", enity.EntityId,
                                            designs[item.PinOwnerDesignId], ems);
                                    var otherendconn =
                                        EntityGetFunction.GetSchmConn("", otherschmconn.Id,
                                            designs[item.PinOwnerDesignId], ems);
                                    foreach (var otherendunit in otherendconn.ChildIds)
                                    {
                                        if (!routingpaths.First().ContainsKey(otherendunit.Key))
                                        {
                                            endObjItem = otherendunit.Key;
                                            routingpaths.First().Add(otherendunit.Key, RTObjectType.conductor);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                //通路经终点判定
                if (rootObjItem == endObjItem)
                {
                    // The tip did not move in this pass, so the path has ended; endObjItem is
                    // cleared because OtherPath only picks a new tip while it is empty.
                    endObjItem = "";
                    var onlypin = false;
                    foreach (var unit in routingpaths.First())
                    {
                        // For each pin on the path, the device is reached through the pin's parent
                        // connection; a device whose SubType is 2002 sets onlypin.
                        if (pinDesignMap.ContainsKey(unit.Key))
                        {
                            var cougutpinconn = EntityGetFunction.GetSchmConn(unit.Key, "", designs[pinDesignMap[unit.Key]], ems);
                             var cougutpin = EntityGetFunction.GetEntityConn(cougutpinconn.EntityConnId, "", designs[pinDesignMap[unit.Key]], ems);
                            var cougntpinentity = EntityGetFunction.GetEntity("", cougutpin.EntityId, project, designs[pinDesignMap[unit.Key]], ems) as PinEntity;
                            var schmcon = EntityGetFunction.GetSchmConn(cougutpinconn.ParentId, "", designs[pinDesignMap[unit.Key]], ems);
                            var cougutdev = EntityGetFunction.GetEntityConn(schmcon.EntityConnId, "", designs[pinDesignMap[unit.Key]], ems);
                            var cougutdeventity =
                                EntityGetFunction.GetEntity("", cougutdev.EntityId, project,
                                    designs[pinDesignMap[unit.Key]], ems) as DeviceEntity;
                            {
                                // Only whether some pin qualifies matters; a null result or any
                                // other device leaves onlypin unchanged.
                                if (cougutdeventity != null && cougutdeventity.SubType == 2002)
                                {
                                    onlypin = true;
                                }

                            }


                        }
                    }
                    // Reaching such a device ends the search and keeps the current path; the empty
                    // dictionary appended here adds no entries to the result.
                    if (onlypin)
                    {
                        routingpaths.Add(new Dictionary<string, string>());
                        isfinished = true;
                    }
                    else
                    {
                        if (!onlypin)
                        {
                            //进入末端碰撞点检测程序，   
                            endroutingpaths.Add(routingpaths.First());
                            // Starts empty and stays empty when OtherPath finds no unvisited
                            // neighbour.
                            var firstpath1 = new Dictionary<string, string>();
                            routingpaths = new List<Dictionary<string, string>>();
                            OtherPath(endroutingpaths, ref firstpath1, ref endObjItem);
                            // The branch replaces the current path. If every id in it is already
                            // in every archived path there is nothing new to follow and the search
                            // ends; an empty branch also ends it, because All returns true on an
                            // empty sequence.
                            routingpaths.Add(firstpath1);
                            //碰撞检测
                            if (
                                routingpaths.First().All(p => endroutingpaths.All(t => t.ContainsKey(p.Key))))
                            {
                                isfinished = true;
                            }
                        }
                    }
                }
                if (isfinished)
                {
                    //末端点检查
                    break;
                }


            } while (true);
            // Lastroutingpaths gathers the final roles of classified pins, and p2 numbers the
            // entries added to endpath.
            var Lastroutingpaths = new Dictionary<string, string>();
            var p2 = 1;
            //电台Pin路径生成
            foreach (var item in routingpaths)
            {
                foreach (var pinitem in item)
                {
                    if (pinDesignMap.ContainsKey(pinitem.Key))
                    {
                        // Each pin's pin entity and owning device entity are looked up the same
                        // way as in the end-of-path scan.
                        var radio = EntityGetFunction.GetSchmConn(pinitem.Key, "", designs[pinDesignMap[pinitem.Key]], ems);
                        var radioconn = EntityGetFunction.GetEntityConn(radio.EntityConnId, "", designs[pinDesignMap[pinitem.Key]], ems);
                        var radiopindata = EntityGetFunction.GetEntity("", radioconn.EntityId, project, designs[pinDesignMap[pinitem.Key]], ems) as PinEntity;
                        var radioschmconn = EntityGetFunction.GetSchmConn(radio.ParentId, "", designs[pinDesignMap[pinitem.Key]], ems);
                        var docoun = EntityGetFunction.GetEntityConn(radioschmconn.EntityConnId, "", designs[pinDesignMap[pinitem.Key]], ems);
                        var docountdata = EntityGetFunction.GetEntity("", docoun.EntityId, project, designs[pinDesignMap[pinitem.Key]], ems) as DeviceEntity;
                        if (docountdata != null)
                        {
                            // On a device with SubType 2002, a pin with SubType 1007 becomes
                            // outpin and the whole path is published in endpath, while a pin with
                            // SubType 1003 becomes inpin; on a device with SubType 1002, a pin
                            // with SubType 1002 becomes gndpin.
                            if (docountdata.SubType == 2002)
                            {
                                if (radiopindata.SubType == 1007)
                                {
                                    // A pin seen in several paths keeps the first role assigned to
                                    // it.
                                    if (!Lastroutingpaths.ContainsKey(pinitem.Key))
                                        Lastroutingpaths.Add(pinitem.Key, RTObjectType.outpin);
                                    // The key is the path's first id plus the counter, for example
                                    // P0@1; since p2 grows after each insert, a path with two such
                                    // pins is published twice, as P0@1 and P0@2.
                                    var endpathsetname = item.First().Key + "@" + p2;
                                    if (!endpath.ContainsKey(endpathsetname))
                                    {
                                        endpath.Add(endpathsetname, item);
                                        p2 += 1;
                                    }
                                   
                                }
                                else if (radiopindata.SubType == 1003)
                                {
                                    if (!Lastroutingpaths.ContainsKey(pinitem.Key))
                                        Lastroutingpaths.Add(pinitem.Key, RTObjectType.inpin);
                                }
                            }
                            else if (docountdata.SubType == 1002)
                            {                                
                                if (radiopindata.SubType == 1002)
                                {
                                    if (!Lastroutingpaths.ContainsKey(pinitem.Key))
                                        Lastroutingpaths.Add(pinitem.Key, RTObjectType.gndpin);
                                }
                            }                            
                        }
                    }
                }
            }
            //赋值状态
            foreach (var Lastroutingpath in Lastroutingpaths)
            {
                // Roles are written into every published path that contains the pin; the published
                // dictionaries are the same objects held in routingpaths, so they change in place.
                foreach (var endrouting in endpath)
                {
                    if (endrouting.Value.ContainsKey(Lastroutingpath.Key))
                        endrouting.Value[Lastroutingpath.Key] = Lastroutingpath.Value;
                }
            }
            // Only paths that hold an outpin entry are returned; the result is empty when no path
            // does.
            return endpath;

        }
        /// <summary>
        /// 查找当前能量传递路径顶级对象(通过双向函数tobjectId到顶级路径终端函数)
        /// </summary>
        /// <returns></returns>
        public static string GetTopObject(Dictionary<string, string> divergingMap, string baseobjectid)
        {
            // divergingMap maps an id to its parent id, and an empty value marks a top object; the
            // result is empty when baseobjectid is not a key.
            var result = "";
            if (divergingMap.ContainsKey(baseobjectid))
            {
                // An id whose parent value is empty is its own top object.
                if (divergingMap[baseobjectid] == "")
                {
                    result = baseobjectid;
                }
                else
                {
                    // This shortcut indexes the parent only when it is a key. Otherwise the loop
                    // below returns an empty result.
                    if (divergingMap.ContainsKey(divergingMap[baseobjectid]) && divergingMap[divergingMap[baseobjectid]] == "")
                    {
                        result = divergingMap[baseobjectid];
                    }
                    else
                    {
                        // Follows parent links until a value is empty. Example: with A to B, B to
                        // C and C to empty, starting from A visits B and then C and returns C.
                        var objdit = "";
                        objdit = baseobjectid;
                        do
                        {
                            if (divergingMap.ContainsKey(objdit))
                            {
                                var objdit2 = divergingMap[objdit];
                                if (objdit2 == "")
                                {
                                    result = objdit; objdit = "";
                                }
                                else objdit = objdit2;
                            }
                            else { objdit = "";result = ""; }
                        } while (objdit != "");
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// 规整路经unit,根据信号流`outpin`坐标进行路经截取,ie:
        /// 1、 去除进入内部连接点路径
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> PathArrage(Dictionary<string, Dictionary<string, string>> Routingpath)
        {
            // Reorders a set of keyed paths so that one containing an outpin entry comes first;
            // Routingpath needs at least one entry, because First throws on an empty sequence.
            var result = new Dictionary<string, Dictionary<string, string>>();
            var b = false;
            // When the first path already holds an outpin, the input object itself is returned.
            foreach (var s in Routingpath.First().Value)
            {
                if (s.Value == RTObjectType.outpin)
                {
                    b = true; break;
                }
            }
         //直接返回路径
            if (b) return Routingpath;
            // Otherwise the first path holding an outpin is inserted first and the rest follow in
            // their original order; with no outpin anywhere, the result has the same entries in
            // the same order.
            foreach (var p in Routingpath)
            {
                foreach (var a in p.Value)
                {
                    if (a.Value == RTObjectType.outpin)
                    {
                        result.Add(p.Key, p.Value);
                        break;
                    }
                }
                // Stops at the first match, so only one path is promoted.
                if (result.Count() != 0) break;
            }
            foreach (var c in Routingpath)
            {
                if (result.ContainsKey(c.Key)) continue;
                result.Add(c.Key, c.Value);
            }
            return result;
        }

        /// <summary>
        /// 插入判定,避免路経折返返回true,否则返回路径缺少路経unit addpath
        /// </summary>
        /// <returns></returns>
        public static bool PathInsert(List<Dictionary<string, string>> paths, string oid)
        {
            // Returns true when oid is in none of the paths, meaning it is still unvisited; an
            // empty list gives true.
            var b = true;
            foreach (var path in paths)
            {
                if (path.ContainsKey(oid))
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// 寻路path,(otherpath新建)
        /// </summary>
        public static void OtherPath(List<Dictionary<string, string>> paths, ref Dictionary<string, string> otherpath, ref string otherId)
        {
            // Finds the first path unit with an unvisited neighbour and builds the branch from it.
            // otherId must arrive empty, and otherpath is assigned only when a neighbour is found;
            // every lookup uses the static fields set by FindLoadPinBaseRouting.
            foreach (var path in paths)
            {
                // Copies the path's units up to and including the current one, so the branch
                // shares the prefix that led to the branching unit. Example: for [P1 lastpin, C1
                // conductor, P2 pin] where C1 is glued to unvisited C5, the branch is P1, C1 and
                // then C5 as conductor, and otherId is C5.
                var addpath = new Dictionary<string, string>();
                foreach (var unit in path)
                {
                    if (!addpath.ContainsKey(unit.Key))
                        addpath.Add(unit.Key, unit.Value);
                    var schmconn = new SchmConn();
                    // The unit's schematic connection comes from its design; a unit in neither map
                    // is skipped but stays in the prefix.
                    if (_pinDesignMap.ContainsKey(unit.Key))
                    {
                        schmconn = EntityGetFunction.GetSchmConn(unit.Key, "", _designs[_pinDesignMap[unit.Key]], _ems);
                    }
                    else if (_conductorDesignMap.ContainsKey(unit.Key))
                    {
                        schmconn = EntityGetFunction.GetSchmConn(unit.Key, "", _designs[_conductorDesignMap[unit.Key]], _ems);
                    }
                    else schmconn = null;
                    if (schmconn == null) continue;
                    // Unvisited glued segments are tried first. The break leaves only the inner
                    // loop, so a later glue point with an unvisited segment replaces an earlier
                    // choice.
                    foreach (var p in schmconn.GluePoints)
                    {
                        foreach (var child in p.Glueiers)
                        {
                            var b1 = PathInsert(paths, child.SchemSegmentId);
                            if (b1)
                            {
                                otherId = child.SchemSegmentId;
                                break;
                            }
                        }
                    }
                    // Next come match ids not yet visited, accepted only when the id is a key of
                    // both the pin map and the conductor map.
                    if (otherId == "")
                    {
                        foreach (var child in schmconn.MatchIds)
                        {
                            var b2 = PathInsert(paths, child.Key);
                            if (b2)
                            {
                                if (_pinDesignMap.ContainsKey(child.Key) && _conductorDesignMap.ContainsKey(child.Key))
                                {
                                    otherId = child.Key;
                                    break;
                                }
                            }
                        }
                    }

                    //专用针脚继续搜索
                    if (otherId == "" && _pinDesignMap.ContainsKey(unit.Key))
                    {
                        //有碰上内部连接点则向内部连接点继续       
                        var parentConn = EntityGetFunction.GetSchmConn(schmconn.ParentId, "", _designs[_pinDesignMap[unit.Key]], _ems);
                        // For a pin unit, a missing parent connection skips to the next unit, and
                        // a parent that is not a Coupler2001 jumps straight to the shared
                        // conductor-end check.
                        if (parentConn == null) continue;
                        if (parentConn.Type != SchmType.Coupler2001) goto sharedConductorEnd;
                        var parentEntityConn = EntityGetFunction.GetEntityConn(parentConn.EntityConnId, "", _designs[_pinDesignMap[unit.Key]], _ems);
                        var deventity = EntityGetFunction.GetEntity("", parentEntityConn.EntityId, _project, _designs[_pinDesignMap[unit.Key]], _ems) as DeviceEntity;
                        // bespokepin is the first unvisited pin in an on-pin table containing the
                        // unit, or in an off-pin table if there is none; the first unvisited
                        // segment glued to it becomes otherId.
                        var bespokepin = "";
                        foreach (var pin in deventity.OnPinTable)
                        {
                            if (!pin.Pins.Contains(unit.Key)) continue;
                            foreach (var pinitem in pin.Pins)
                            {
                                if (paths.Last().ContainsKey(pinitem)) continue;
                                var b3 = PathInsert(paths, pinitem);
                                if (!b3) continue;
                                bespokepin = pinitem; break;
                            }
                            if (bespokepin != "") break;
                        }
                        if (bespokepin == "")
                        {
                            foreach (var pin in deventity.OffPinTable)
                            {
                                if (!pin.Pins.Contains(unit.Key)) continue;
                                foreach (var pinitem in pin.Pins)
                                {
                                    if (paths.Last().ContainsKey(pinitem)) continue;
                                    var b3 = PathInsert(paths, pinitem);
                                    if (!b3) continue;
                                    bespokepin = pinitem; break;
                                }
                                if (bespokepin != "") break;
                            }
                        }
                        if (bespokepin != "")
                        {
                            var bespokeconn = EntityGetFunction.GetSchmConn(bespokepin, "", _designs[_pinDesignMap[bespokepin]], _ems);
                            foreach (var pin in bespokeconn.GluePoints)
                            {
                                foreach (var child in pin.Glueiers)
                                {
                                    var b3 = PathInsert(paths, child.SchemSegmentId);
                                    if (!b3) continue;
                                    otherId = child.SchemSegmentId;
                                    break;
                                }
                                if (otherId != "") break;
                            }
                        }
                        // The bridging pin is added to the branch only when a segment beyond it
                        // was found, so the branch stays connected.
                        if (bespokepin != "" && otherId != "")
                        {
                            if (!addpath.ContainsKey(bespokepin))
                                addpath.Add(bespokepin, RTObjectType.pin);
                        }
                    }
                    // Last resort for a pin unit: when its entity connection is a conductor end,
                    // the first unvisited pin sharing that conductor end becomes otherId.
                    sharedConductorEnd:
                    if (otherId == "")
                    {
                        if (_pinDesignMap.ContainsKey(unit.Key))
                        {
                            var pinconn = EntityGetFunction.GetEntityConn(schmconn.EntityConnId, "", _designs[_pinDesignMap[unit.Key]], _ems);
                            if (pinconn.EntityChar == EntityCharacter.ConductorConn)
                            {
                                //获取同线头对像 
                                var sharecon = EntityGetFunction.GetShareCon(unit.Key, _project, _designs[_pinDesignMap[unit.Key]], _ems);
                                foreach (var item in sharecon.ConductorConnUsageItems)
                                {
                                    var b1 = PathInsert(paths, item.SchematicPinId);
                                    if (!b1) continue;
                                    otherId = item.SchematicPinId;
                                    break;
                                }
                            }

                        }
                    }
                    // The branch is the prefix plus the new id, labelled pin or conductor
                    // according to the map that holds it; the search stops at the first unit that
                    // yields one.
                    if (otherId != "")
                    {
                        otherpath = addpath;
                        // If otherId is in neither map, the prefix is returned without it.
                        if (_pinDesignMap.ContainsKey(otherId))
                        {
                            otherpath.Add(otherId, RTObjectType.pin);
                        }
                        else if (_conductorDesignMap.ContainsKey(otherId))
                        {
                            otherpath.Add(otherId, RTObjectType.conductor);
                        }
                        break;
                    }
                }
                // A non-empty branch stops the scan; otherwise the next archived path is tried.
                if (otherpath.Count() != 0) break;
            }
        }
        #endregion

    }
}
