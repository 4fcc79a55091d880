/*
 * Traces current paths through a schematic model made of several designs, following pins,
 * conductor segments (SchmConn), their entity connections, glue points and Super connections
 * shared across designs. FIndPinBaseRouting expands breadth-first from one pin and returns every
 * id it reaches, tagged as start pin, conductor, pin or last pin. FindLoadPinBaseRouting walks one
 * step at a time from a load pin. When a walk stalls, it files the walk as a closed path and asks
 * OtherPath for an unexplored branch, then returns the paths that pass an output pin of an
 * electric device. OtherPath reads the project, designs, managers and id maps from static fields
 * that FindLoadPinBaseRouting fills, so it must run after that method has stored them, and all
 * callers share that state. GetTopObject, PathArrage and PathInsert are helpers over id maps and
 * path lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage;
// using CADvizorMongoRepository.Base; (no file declares this namespace)
// using CADvizorMongoRepository.Cirtuit; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.Utils.Internal;
using System.Windows.Forms;

namespace Simulation.Function
{
    /// <summary>
    /// Has no instance state; the five static fields below keep their values between calls, and
    /// each FindLoadPinBaseRouting call overwrites them.
    /// </summary>
    public static class CircuitRouting
    {
        /// <summary>
        /// Project passed to EntityGetFunction.GetEntity inside OtherPath; holds whatever the
        /// latest FindLoadPinBaseRouting call stored.
        /// </summary>
        private static ProjectDB _project;
        /// <summary>
        /// Designs keyed by design id; OtherPath indexes it with values taken from the two id maps
        /// below, so every design id those maps hold must be a key here or the indexer throws.
        /// </summary>
        private static Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Entity managers handed unchanged to every EntityGetFunction lookup made by OtherPath.
        /// </summary>
        private static Dictionary<string, EntityManager> _ems;
        /// <summary>
        /// Being a key of this map is how OtherPath tells that an id is a pin, and the value picks
        /// the design in which to resolve it.
        /// </summary>
        private static Dictionary<string, string> _pinDesignMap;//pinid,designid
        /// <summary>
        /// Being a key of this map marks an id as a conductor segment for OtherPath; an id found in
        /// neither map is skipped as unknown.
        /// </summary>
        private static Dictionary<string, string> _conductorDesignMap;// conductorid,designid

        /// <summary>
        /// 기준이 되는 pin에 전류가 흐르는 경로를 찾아낸다.
        /// </summary>
        /// <param name="pinid"></param>
        /// <param name="project"></param>
        /// <param name="sdes"></param>
        /// <param name="designs"></param>
        /// <param name="ems"></param>
        /// <param name="emDesignMap"></param>
        /// <param name="pinDesignMap"></param>
        /// <returns></returns>
        public static Dictionary<string, string> FIndPinBaseRouting(string pinid, ProjectDB project, DesignDB sdes, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, string> emDesignMap, Dictionary<string, string> pinDesignMap)
        {
            // Returns null rather than an empty path when the pin id is empty or any map is empty
            // or null; designs and ems are not null-checked, so passing null for either throws
            // here.
            if (pinid == "" || designs.Count() == 0 || ems.Count() == 0 || emDesignMap == null || emDesignMap.Count() == 0 || pinDesignMap == null || pinDesignMap.Count() == 0) return null;

            // Maps each reached id to its role; its key set also serves as the visited set that
            // the frontier is filtered against, so a pin is expanded in at most one pass.
            Dictionary<string, string> routingpath = new Dictionary<string, string>();
            // Frontier of pin ids; each pass expands the current frontier and collects the next
            // one here.
            List<string> nextpins = new List<string>();
            Int64 i = 0;
            // The start pin is the only entry tagged startpin and sits first in the key order,
            // which the lastpin scan at the end relies on.
            routingpath.Add(pinid, RTObjectType.startpin);
            nextpins.Add(pinid);

            do
            {
                // The frontier is copied without duplicates and nextpins restarts empty, so pins
                // found during this pass are expanded only in the next pass.
                List<string> copynextpins = new List<string>();
                // Records, for each conductor segment found in this pass, the design where it was
                // found; segments reached through a shared connection live in another design, and
                // their MatchIds must be read there.
                Dictionary<string, string> dorigin = new Dictionary<string, string>();   // 이전에 root로 사용될 spc
                copynextpins.AddRange(nextpins.Distinct().ToList());
                nextpins = new List<string>();

                foreach (string cp in copynextpins)
                {
                    DesignDB ndes = new DesignDB();
                    // A pin whose design id is unmapped or unknown is skipped; it stays in
                    // routingpath from the previous pass but adds no neighbours.
                    if (!pinDesignMap.ContainsKey(cp)) { ndes = null; continue; }
                    else
                    {
                        if (!designs.ContainsKey(pinDesignMap[cp])) { ndes = null; continue; }
                        else { ndes = designs[pinDesignMap[cp]]; }
                    }


                    //pin SPC찾기
                    SchmConn pSpc = EntityGetFunction.GetSchmConn(cp, "", ndes, ems);
                    //pin EntityConn
                    EntityConn pec = EntityGetFunction.GetEntityConn(pSpc.EntityConnId, "", ndes, ems);
                    //pin을 찾아낸다.
                    PinEntity pe = EntityGetFunction.GetEntity(cp, "", project, ndes, ems) as PinEntity;
                    //pin EntityConn의 Parent Entity를 찾는다
                    EntityConn parentEc = EntityGetFunction.GetEntityConn(pec.ParentId, "", ndes, ems);
                    //pin EntityConn의 Parent Entity 를 찾아낸다.
                    ICircuitEntity PEntity = EntityGetFunction.GetEntity("", parentEc.EntityId, project, ndes, ems);

                    //pin이 속한 EntityConn EntityCharacter가 Super인 경우 동시에 지나가는 pin들을 찾아낸다.
                    if (pec.EntityChar == EntityCharacter.Super)
                    {
                        //동시에 지나가는 pin들 찾아내기
                        ShareConn sc = EntityGetFunction.GetShareCon(cp, project, ndes, ems);

                        // For a Super pin connection, the shared connection lists the pins using
                        // it; only those owned by a design other than the current one are queued.
                        foreach (ConductorConnUsageItem cc in sc.ConductorConnUsageItems)
                        {
                            if(ndes.Id != cc.PinOwnerDesignId)nextpins.Add(cc.SchematicPinId);
                        }
                    }


                    //pin 과 PIN EntityConn의 parent spc가 내부막힘.. 이 필요한 이유는 LED의 핀이 잡혔을때 데이터기반으로 보면 일부 spc에서 끊기기때문에
                    if (pSpc.InnerMatchIds.Count() != 0)
                    {
                        // Internally matched pins, such as pins linked inside a device, are queued
                        // directly because the glue data alone does not lead to them.
                        nextpins.AddRange(pSpc.InnerMatchIds.Keys.ToList());
                    }

                    //LED 정보 수집하기
                    if (PEntity is DeviceEntity)
                    {
                        // Every pin in every On and Off group of the parent device is queued
                        // except the current pin itself, whichever group holds it; for example, a
                        // device with On group {p1, p2} and Off group {p3}, entered at p1, queues
                        // p2 and p3.
                        DeviceEntity DE = PEntity as DeviceEntity;
                        //On 단자에 연결되어있는 핀을 찾아낸다.
                        foreach (LinkedPinData lpd in DE.OnPinTable)
                        {
                            foreach (string lpdp in lpd.Pins)
                            {
                                if (lpdp != cp)
                                {
                                    nextpins.Add(lpdp);
                                }
                            }
                        }

                        //OFF 단자에 연결되어있는 핀들의 목록을 파악한다.
                        foreach (LinkedPinData lpd in DE.OffPinTable)
                        {
                            foreach (string lpdp in lpd.Pins)
                            {
                                if (lpdp != cp) nextpins.Add(lpdp);
                            }
                        }
                    }

                    //핀과 핀에 있는 SPC의 GLUE정보를 바탕으로 연결된 도체가 있는지 체크한다.
                    foreach (GluePoint gp in pSpc.GluePoints)
                    {
                        // Collects the conductor segment ids found through this glue point; their
                        // MatchIds are read once all glue elements of the point are processed.
                        List<string> nextspcIds = new List<string>();
                        Dictionary<string, string> deepdesignid = new Dictionary<string, string>();

                        foreach (GlueElement ge in gp.Glueiers)
                        {
                            // A glued segment is resolved in the current pin's design; a segment
                            // that does not resolve is skipped.
                            SchmConn tspc = EntityGetFunction.GetSchmConn(ge.SchemSegmentId, "", ndes, ems);
                            if (tspc == null) continue;

                            // The parent of the glued segment stands for the conductor: its
                            // children become the route's conductor segments, its entity
                            // connection is checked for Super, and the children of its splice
                            // parents are queued as pins.
                            SchmConn childspc = EntityGetFunction.GetSchmConn(tspc.ParentId, "", ndes, ems);
                            EntityConn coec = EntityGetFunction.GetEntityConn(childspc.EntityConnId, "", ndes, ems);   // Conductor의 EntityConn이 나온다.
                            List<SchmConn> cpspclist = EntityGetFunction.GetParentSplicechmConn(childspc.Id, ndes, ems);

                            // Children already in routingpath keep their existing tag, so a pin or
                            // the start pin is never retagged as a conductor.
                            foreach (var cid in childspc.ChildIds.Keys)
                            {
                                if (!routingpath.ContainsKey(cid))
                                {
                                    routingpath.Add(cid, RTObjectType.conductor);
                                }
                            }

                            nextspcIds.AddRange(childspc.ChildIds.Keys.ToList());      // 참조용
                            foreach (string segmentId in childspc.ChildIds.Keys)
                            {
                                // The first design to claim a segment wins, so a segment seen in
                                // two designs is later read from the one where it was found first.
                                if (!dorigin.ContainsKey(segmentId))
                                {
                                    dorigin.Add(segmentId, ndes.Id);
                                }
                            }

                            // Children of splice parents are queued as pins, which carries the
                            // route across a splice to its other connections.
                            foreach (SchmConn cpscp in cpspclist)
                            {
                                nextpins.AddRange(cpscp.ChildIds.Keys.ToList());
                            }

                            // Conductor EntityConn EntityCharacter가 Super인 경우 동시에 지나가는 pin들을 찾아낸다.
                            if (coec.EntityChar == EntityCharacter.Super)
                            {
                                //동시에 지나가는 pin들 찾아내기
                                ShareConn sc = EntityGetFunction.GetShareCon(childspc.Id, project, ndes, ems);

                                //Nextpins에 추가하기
                                foreach (ConductorConnUsageItem cc in sc.ConductorConnUsageItems)
                                {
                                    // For a Super conductor, each sharing pin not yet routed or
                                    // queued is queued once, and the same wire entity is located
                                    // in that pin's owner design so its segments join the route
                                    // and dorigin.
                                    if (!routingpath.ContainsKey(cc.SchematicPinId) && !nextpins.Contains(cc.SchematicPinId))
                                    {
                                        nextpins.Add(cc.SchematicPinId);

                                        // The owner design id must be a key of designs, otherwise
                                        // the indexer throws.
                                        EntityConn coec2 = EntityGetFunction.GetEntityConn("", coec.EntityId, designs[cc.PinOwnerDesignId], ems);    //super 객체에 흡수된 wire를 찾은
                                        SchmConn spc2 = EntityGetFunction.GetSchmConn("", coec2.Id, designs[cc.PinOwnerDesignId], ems);


                                        foreach (var cid in spc2.ChildIds.Keys)
                                        {
                                            if (!routingpath.ContainsKey(cid))
                                            {
                                                routingpath.Add(cid, RTObjectType.conductor);
                                            }
                                        }

                                        nextspcIds.AddRange(spc2.ChildIds.Keys.ToList());                                      // 참조용
                                        foreach (string segmentId in spc2.ChildIds.Keys)
                                        {
                                            if (!dorigin.ContainsKey(segmentId))
                                            {
                                                dorigin.Add(segmentId, cc.PinOwnerDesignId);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // For each collected segment, its MatchIds keys are queued as pins,
                        // reading the segment from the design recorded in dorigin.
                        foreach (string nextsid in nextspcIds)
                        {
                            //Id기반으로 glue 부분 순환 시작 Recursion
                            if (dorigin.ContainsKey(nextsid))
                            {
                                SchmConn nextspc = EntityGetFunction.GetSchmConn(nextsid, "", designs[dorigin[nextsid]], ems);
                                //reference내부로 설정
                                foreach (var sid in nextspc.MatchIds.Keys.ToList())
                                {
                                    if (!nextpins.Contains(sid)) nextpins.Add(sid);
                                }
                            }
                        }
                    }
                    // After each pin, the frontier is deduplicated and stripped of ids already in
                    // routingpath, so the Add calls after this loop never meet a key that is
                    // already present.
                    nextpins = nextpins.Distinct().ToList();
                    foreach (string rk in routingpath.Keys)
                    {
                        nextpins.Remove(rk);
                    }


                }
                // The new frontier is tagged pin; the loop repeats while it is non-empty.
                foreach (string nextid in nextpins)
                {
                    routingpath.Add(nextid, RTObjectType.pin);
                }
                i++;// 안전장치
            }
            while (nextpins.Count() > 0 || i > 1000000);

            // Scans keys backward from the last one in Keys order and retags the first pin met as
            // lastpin; index 0, the start pin, is never scanned. With keys [s, c1, p1, c2], c2 is
            // a conductor and p1 becomes lastpin; if no other pin exists, nothing changes.
            List<string> ovrids = routingpath.Keys.ToList();
            for (int j = 1; j < ovrids.Count(); j++)
            {
                if (routingpath[ovrids[ovrids.Count() - j]] == RTObjectType.pin)
                {
                    routingpath[ovrids[ovrids.Count() - j]] = RTObjectType.lastpin;
                    break;
                }
            }

            return routingpath;

        }

        /// <summary>
        /// load pin을 기준으로 출력 경로를 찾아낸다.
        /// </summary>
        /// <param name="pinid"></param>
        /// <param name="project"></param>
        /// <param name="designs"></param>
        /// <param name="ems"></param>
        /// <param name="pinDesignMap"></param>
        /// <param name="conductorDesignMap"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> FindLoadPinBaseRouting(string pinid, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, string> pinDesignMap, Dictionary<string, string> conductorDesignMap)
        {
            // Result: keys of the form "firstId@n", each mapped to a path whose pins include an
            // output pin of an electric device.
            Dictionary<string, Dictionary<string, string>> OutputPath = new Dictionary<string, Dictionary<string, string>>();//출력(multioutput)
            List<string> pathids = new List<string>();

            // Null on an empty pin id or on empty or null maps; designs and ems are assumed
            // non-null.
            if (pinid == "" || designs.Count() == 0 || ems.Count() == 0 || pinDesignMap == null || pinDesignMap.Count() == 0 || conductorDesignMap == null || conductorDesignMap.Count() == 0) return null;

            // Stored for OtherPath, which takes no such parameters and reads these fields instead.
            _project = project;
            _designs = designs;
            _ems = ems;
            _pinDesignMap = pinDesignMap;
            _conductorDesignMap = conductorDesignMap;

            int cnt = 0;
            // Index 0 holds the walk in progress; the list has one entry while walking and two
            // only after an empty dictionary is appended when the search ends at an electric
            // device.
            List<Dictionary<string, string>> routinglists = new List<Dictionary<string, string>>();   // subtype 2002를 만나면 생성
            // Every stalled walk, in the order it stalled; OtherPath searches these for branches,
            // and PathInsert treats their ids as visited.
            List<Dictionary<string, string>> closedlists = new List<Dictionary<string, string>>();      // 이동경로를 집어 넣고 다른 출력경로를 찾는다.

            routinglists.Add(new Dictionary<string, string>());
            // The load pin opens the walk tagged lastpin, matching the tag FIndPinBaseRouting
            // gives the far end of a route.
            routinglists.First().Add(pinid, RTObjectType.lastpin);//처음 진행 방향 설정 
            bool endnode = false;

            List<string> docs = new List<string>();                 //dorigin을 삭제하지 말고 doc으로 옮기기만 하자
            string nextstep = pinid;

            do
            {
                // If a pass leaves nextstep equal to origin, no unvisited neighbour was found, and
                // the closed list handling below runs.
                string origin = nextstep;       //루핑전에 기준점 pin(spc) 설정

                //시작패스가 생성됬을때 한번만 실행됨.. 
                if (routinglists.Count() == 1)
                {
                    //다음 static pin 찾기
                    if (pinDesignMap.ContainsKey(nextstep))
                    {
                        //pin spc
                        SchmConn spc = EntityGetFunction.GetSchmConn(nextstep, "", designs[pinDesignMap[nextstep]], ems);
                        // The parent connection's Type selects the branch below: splice parents
                        // are crossed through the device's pin tables, and other pins leave
                        // through their glue points. Both lookups use the pin's design.
                        SchmConn spcp = EntityGetFunction.GetSchmConn(spc.ParentId, "", designs[pinDesignMap[nextstep]], ems);

                        //내부적으로 묶인 pin
                        //GPIO등과 같이 IC는 inner pin으로 연결된 상대 repins을 가지고있다.
                        //inner match 과 parent spc가 splice이 아니면 표준형 회로에서 첫 시작 pin을 만나 다음 spc 를 찾아야한다.
                        if (spc.InnerMatchIds.Count()==0&&spcp.Type!=RTObjectTypeInner.Splice)//내부패스가 없고 부모와 연결된 도체 식별자가 시작
                        {
                            // Plain pin: the walk moves to the first glued segment not yet in the
                            // walk, searching the glue points in order.
                            foreach (var s in spc.GluePoints)
                            {
                                foreach (var ss in s.Glueiers)
                                {
                                    // Takes the first glued segment not yet in the path, over all
                                    // glue points, so one step adds one segment.
                                    if (!routinglists.First().ContainsKey(ss.SchemSegmentId))
                                    {
                                        nextstep = ss.SchemSegmentId;                       //스템이 짧은 곳으로 자꾸만 이동하여 결품이 생깁니다.
                                        routinglists.First().Add(ss.SchemSegmentId, RTObjectType.conductor);  //어디로 가는지 설정해야 라우팅삭제를 할 수 있다. 
                                        break;
                                    }
                                }
                                // Stops at the first glue point that gave a segment; if none gave
                                // one, nextstep stays at origin.
                                if (nextstep != origin) break;
                            }
                        }
                        //내부 핀을 가지고 있는 경우(ic 버츄얼 wire)
                        else if (spc.InnerMatchIds.Count()!=0)
                        {
                            // The first internally matched pin not yet in the walk is taken and
                            // tagged pin.
                            foreach (var s in spc.InnerMatchIds)
                            {
                                if (!routinglists.First().ContainsKey(s.Key))
                                {
                                    nextstep = s.Key;
                                    routinglists.First().Add(s.Key, RTObjectType.pin);
                                    break;
                                }
                            }
                            // Runs only when an inner pin was just taken; the walk then continues
                            // to the first unvisited segment glued to that inner pin, so one pass
                            // can add both a pin and a conductor.
                            if (spc.InnerMatchIds.ContainsKey(nextstep))
                            {
                                SchmConn innerspc = EntityGetFunction.GetSchmConn(nextstep, "", designs[pinDesignMap[nextstep]], ems);
                                foreach (var s in innerspc.GluePoints)
                                {
                                    foreach (var ss in s.Glueiers)
                                    {
                                        if (!routinglists.First().ContainsKey(ss.SchemSegmentId))
                                        {
                                            nextstep = ss.SchemSegmentId;                       //스템이 짧은 곳으로 자꾸만 이동하여 결품이 생깁니다.
                                            routinglists.First().Add(ss.SchemSegmentId, RTObjectType.conductor);  //어디로 가는지 설정해야 라우팅삭제를 할 수 있다. 
                                            break;
                                        }
                                    }
                                    if (nextstep != innerspc.Id) break;
                                }
                            }

                        }
                        //연결된 도체가 splice 인경우
                        else if (spcp.Type == RTObjectTypeInner.Splice)
                        {
                            // Records whether a glued segment was taken; if none was, the walk
                            // crosses the splice through its device's pin tables instead.
                            string branchfind = "";
                            foreach (var sspc in spc.GluePoints)
                            {
                                foreach (var lspc in sspc.Glueiers)
                                {
                                    if (!routinglists.First().ContainsKey(lspc.SchemSegmentId))
                                    {
                                        nextstep = lspc.SchemSegmentId;                       //스템이 짧은 곳으로 자꾸만 이동하여 결품이 생깁니다.
                                        branchfind = lspc.SchemSegmentId;
                                        routinglists.First().Add(lspc.SchemSegmentId, RTObjectType.conductor);  //어디로 가는지 설정해야 라우팅삭제를 할 수 있다. 
                                        break;
                                    }
                                }
                                if (branchfind != "") break;
                            }
                            if (branchfind == "")
                            {
                                // The splice's entity and its DeviceEntity; among groups that
                                // contain the current pin, the first member not yet in the walk
                                // becomes the next pin, and the Off table is searched only when
                                // the On table gave nothing.
                                EntityConn SPEC = EntityGetFunction.GetEntityConn(spcp.EntityConnId, "", designs[pinDesignMap[nextstep]], ems);
                                DeviceEntity SPE = EntityGetFunction.GetEntity("", SPEC.EntityId, project, designs[pinDesignMap[nextstep]], ems) as DeviceEntity;
                                bool isfind = false;
                                foreach (LinkedPinData on in SPE.OnPinTable)
                                {
                                    if (on.Pins.Contains(nextstep))
                                    {
                                        foreach (string onid in on.Pins)
                                        {
                                            if (!routinglists.First().ContainsKey(onid))
                                            {
                                                nextstep = onid;
                                                routinglists.First().Add(onid, RTObjectType.pin);
                                                isfind = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!isfind)
                                {
                                    foreach (LinkedPinData on in SPE.OffPinTable)
                                    {
                                        if (on.Pins.Contains(nextstep))
                                        {
                                            foreach (string onid in on.Pins)
                                            {
                                                if (!routinglists.First().ContainsKey(onid))
                                                {
                                                    nextstep = onid;
                                                    routinglists.First().Add(onid, RTObjectType.pin);
                                                    isfind = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //다음 conductor 찾기
                    else if (conductorDesignMap.ContainsKey(nextstep))
                    {
                        // Conductor step: the segment is resolved in its design from
                        // conductorDesignMap, and donextpins gathers candidate pins from any
                        // segment taken.
                        SchmConn spc = EntityGetFunction.GetSchmConn(nextstep, "", designs[conductorDesignMap[nextstep]], ems);
                        List<string> donextpins = new List<string>();

                        //이미 들어가 있나?
                        foreach (GluePoint gp in spc.GluePoints)
                        {
                            //SPC의 글루포인트가 1개이다.
                            if (spc.GluePoints.Count() == 1)
                            {
                                foreach (GlueElement ge in gp.Glueiers)
                                {
                                    //reference spc 검색 후 이동하기
                                    //1.다른 핀 패스와 연결되어 있는 SPC는 pass 한다.
                                    bool isfind = true;
                                    // Requires each glued segment id to be a key of
                                    // conductorDesignMap. A glued segment sharing any MatchIds key
                                    // with the current one is skipped, and so is one already
                                    // walked; the first remaining segment is taken. Example:
                                    // current MatchIds {p1}, glued A {p1} and B {p2}: A is
                                    // skipped, B is taken and donextpins becomes [p2].
                                    SchmConn refspc = EntityGetFunction.GetSchmConn(ge.SchemSegmentId, "", designs[conductorDesignMap[ge.SchemSegmentId]], ems);
                                    foreach (KeyValuePair<string, string> p in refspc.MatchIds)
                                    {
                                        if (spc.MatchIds.ContainsKey(p.Key))
                                        {
                                            isfind = false;
                                        }
                                    }
                                    if (!isfind) continue;
                                    else if (!routinglists.First().ContainsKey(ge.SchemSegmentId))
                                    {
                                        nextstep = ge.SchemSegmentId;                       //스템이 짧은 곳으로 자꾸만 이동하여 결품이 생깁니다.
                                        SchmConn tempspc = EntityGetFunction.GetSchmConn(nextstep, "", designs[conductorDesignMap[ge.SchemSegmentId]], ems);
                                        donextpins.AddRange(tempspc.MatchIds.Keys.ToList());
                                        routinglists.First().Add(ge.SchemSegmentId, RTObjectType.conductor);  //어디로 가는지 설정해야 라우팅삭제를 할 수 있다. 
                                        break;
                                    }
                                }
                            }
                            //SPC의 글루포인트가 1개 이상이다.
                            else
                            {
                                //1. 기준 SPC의 MatchIds 도체들과 연결이 되어 있고 이미 루핑패스에 들어가 있는 도체는 검색 경로에서 제외한다.
                                bool isfind = true;
                                // With several glue points, a point is used only if none of its
                                // elements shares a MatchIds key with the current segment and none
                                // is already in the walk; its first element is then taken. The
                                // glue point loop does not break, so later points may add more
                                // segments, and nextstep ends at the last one added.
                                foreach (GlueElement ge in gp.Glueiers)
                                {
                                    SchmConn refspc = EntityGetFunction.GetSchmConn(ge.SchemSegmentId, "", designs[conductorDesignMap[ge.SchemSegmentId]], ems);
                                    foreach (KeyValuePair<string, string> p in refspc.MatchIds)
                                    {
                                        if (spc.MatchIds.ContainsKey(p.Key))
                                        {
                                            isfind = false;
                                        }
                                    }
                                    if (!isfind) continue;

                                    //2. 이동경로에 이미 들어가 있다.. 루핑을 돌아야한다.
                                    if (routinglists.First().ContainsKey(ge.SchemSegmentId)) isfind = false;

                                }
                                //글루포인트에 연결된 도체 찾기 완료
                                if (isfind)
                                {
                                    foreach (GlueElement ge in gp.Glueiers)
                                    {
                                        if (!routinglists.First().ContainsKey(ge.SchemSegmentId))
                                        {
                                            nextstep = ge.SchemSegmentId;                       //스템이 짧은 곳으로 자꾸만 이동하여 결품이 생깁니다.
                                            SchmConn tempspc = EntityGetFunction.GetSchmConn(nextstep, "", designs[conductorDesignMap[ge.SchemSegmentId]], ems);
                                            donextpins.AddRange(tempspc.MatchIds.Keys.ToList());
                                            routinglists.First().Add(ge.SchemSegmentId, RTObjectType.conductor);  //어디로 가는지 설정해야 라우팅삭제를 할 수 있다. 
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                        //다음 pin을 찾는다.
                        if (donextpins.Count() == 0) donextpins.AddRange(spc.MatchIds.Keys.ToList());
                        // The first candidate pin not yet walked becomes nextstep, falling back to
                        // the current segment's own MatchIds when no segment was taken; a segment
                        // added just before stays in the walk while the walk moves on from the
                        // pin.
                        foreach (string s in donextpins)
                        {
                            if (!routinglists.First().ContainsKey(s))
                            {
                                nextstep = s;
                                routinglists.First().Add(s, RTObjectType.pin);
                                break;
                            }
                        }
                        //pin을 발견못한경우 도체를 다시 찾는다.
                        if (origin == nextstep)
                        {
                            // Dead end: the parent of the current segment, its entity connection
                            // and its wire usage are resolved, and only a Super connection is
                            // searched further.
                            SchmConn devicespc = EntityGetFunction.GetSchmConn(spc.ParentId, "", designs[conductorDesignMap[nextstep]], ems);
                            EntityConn devicedec = EntityGetFunction.GetEntityConn(devicespc.EntityConnId, "", designs[conductorDesignMap[nextstep]], ems);
                            Usage u = EntityGetFunction.GetWireUsage(devicedec.EntityId, designs[conductorDesignMap[nextstep]], ems);
                            //wire 다이렉트
                            if (devicedec.EntityChar == EntityCharacter.Super)
                            {
                                // A null shared connection leaves nextstep at origin, so the
                                // closed list handling runs.
                                ShareConn ss = EntityGetFunction.GetShareCon(spc.ParentId, project, designs[conductorDesignMap[nextstep]], ems);
                                if (ss != null)
                                {
                                    foreach (ConductorConnUsageItem cs in ss.ConductorConnUsageItems)
                                    {
                                        // For each design sharing the wire, the same entity's
                                        // connection and SchmConn are found there, and the first
                                        // unvisited child of each is added as a conductor.
                                        EntityConn sharedEc = EntityGetFunction.GetEntityConn("", devicedec.EntityId, designs[cs.PinOwnerDesignId], ems);
                                        SchmConn tpcs = EntityGetFunction.GetSchmConn("", sharedEc.Id, designs[cs.PinOwnerDesignId], ems);
                                        foreach (KeyValuePair<string, string> d in tpcs.ChildIds)
                                        {

                                            if (!routinglists.First().ContainsKey(d.Key))
                                            {
                                                nextstep = d.Key;
                                                routinglists.First().Add(d.Key, RTObjectType.conductor);
                                                break;
                                            }
                                        }
                                    }
                                    // Each schematic usage of the wire is then tried, adding the
                                    // first unvisited child of each; usages that do not resolve
                                    // are skipped.
                                    foreach (SchemUsageItem si in u.SchemUsageItems)
                                    {
                                        SchmConn tspc = EntityGetFunction.GetSchmConn(si.Id, "", designs[conductorDesignMap[nextstep]], ems);
                                        if (tspc == null) continue;
                                        if (tspc.ChildIds.Count() != 0)
                                        {
                                            foreach (KeyValuePair<string, string> s in tspc.ChildIds)
                                            {
                                                if (!routinglists.First().ContainsKey(s.Key))
                                                {
                                                    nextstep = s.Key;
                                                    routinglists.First().Add(s.Key, RTObjectType.conductor);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //closed list
                if (nextstep == origin)
                {
                    // Cleared so that OtherPath can report through ref where the next walk starts;
                    // it stays empty if no branch is found.
                    nextstep = "";
                    // Set when any pin in the stalled walk belongs to an ElectricDevice device;
                    // the search then ends instead of branching back.
                    bool isput = false;
                    //위치한 모듈의 되돌아가기 방지
                    foreach (KeyValuePair<string, string> k in routinglists.First())
                    {
                        if (pinDesignMap.ContainsKey(k.Key))
                        {

                            SchmConn spc = EntityGetFunction.GetSchmConn(k.Key, "", designs[pinDesignMap[k.Key]], ems);
                            EntityConn ec = EntityGetFunction.GetEntityConn(spc.EntityConnId, "", designs[pinDesignMap[k.Key]], ems);
                            PinEntity pe = EntityGetFunction.GetEntity("", ec.EntityId, project, designs[pinDesignMap[k.Key]], ems) as PinEntity;
                            SchmConn pspc = EntityGetFunction.GetSchmConn(spc.ParentId, "", designs[pinDesignMap[k.Key]], ems);
                            EntityConn pec = EntityGetFunction.GetEntityConn(pspc.EntityConnId, "", designs[pinDesignMap[k.Key]], ems);
                            DeviceEntity de = EntityGetFunction.GetEntity("", pec.EntityId, project, designs[pinDesignMap[k.Key]], ems) as DeviceEntity;
                            if (de != null && de.SubType == (int)EntityType.ElectricDevice)//서브 피드백을 진행하는 디바이스들은 이전으로 되돌아가는것 금지
                            {
                                isput = true;
                            }
                        }
                    }
                    if (isput)
                    {
                        // Appending an empty dictionary raises the count to two, which also
                        // disables the stepping block; the output pass finds nothing in the empty
                        // entry.
                        routinglists.Add(new Dictionary<string, string>());
                        endnode = true;
                    }
                    else if (!isput)
                    {
                        // The stalled walk is archived and replaced by the branch OtherPath
                        // builds, which begins with a prefix of a closed walk.
                        closedlists.Add(routinglists.First());       // 닫힌 경로를 생성
                        Dictionary<string, string> otherids = new Dictionary<string, string>();
                        routinglists = new List<Dictionary<string, string>>();
                        OtherPath(closedlists, ref otherids, ref nextstep); // 닫힌 경로 기반으로 새로운 진행방향 찾기

                        routinglists.Add(otherids);
                        if (otherids.Count() != 0)
                        {
                            // True when some id of the new walk is missing from at least one
                            // closed walk. With closed [{a,b}], a new walk {a,b} ends the search,
                            // while {a,c} continues from nextstep because c is missing.
                            bool otherexist = false;
                            foreach (var ot in routinglists.First())
                            {
                                foreach (var cl in closedlists)
                                {
                                    if (!cl.ContainsKey(ot.Key)) otherexist = true;
                                }
                                if (otherexist) break;
                            }
                            //closedlists 가 포함되어 있지 않으면
                            if (!otherexist) endnode = true;
                        }
                        else if (otherids.Count() == 0)
                        {
                            // No branch found: the last closed walk is copied into the current one
                            // and becomes the result.
                            foreach (var s in closedlists.Last())
                            {
                                if (!routinglists.First().ContainsKey(s.Key)) routinglists.First().Add(s.Key, s.Value);
                            }
                            endnode = true;
                        }
                        //다른 경로가 발견되지 않으면 종료
                    }

                }


            }
            while (!endnode);
            //출력경로 생성

            Dictionary<string, string> routeoutpins = new Dictionary<string, string>();

            // Numbers output keys, starting at 1 and rising only when a key is actually added.
            int cn = 1;

            // Each pin in each walk is resolved to its PinEntity and to the DeviceEntity of its
            // parent connection; the pin entity is used without a null check.
            foreach (Dictionary<string, string> cl in routinglists)
            {
                foreach (var clp in cl)
                {
                    if (pinDesignMap.ContainsKey(clp.Key))
                    {
                        SchmConn spc = EntityGetFunction.GetSchmConn(clp.Key, "", designs[pinDesignMap[clp.Key]], ems);
                        EntityConn ec = EntityGetFunction.GetEntityConn(spc.EntityConnId, "", designs[pinDesignMap[clp.Key]], ems);
                        PinEntity pe = EntityGetFunction.GetEntity("", ec.EntityId, project, designs[pinDesignMap[clp.Key]], ems) as PinEntity;
                        SchmConn pspc = EntityGetFunction.GetSchmConn(spc.ParentId, "", designs[pinDesignMap[clp.Key]], ems);
                        EntityConn pec = EntityGetFunction.GetEntityConn(pspc.EntityConnId, "", designs[pinDesignMap[clp.Key]], ems);
                        DeviceEntity de = EntityGetFunction.GetEntity("", pec.EntityId, project, designs[pinDesignMap[clp.Key]], ems) as DeviceEntity;

                        if (de != null && de.SubType == (int)EntityType.ElectricDevice)
                        {
                            //필터 옵션 생성
                            if (pe.SubType == (int)EntityType.Output)
                            {
                                //output pin!
                                if (!routeoutpins.ContainsKey(clp.Key)) routeoutpins.Add(clp.Key, RTObjectType.outpin);

                                //출력 경로 만들기
                                string outputkey = cl.First().Key + "@" + cn.ToString();
                                // The key joins the walk's first id and cn, e.g. "P@1", then "P@2"
                                // for the next key added. The walk dictionary is stored by
                                // reference, so the retag below edits the same object held in
                                // routinglists.
                                if (!OutputPath.ContainsKey(outputkey))
                                {
                                    OutputPath.Add(outputkey, cl);
                                    cn++;
                                }

                            }
                            else if (pe.SubType == (int)EntityType.Input)
                            {
                                // Input pins are tagged, but only an output pin adds a walk to
                                // OutputPath.
                                if (!routeoutpins.ContainsKey(clp.Key)) routeoutpins.Add(clp.Key, RTObjectType.inpin);
                                //input pin
                            }
                        }
                        else if (de != null && de.SubType == (int)EntityType.GND)
                        {
                            if (pe.SubType == (int)EntityType.Ground)
                            {
                                // Ground pins count only when their parent device has the GND
                                // subtype.
                                if (!routeoutpins.ContainsKey(clp.Key)) routeoutpins.Add(clp.Key, RTObjectType.gndpin);
                                //gnd pin
                            }
                        }
                    }
                }
            }

            // Every tagged pin is written into each output path that contains it, replacing its
            // walk tag with outpin, inpin or gndpin.
            foreach (var r in routeoutpins)
            {
                foreach (var rn in OutputPath)
                {
                    if (rn.Value.ContainsKey(r.Key)) rn.Value[r.Key] = r.Value;
                }
            }

            // An empty dictionary, not null, when no walk passed an output pin.
            return OutputPath;
        }

        //가장 상단에 있는 객체를 의미
        public static string GetTopObject(Dictionary<string, string> divergingMap, string baseobjectid)
        {
            // divergingMap maps an id to its parent id, with "" marking a top. The method follows
            // parents until it reaches an id whose value is "" and returns that id. Example
            // {a:"b", b:"c", c:""}: base a goes to b, then c, and c is returned. It returns ""
            // when the base id is not a key.
            string topdiverging = "";
            if (divergingMap.ContainsKey(baseobjectid))
            {
                //기준 다이어그램에서 최하단인 경우.
                if (divergingMap[baseobjectid] == "")
                {
                    // The base id is itself a top.
                    topdiverging = baseobjectid;
                }
                //중간 루트 인 경우1 : 경로의 중간이 아니라 최상단의 시작점 pin과 한단계 아래인 경우 spc단위
                else if (divergingMap.ContainsKey(divergingMap[baseobjectid]) && divergingMap[divergingMap[baseobjectid]] == "")
                {
                    // The parent of the base id is a top, so one lookup is enough.
                    topdiverging = divergingMap[baseobjectid];
                }
                //중간 루트 인 경우2
                else
                {
                    // General case: climb one parent per iteration until a top is found or the
                    // chain breaks.
                    string topfinder = "";
                    topfinder = baseobjectid;
                    do
                    {

                        if (divergingMap.ContainsKey(topfinder))
                        {
                            string ftopdiverging = divergingMap[topfinder];
                            if (ftopdiverging == "")
                            {
                                topdiverging = topfinder;
                                topfinder = "";
                            }
                            else topfinder = ftopdiverging;
                        }
                        else
                        {
                            // The chain reaches an id that is not a key, so no top exists and ""
                            // is returned.
                            topfinder = "";
                            topdiverging = "";
                        }
                    }
                    while (topfinder != "");
                }
            }
            return topdiverging;
        }

        /// <summary>
        /// Outpin에서 ondata 추출을 위해 Pinpath 순서 정렬
        /// </summary>
        /// <param name="Routingpath"></param>
        public static Dictionary<string, Dictionary<string, string>> PathArrage(Dictionary<string, Dictionary<string, string>> Routingpath)
        {

            // Rebuilt only when the first path has no output pin; holds the same path objects, not
            // copies.
            Dictionary<string, Dictionary<string, string>> orderroutingpath = new Dictionary<string, Dictionary<string, string>>();

            bool passOut = false;
            // First throws on an empty dictionary, so Routingpath must hold at least one path.
            foreach (KeyValuePair<string, string> oid in Routingpath.First().Value)
            {
                if (oid.Value == RTObjectType.outpin)
                {
                    passOut = true;
                    break;
                }
            }
            // The input instance itself is returned when its first path already carries an outpin.
            if (passOut) return Routingpath;


            // The first path that contains an outpin is inserted before all others; only one path
            // is moved.
            foreach (KeyValuePair<string, Dictionary<string, string>> pid in Routingpath)
            {
                //순차를 바꿔서 보자 Path1 에 OutPin이 있다.
                foreach (KeyValuePair<string, string> pvalue in pid.Value)
                {
                    if (pvalue.Value == RTObjectType.outpin)
                    {
                        orderroutingpath.Add(pid.Key, pid.Value);
                        break;
                    }
                }
                if (orderroutingpath.Count() != 0) break;
            }

            //order path 이외 경로 연결
            foreach (KeyValuePair<string, Dictionary<string, string>> pio in Routingpath)
            {
                // The remaining paths follow in their original order; if no path has an outpin,
                // every path is copied in its original order.
                if (!orderroutingpath.ContainsKey(pio.Key)) orderroutingpath.Add(pio.Key, pio.Value);
            }

            return orderroutingpath;
        }

        //현재 경로가 되돌아가는 경우를 체크
        public static bool PathInsert(List<Dictionary<string, string>> paths, string oid)
        {
            // True only when oid appears in none of the paths; an empty list yields true.
            bool isInsert = true;
            foreach (Dictionary<string, string> s in paths)
            {
                if (s.ContainsKey(oid))
                {
                    isInsert = false;
                    break;
                }
            }
            return isInsert;
        }

        /// <summary>
        /// Scans closed paths in order, and each path's entries in order, in four steps per entry;
        /// the first entry that yields a usable neighbour wins. otherpath receives that path's
        /// prefix up to the entry, plus the neighbour, and otherId receives the neighbour. Both
        /// must arrive empty, as the caller passes them.
        /// </summary>
        public static void OtherPath(List<Dictionary<string, string>> paths, ref Dictionary<string, string> otherpath, ref string otherId)
        {
            foreach (Dictionary<string, string> ps in paths)
            {
                // Grows by one entry per iteration, so it holds the prefix of ps that ends at the
                // current entry; with ps [a,b,c], when b yields x, otherpath becomes {a,b,x}.
                Dictionary<string, string> temppath = new Dictionary<string, string>();//새로운
                foreach (KeyValuePair<string, string> kp in ps)
                {
                    //temppath에 추가
                    if (!temppath.ContainsKey(kp.Key)) temppath.Add(kp.Key, kp.Value);

                    //현재 위치
                    SchmConn currents = new SchmConn();
                    if (_pinDesignMap.ContainsKey(kp.Key))
                    {
                        currents = EntityGetFunction.GetSchmConn(kp.Key, "", _designs[_pinDesignMap[kp.Key]], _ems);
                    }
                    else if (_conductorDesignMap.ContainsKey(kp.Key))
                    {
                        currents = EntityGetFunction.GetSchmConn(kp.Key, "", _designs[_conductorDesignMap[kp.Key]], _ems);
                    }
                    else currents = null;
                    // An entry that is neither a mapped pin nor a mapped conductor is skipped by
                    // all four steps.
                    if (currents == null) continue;
                    //다른 경로 찾기 1Step : 글루를 찾는다.
                    foreach (GluePoint g1 in currents.GluePoints)
                    {
                        // Step 1 takes a glued segment absent from every path; break leaves only
                        // the inner loop, so a later glue point with an absent segment replaces
                        // the choice.
                        foreach (GlueElement g2 in g1.Glueiers)
                        {
                            bool isinsert = PathInsert(paths, g2.SchemSegmentId);
                            if (isinsert)
                            {
                                otherId = g2.SchemSegmentId;
                                break;
                            }
                        }
                    }


                    //다른 경로 찾기 2Step : 매치된 도체 찾기
                    if (otherId == "")
                    {
                        // Step 2 accepts a matched id only if it is absent from every path and is
                        // a key of both the pin map and the conductor map.
                        foreach (KeyValuePair<string, string> k2 in currents.MatchIds)
                        {
                            bool isinsert = PathInsert(paths, k2.Key);
                            if (isinsert)
                            {
                                if (_pinDesignMap.ContainsKey(k2.Key) && _conductorDesignMap.ContainsKey(k2.Key)) 
                                {
                                    otherId = k2.Key;
                                    break;
                                }
                            }
                        }
                    }


                    //다른 경로 찾기 3Step : pin인경우 부모의 엔티티 kind가 splice인 경우 spc의 match Key로 이동

                    if (otherId == "")
                    {
                        if (_pinDesignMap.ContainsKey(kp.Key))
                        {
                            // Step 3 applies to pins only: a parent that does not resolve moves on
                            // to the next entry, and a parent that is not a splice jumps to step
                            // 4.
                            SchmConn pspc = EntityGetFunction.GetSchmConn(currents.ParentId, "", _designs[_pinDesignMap[kp.Key]], _ems);
                            if (pspc == null) continue;
                            if (pspc.Type != RTObjectTypeInner.Splice) goto sharedConductorEnd;
                            EntityConn pec = EntityGetFunction.GetEntityConn(pspc.EntityConnId, "", _designs[_pinDesignMap[kp.Key]], _ems);
                            DeviceEntity de = EntityGetFunction.GetEntity("", pec.EntityId, _project, _designs[_pinDesignMap[kp.Key]], _ems) as DeviceEntity;
                            string nextpin = "";
                            // Takes the first member of an On group holding the current pin that
                            // is absent from the last path and from every closed path; the Off
                            // groups are tried only when the On groups gave nothing.
                            foreach (LinkedPinData on in de.OnPinTable)
                            {
                                //현재 핀이 포함되어 있으면
                                if (on.Pins.Contains(kp.Key))
                                {
                                    foreach (string onid in on.Pins)
                                    {
                                        if (!paths.Last().ContainsKey(onid))
                                        {
                                            bool isinsert = PathInsert(paths, onid);
                                            if (isinsert)
                                            {
                                                nextpin = onid;
                                                break;
                                            }
                                        }
                                    }
                                    if (nextpin != "") break;
                                }

                            }
                            if (nextpin == "")
                            {
                                foreach (LinkedPinData on in de.OffPinTable)
                                {
                                    //현재 핀이 포함되어 있으면
                                    if (on.Pins.Contains(kp.Key))
                                    {
                                        foreach (string onid in on.Pins)
                                        {
                                            if (!paths.Last().ContainsKey(onid))
                                            {
                                                bool isinsert = PathInsert(paths, onid);
                                                if (isinsert)
                                                {
                                                    nextpin = onid;
                                                    break;
                                                }
                                            }
                                        }
                                        if (nextpin != "") break;
                                    }

                                }
                            }

   
                            //다음 핀을 찾아낸다.
                            if (nextpin != "")
                            {
                                //다음핀!
                                SchmConn npspc = EntityGetFunction.GetSchmConn(nextpin, "", _designs[_pinDesignMap[nextpin]], _ems);
                                // From the chosen pin, otherId becomes the first glued segment
                                // that is already present in some closed path, the opposite of the
                                // test used in step 1.
                                foreach (GluePoint gp in npspc.GluePoints)
                                {
                                    foreach (GlueElement ge in gp.Glueiers)
                                    {
                                        bool isinsert = PathInsert(paths, ge.SchemSegmentId);
                                        if (!isinsert)
                                        {
                                            otherId = ge.SchemSegmentId;
                                            break;
                                        }
                                    }
                                    if (otherId != "") break;
                                }
                            }

                            // The crossed pin is added before otherId, so the branch reads ...,
                            // current pin, crossed pin, otherId.
                            if (nextpin != "" && otherId != "") if (!temppath.ContainsKey(nextpin)) temppath.Add(nextpin, RTObjectType.pin);
                        }

                    }


                    //다른 경로 찾기 4Step : 현재가 도체이고 wire가 splice에 흡수된 super 타입인경우 splice에 연결된 Pin 경로를 찾아낸다.
                    sharedConductorEnd:
                    if (otherId == "")
                    {
                        // Step 4 applies to pins whose entity connection is Super: the first
                        // sharing pin absent from every path becomes otherId.
                        if (_pinDesignMap.ContainsKey(kp.Key))
                        {
                            EntityConn ec = EntityGetFunction.GetEntityConn(currents.EntityConnId, "", _designs[_pinDesignMap[kp.Key]], _ems);
                            if (ec.EntityChar == EntityCharacter.Super)
                            {
                                ShareConn ss = EntityGetFunction.GetShareCon(kp.Key, _project, _designs[_pinDesignMap[kp.Key]], _ems);
                                foreach (ConductorConnUsageItem cs in ss.ConductorConnUsageItems)
                                {
                                    bool isinsert = PathInsert(paths, cs.SchematicPinId);
                                    if (isinsert)
                                    {
                                        otherId = cs.SchematicPinId;
                                        break;
                                    }
                                }
                            }
                        }

                    }

                    // Once a neighbour is found, the prefix becomes otherpath, and the neighbour
                    // is appended with a tag taken from whichever map holds it; an id in neither
                    // map is not appended.
                    if (otherId != "")
                    {
                        otherpath = temppath;
                        if (_pinDesignMap.ContainsKey(otherId))
                        {
                            if (!otherpath.ContainsKey(otherId)) otherpath.Add(otherId, RTObjectType.pin);
                        }
                        else if (_conductorDesignMap.ContainsKey(otherId))
                        {
                            if (!otherpath.ContainsKey(otherId)) otherpath.Add(otherId, RTObjectType.conductor);
                        }
                        break;
                    }
                }
                // otherId is cleared when it is in neither map, so the caller then sees "" even
                // though otherpath may still hold the prefix.
                if (!_pinDesignMap.ContainsKey(otherId) && !_conductorDesignMap.ContainsKey(otherId)) otherId = "";
                // Stops at the first closed path that produced a branch; later closed paths are
                // not searched.
                if (otherpath.Count() != 0) break;
            }
        }
    }
}
