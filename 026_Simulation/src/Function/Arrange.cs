/*
 * Builds id-to-design lookup maps for a circuit simulation and uses them to derive routing paths,
 * resistances, report tables and display properties. The three map builders come first, because
 * the path, fuse, switch, resistance and pruning methods use the maps to find the DesignDB that
 * owns a pin or conductor id before resolving it through EntityGetFunction. GetSumResistance and
 * GetSumResistanceList walk one routing path and collect pin, wire and contact resistances through
 * AddResistance. GetProperty combines that total with a source voltage to describe one selected
 * object. The table methods fill criteria into result tables and merge them into a report with
 * OK/NG verdicts.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using Simulation.Table;
using Simulation.Class;
using Simulation.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Simulation.Function
{
    /// <summary>
    /// Static helpers with no fields of their own; every method works only on its arguments, so
    /// callers own the maps, routings and result dictionaries passed in and see their changes.
    /// </summary>
    public static class Arrange
    {
        /// <summary>
        /// Returns pin id to design id for pins and virtual pins, read from each design's schematic
        /// connection manager; GetSumResistance, GetPathFuse, GetPathSwitch and GetProperty use it
        /// to pick the design for a pin id.
        /// </summary>
        public static Dictionary<string, string> GetPinDesignMap(Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            Dictionary<string, string> _result = new Dictionary<string, string>();

            foreach (var sdesign in designs.Values)
            {
                // A design whose schematic connection manager is not loaded in ems is skipped, so
                // its pins get no entry and later lookups treat them as unknown ids.
                if (!ems.ContainsKey(sdesign.SchematicConnMgrId)) continue;

                foreach (var sEntity in ems[sdesign.SchematicConnMgrId].Entities.Values)
                {
                    // Entities of the schematic connection manager are read as SchmConn so that
                    // their Type can be tested.
                    SchmConn sConn = sEntity as SchmConn;
                    if (sConn.Type == RTObjectTypeInner.Pin || sConn.Type == RTObjectTypeInner.VirtualPin)
                    {
                        // When the same id shows up in several designs, the first design
                        // enumerated keeps the entry and later ones are ignored rather than
                        // overwriting it.
                        if (!_result.ContainsKey(sConn.Id)) _result.Add(sConn.Id, sdesign.Id);
                    }
                }
            }

            return _result;

        }

        /// <summary>
        /// Returns conductor id to design id, with the same scan as GetPinDesignMap but taking
        /// Line, Wire and Conductor types; several methods below require a conductor id to be a key
        /// here before they resolve it.
        /// </summary>
        public static Dictionary<string, string> GetConductorDesignMap(Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            Dictionary<string, string> _result = new Dictionary<string, string>();

            foreach (var sdesign in designs.Values)
            {
                if (!ems.ContainsKey(sdesign.SchematicConnMgrId)) continue;

                foreach (var sEntity in ems[sdesign.SchematicConnMgrId].Entities.Values)
                {
                    SchmConn sConn = sEntity as SchmConn;
                    // All three conductor-like types share one map, so callers cannot tell a line
                    // from a wire by this lookup alone.
                    if (sConn.Type == RTObjectTypeInner.Line || sConn.Type == RTObjectTypeInner.Wire || sConn.Type == RTObjectTypeInner.Conductor)
                    {
                        if (!_result.ContainsKey(sConn.Id)) _result.Add(sConn.Id, sdesign.Id);
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Maps each manager id a design owns to that design's id, so any of the three managers can
        /// be traced back to its design.
        /// </summary>
        public static Dictionary<string, string> GetEMDesignsMap(Dictionary<string, DesignDB> designs)
        {
            Dictionary<string, string> _result = new Dictionary<string, string>();

            foreach (var sdesign in designs.Values)
            {

                // All three manager ids are registered whether or not ems holds them; if two
                // designs share a manager id, the one enumerated first keeps it.
                if (!_result.ContainsKey(sdesign.EntityConnMgrId)) _result.Add(sdesign.EntityConnMgrId, sdesign.Id);
                if (!_result.ContainsKey(sdesign.EntityMgrId)) _result.Add(sdesign.EntityMgrId, sdesign.Id);
                if (!_result.ContainsKey(sdesign.SchematicConnMgrId)) _result.Add(sdesign.SchematicConnMgrId, sdesign.Id);

            }

            return _result;
        }

        /// <summary>
        /// Adds at most one resistance entry for a pin or a conductor to the caller's dictionary
        /// and never overwrites an existing key, so along a path the first value stored for an id
        /// is the one kept.
        /// </summary>
        public static void AddResistance(string otype, string oid, ProjectDB project, DesignDB design, Dictionary<string, EntityManager> ems, Dictionary<string, LibInfo> libinfo, Dictionary<string, double> resistances)
        {
            // The type test uses Contains, not equality, so any type string holding the pin token
            // takes this branch before the conductor test is reached.
            if (otype.Contains(RTObjectType.pin))
            {
                var schmpin = EntityGetFunction.GetSchmConn(oid, "", design, ems);
                var schmdevice = EntityGetFunction.GetSchmConn(schmpin.ParentId, "", design, ems);
                // The entity is fetched for the pin's parent device, so the bulb test below looks
                // at the device and not at the pin.
                var entity = EntityGetFunction.GetEntity(schmpin.ParentId, "", project, design, ems);

                // The library entry is keyed by the schematic device id; a device with no entry
                // adds nothing for this pin.
                if (libinfo.ContainsKey(schmdevice.Id))
                {
                    if ((entity is DeviceEntity) && (entity as DeviceEntity).SubType == (int)CircuitDesignPackage.EntityType.Bulb)
                    {
                        double rate = 0d;
                        // A bulb whose library entry has RatedVoltage 0 is treated as rated at 12,
                        // so its resistance is still derived from its wattage.
                        if (libinfo[schmdevice.Id].RatedVoltage == 0)
                            rate = 12;
                        else
                            rate = libinfo[schmdevice.Id].RatedVoltage;

                        if (rate != 0)
                        {
                            // A current is derived from wattage and rated voltage, and that
                            // current together with the same voltage then gives the bulb's
                            // resistance.
                            double current = ECalculation.GetCurrent_WV(libinfo[schmdevice.Id].Watt, rate);
                            double resistance = ECalculation.GetResistance_CV(current, rate);

                            if (!resistances.ContainsKey(schmpin.Id))
                                resistances.Add(schmpin.Id, resistance);
                        }
                        else
                        {
                            if (!resistances.ContainsKey(schmpin.Id))
                                resistances.Add(schmpin.Id, 0.58);
                        }

                    }
                    else
                    {
                        // Every other device records its library UnitResistance under the pin id;
                        // GetSumResistance skips consecutive pins of one device, so one device
                        // crossing normally contributes one entry.
                        if (!resistances.ContainsKey(schmpin.Id))
                            resistances.Add(schmpin.Id, libinfo[schmdevice.Id].UnitResistance);
                    }
                }
            }
            else if (otype.Contains(RTObjectType.conductor))
            {
                // In this branch the entity is fetched for the conductor id itself, while library
                // data is read for both the conductor (its cross-section area) and its parent
                // (unit and contact resistance).
                var schmconductor = EntityGetFunction.GetSchmConn(oid, "", design, ems);
                var schmdevice = EntityGetFunction.GetSchmConn(schmconductor.ParentId, "", design, ems);
                var entity = EntityGetFunction.GetEntity(oid, "", project, design, ems);


                // Only wire entities get a resistance, because the length used below comes from
                // WireEntity.
                if (entity is WireEntity)
                {
                    // Both library entries must exist, even on the unit-resistance path that does
                    // not read the conductor's own entry.
                    if (libinfo.ContainsKey(schmconductor.ParentId) && libinfo.ContainsKey(oid))
                    {
                        // The key is the wire entity id, not the schematic conductor id, so two
                        // schematic conductors that resolve to one wire entity are counted once.
                        if (!resistances.ContainsKey(entity.Id))
                        {
                            // A UnitResistance of zero on the parent means there is no per-length
                            // value, so resistance is computed from the conductor's cross-section
                            // area and the wire length.
                            if (libinfo[schmconductor.ParentId].UnitResistance == 0)
                            {
                                double resistance = ECalculation.GetDCResistance(libinfo[oid].CrossSectionArea, (entity as WireEntity).Length);
                                // The parent's contact resistance is added twice; for example, a
                                // contact resistance of 0.01 adds 0.02 to the wire's figure.
                                resistance = resistance + libinfo[schmconductor.ParentId].ContactResistance * 2;
                                resistances.Add(entity.Id, resistance);
                            }
                            else
                            {
                                // Otherwise the parent's unit resistance and the wire length give
                                // the base resistance, and the same doubled contact term is added.
                                double resistance = ECalculation.GetDCResistanceWithBase(libinfo[schmconductor.ParentId].UnitResistance, (entity as WireEntity).Length);
                                resistance = resistance + libinfo[schmconductor.ParentId].ContactResistance * 2;
                                resistances.Add(entity.Id, resistance);
                            }

                            if (libinfo[schmconductor.ParentId].ContactResistance != 0)
                                if (!resistances.ContainsKey(entity.Id)) resistances.Add(entity.Id, libinfo[schmconductor.ParentId].ContactResistance * 2);
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Builds one ordered chain of cells starting from route did, walked backwards, and then
        /// keeps hopping to other routes in fullpath that connect where the previous route starts.
        /// Route keys are tested as pin or conductor ids, and each hop appends cells only from the
        /// meeting point onward. The result is keyed by cell id with its type string, and the order
        /// of cells follows the enumeration order of the route dictionaries.
        /// </summary>
        public static Dictionary<string, string> GetDivergingFullPath(Dictionary<string, Dictionary<string, string>> fullpath, string did, Dictionary<string, string> pindesignmap, Dictionary<string, string> couductordesignmap, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            Dictionary<string, string> _divergingpath = new Dictionary<string, string>();
            // The starting route is taken in reverse, so the chain runs from did's far end back
            // toward did.
            foreach (var xroute in fullpath[did].Reverse())
            {
                if (!_divergingpath.ContainsKey(xroute.Key))
                {
                    _divergingpath.Add(xroute.Key, xroute.Value);
                }
            }

            // nextid is the route to splice next, matchid1 is the cell where that route joins the
            // chain, and isremove selects whether the route is walked reversed.
            string id = did;
           string nextid = "";
            bool isremove = false;
            string matchid1 = "";

            // When did is a pin, the joining route is one that holds any schematic id matched to
            // that pin.
            if (pindesignmap.ContainsKey(id))
            {
                var schm = EntityGetFunction.GetSchmConn(id, "", designs[pindesignmap[id]], ems);
                var sschm = EntityGetFunction.GetSchmConn(schm.ParentId, "", designs[pindesignmap[id]], ems);

                // GetMatchSchm supplies the ids connected to this pin; any route containing one of
                // them is a candidate.
                List<string> matchpins = EntityGetFunction.GetMatchSchm(schm.Id, designs[pindesignmap[id]], ems);

                foreach (var fpath in fullpath)
                {
                    // A route whose key is already among the collected cell ids is not used as a
                    // candidate.
                    if (!_divergingpath.ContainsKey(fpath.Key))
                    {
                        foreach (var xxroute in fpath.Value)
                        {
                            if (matchpins.Contains(xxroute.Key))
                            {
                                nextid = fpath.Key;
                                matchid1 = xxroute.Key;

                                // Only the first route in fullpath counts as forward; every other
                                // matched route is walked reversed.
                                if (fullpath.First().Key == nextid) //방향이 정방향이면..
                                    isremove = false;
                                else
                                {
                                    isremove = true; //방향이 역방향이면..
                                }
                                // The break leaves only the inner loop, so when several routes
                                // hold a matching pin, the last one enumerated sets nextid and
                                // matchid1.
                                break;
                            }
                        }
                    }
                }
            }
            else if (couductordesignmap.ContainsKey(id))
            {
                // When did is a conductor, its MatchIds keys are tried directly as route keys, and
                // both nextid and matchid1 take the matched key.
                var schm = EntityGetFunction.GetSchmConn(id, "", designs[couductordesignmap[id]], ems);

                foreach (var match in schm.MatchIds)
                {
                    if (!_divergingpath.ContainsKey(match.Key))
                    {
                        if (fullpath.ContainsKey(match.Key))
                        {
                            nextid = match.Key;
                            matchid1 = match.Key;

                            if (fullpath.First().Key == nextid) //방향이 정방향이면..
                                isremove = false;
                            else
                            {
                                isremove = true; //방향이 역방향이면..
                            }
                            // Here the break ends the whole search, so the first matching key in
                            // MatchIds wins.
                            break;
                        }
                    }
                }
            }



            // Each pass splices the current route, then uses nextid as an id to look for the
            // following route, and repeats until no further route is found.
            do
            {
                if (fullpath.ContainsKey(nextid))
                {
                    // addstart stays false until matchid1 is reached, so cells before the joining
                    // point are left out of the chain.
                    bool addstart = false;
                    if (!isremove)
                    {
                        // Forward walk: the cells are taken in stored order from matchid1 to the
                        // end of the route.
                        foreach (var xroute in fullpath[nextid])
                        {
                            if (addstart)
                            {
                                if (!_divergingpath.ContainsKey(xroute.Key))
                                    _divergingpath.Add(xroute.Key, xroute.Value);
                            }

                            // The joining cell itself is added too, and any cell already in the
                            // chain keeps its first position.
                            if (xroute.Key == matchid1)
                            {
                                addstart = true;

                                if (!_divergingpath.ContainsKey(xroute.Key))
                                    _divergingpath.Add(xroute.Key, xroute.Value);
                            }
                        }
                    }
                    else
                    {
                        // Reversed walk: the same splice rule, applied from the route's end back
                        // toward its start.
                        foreach (var xroute in fullpath[nextid].Reverse())
                        {
                            if (addstart)
                            {
                                if (!_divergingpath.ContainsKey(xroute.Key))
                                    _divergingpath.Add(xroute.Key, xroute.Value);
                            }

                            if (xroute.Key == matchid1)
                            {
                                addstart = true;

                                if (!_divergingpath.ContainsKey(xroute.Key))
                                    _divergingpath.Add(xroute.Key, xroute.Value);
                            }
                        }
                    }
                }


                // The direction and join point are cleared so that a failed search below cannot
                // reuse the previous hop's values.
                isremove = false;
                matchid1 = "";
                

                bool findnext = false;
                // The next hop is found from the route key just spliced, tested first as a pin and
                // then as a conductor, with the same matching rules used before the loop.
                if (pindesignmap.ContainsKey(nextid))
                {
                    var schm = EntityGetFunction.GetSchmConn(nextid, "", designs[pindesignmap[nextid]], ems);
                    var sschm = EntityGetFunction.GetSchmConn(schm.ParentId, "", designs[pindesignmap[nextid]], ems);

                    List<string> matchpins = EntityGetFunction.GetMatchSchm(schm.Id, designs[pindesignmap[nextid]], ems);

                    foreach (var fpath in fullpath)
                    {
                        if (!_divergingpath.ContainsKey(fpath.Key))
                        {
                            foreach (var xxroute in fpath.Value)
                            {
                                if (matchpins.Contains(xxroute.Key))
                                {
                                    nextid = fpath.Key;
                                    matchid1 = xxroute.Key;

                                    if (fullpath.First().Key == nextid) //방향이 정방향이면..
                                        isremove = false;
                                    else
                                    {
                                        isremove = true; //방향이 역방향이면..
                                    }
                                    findnext = true;
                                    break;
                                }
                            }
                        }
                    }

                    // If the join point of the found route is already in the chain, the walk has
                    // come back to collected cells and stops here.
                    if (_divergingpath.ContainsKey(matchid1))
                        nextid = "";
                }
                else if (couductordesignmap.ContainsKey(nextid))
                {
                    var schm = EntityGetFunction.GetSchmConn(nextid, "", designs[couductordesignmap[nextid]], ems);

                    foreach (var match in schm.MatchIds)
                    {
                        if (!_divergingpath.ContainsKey(match.Key))
                        {
                            if (fullpath.ContainsKey(match.Key))
                            {
                                nextid = match.Key;
                                matchid1 = match.Key;

                                if (fullpath.First().Key == nextid) //방향이 정방향이면..
                                    isremove = false;
                                else
                                {
                                    isremove = true; //방향이 역방향이면..
                                }
                                findnext = true;
                                break;
                            }
                        }
                    }

                    // The same stop rule applies when the hop was found through a conductor's
                    // matches.
                    if (_divergingpath.ContainsKey(matchid1))
                        nextid = "";
                }


                // When neither branch finds a route, nextid is cleared, which ends the do-while.
                if (!findnext)
                    nextid = "";


            } while (nextid != "");

            return _divergingpath;
        }

        /// <summary>
        /// Lists conductor cells of a path that have a match id outside the path which the
        /// conductor's parent also matches, so the path branches off through that parent at this
        /// conductor.
        /// </summary>
        public static List<string> GetRemoveConductor(Dictionary<string, string> DivergingPath, Dictionary<string, string> couductordesignmap, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            List<string> _result = new List<string>();

            foreach (var spath in DivergingPath)
            {
                // Equality is used here, unlike the Contains test in AddResistance, so only cells
                // whose type string is exactly the conductor token are checked.
                if (spath.Value == RTObjectType.conductor)
                {
                    if (couductordesignmap.ContainsKey(spath.Key))
                    {
                        var schm = EntityGetFunction.GetSchmConn(spath.Key, "", designs[couductordesignmap[spath.Key]], ems);
                        var sschm = EntityGetFunction.GetSchmConn(schm.ParentId, "", designs[couductordesignmap[spath.Key]], ems);
                        // Each match of the conductor that is outside the path is tested against
                        // the parent's own MatchIds.
                        foreach (var match in schm.MatchIds)
                        {
                            if (!DivergingPath.ContainsKey(match.Key))
                            {
                                if (sschm.MatchIds.ContainsKey(match.Key))
                                {
                                    // The same conductor id is added once for every qualifying
                                    // match, so the list can hold duplicates.
                                    _result.Add(spath.Key);
                                }

                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Returns, for each path key, the ids of pins on that path whose parent device is a fuse;
        /// a path key reused under several routings gathers all their fuse pins into one list.
        /// </summary>
        public static Dictionary<string, List<string>> GetPathFuse(Dictionary<string, Dictionary<string, Dictionary<string, string>>> sroutings, Dictionary<string, string> pindesignmap, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            Dictionary<string, List<string>> _result = new Dictionary<string, List<string>>();

            foreach (var srouting in sroutings)
            {
                foreach (var path in srouting.Value)
                {
                    foreach (var scell in path.Value)
                    {
                        // The list is created only when a path has at least one cell, so an empty
                        // path gets no key, while a path without fuses gets an empty list.
                        if (!_result.ContainsKey(path.Key))
                        {
                            _result.Add(path.Key, new List<string>());
                        }

                        if (scell.Value == RTObjectType.pin)
                        {
                            // Pins missing from the pin map are skipped quietly.
                            if (pindesignmap.ContainsKey(scell.Key))
                            {
                                var schmpin = EntityGetFunction.GetSchmConn(scell.Key, "", designs[pindesignmap[scell.Key]], ems);
                                var schmd = EntityGetFunction.GetSchmConn(schmpin.ParentId, "", designs[pindesignmap[scell.Key]], ems);

                                // Only pins whose parent schematic connection is a Device are
                                // resolved further.
                                if (schmd.Type == RTObjectTypeInner.Device)
                                {
                                    // The device entity is reached through its entity connection,
                                    // not through the schematic id.
                                    var entityconn = EntityGetFunction.GetEntityConn(schmd.EntityConnId, "", designs[pindesignmap[scell.Key]], ems);
                                    var entity = EntityGetFunction.GetEntity("", entityconn.EntityId, project, designs[pindesignmap[scell.Key]], ems) as DeviceEntity;

                                    if (entity.SubType == (int)CircuitDesignPackage.EntityType.Fuse)
                                    {
                                        // Each fuse pin on the path is added, so a fuse crossed
                                        // through two pins appears twice.
                                        _result[path.Key].Add(schmpin.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Returns, for each path key, the first pin on the path whose parent device is a relay or
        /// a bulb; paths with neither get no entry.
        /// </summary>
        public static Dictionary<string, string> GetPathSwitch(Dictionary<string, Dictionary<string, Dictionary<string, string>>> sroutings, Dictionary<string, string> pindesignmap, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems)
        {
            Dictionary<string, string> _result = new Dictionary<string, string>();

            foreach (var srouting in sroutings)
            {
                foreach (var path in srouting.Value)
                {
                    foreach (var scell in path.Value)
                    {
                        if (scell.Value == RTObjectType.pin)
                        {
                            // A pin missing from the pin map is skipped, exactly as in
                            // GetPathFuse.
                            if (pindesignmap.ContainsKey(scell.Key))
                            {
                                var schmpin = EntityGetFunction.GetSchmConn(scell.Key, "", designs[pindesignmap[scell.Key]], ems);
                                var schmd = EntityGetFunction.GetSchmConn(schmpin.ParentId, "", designs[pindesignmap[scell.Key]], ems);

                                if (schmd.Type == RTObjectTypeInner.Device)
                                {
                                    var entityconn = EntityGetFunction.GetEntityConn(schmd.EntityConnId, "", designs[pindesignmap[scell.Key]], ems);
                                    var entity = EntityGetFunction.GetEntity("", entityconn.EntityId, project, designs[pindesignmap[scell.Key]], ems) as DeviceEntity;

                                    if (entity.SubType == (int)CircuitDesignPackage.EntityType.Relay)
                                    {
                                        // Dictionary.Add throws ArgumentException if the same path
                                        // key turns up under a second routing, so path keys must
                                        // be unique across all routings.
                                        _result.Add(path.Key, schmpin.Id);
                                        // The break stops scanning this path after its first relay
                                        // or bulb pin, and the next path starts.
                                        break;
                                    }
                                    else if (entity.SubType == (int)CircuitDesignPackage.EntityType.Bulb)
                                    {
                                        _result.Add(path.Key, schmpin.Id);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Totals resistance along the path found at _sroutings[powerid][startpin]. Pins and
        /// conductors go through AddResistance, and device contact resistances are collected once
        /// per entity. Returns 0 when either key is missing. When shortid is given, counting is
        /// limited by that pin's device, as described below.
        /// </summary>
        public static double GetSumResistance(Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, string> pindesignmap, Dictionary<string, string> couductordesignmap, Dictionary<string, LibInfo> libinfo, string powerid, string startpin, string shortid)
        {
            double _result = 0;
            Dictionary<string, double> resitances = new Dictionary<string, double>();
            Dictionary<string, double> resitanceother = new Dictionary<string, double>();

            List<string> tempMatchSchm = new List<string>();

            double csa = -1;
            List<string> scheentitys = new List<string>();
            bool allflag = false;
            // shortid must be a key in pindesignmap when it is not empty, otherwise the indexer
            // throws KeyNotFoundException.
            if (shortid != "")
            {
                var fuse = EntityGetFunction.GetSchmConn(shortid, "", designs[pindesignmap[shortid]], ems);
                var fd = EntityGetFunction.GetSchmConn(fuse.ParentId, "", designs[pindesignmap[shortid]], ems);

                // The child ids of shortid's parent device are collected so that those cells can
                // be left out of the sum.
                scheentitys.AddRange(fd.ChildIds.Keys.ToList());
            }

            // If that device has children, counting starts at once and only those children are
            // excluded; if it has none, counting starts only after the path reaches shortid.
            if (scheentitys.Count() != 0)
                allflag = true;

            if(_sroutings.ContainsKey(powerid))
            {
                if(_sroutings[powerid].ContainsKey(startpin))
                {
                    bool iscsa = false;
                    bool finded = false;
                    string beforepindeiceid = "";

                    foreach (var runningpath in _sroutings[powerid][startpin])
                    {
                        // With no shortid, every cell counts from the start of the path.
                        if (shortid == "")
                            allflag = true;

                        SchmConn schm = new SchmConn();
                        // Only pins are resolved here; a non-pin cell clears the previous device
                        // id, so the pin that follows it is counted even when it belongs to the
                        // same device.
                        if (pindesignmap.ContainsKey(runningpath.Key))
                        {
                            schm = EntityGetFunction.GetSchmConn(runningpath.Key, "", designs[pindesignmap[runningpath.Key]], ems);
                        }
                        else
                        {
                            beforepindeiceid = "";
                            
                            schm = null;
                        }

                        if(schm != null)
                        {
                            // A pin whose parent device equals the previous pin's parent is
                            // skipped, so a device passed in through one pin and out through the
                            // next adds its resistance once; a skipped pin is also never compared
                            // with shortid.
                            if (beforepindeiceid != "" && schm.ParentId == beforepindeiceid) continue;
                            else
                            {
                                if (schm != null)
                                    beforepindeiceid = schm.ParentId;
                                else
                                    beforepindeiceid = "";
                            }   
                        }

                        // While waiting for shortid, cells are only compared with it; the shortid
                        // cell itself only sets the flag and adds nothing.
                        if (!allflag && shortid != "")
                        {
                            if (runningpath.Key == shortid)
                            {
                                allflag = true;
                            }
                        }
                        else if (allflag)
                        {
                            //Pin Conductor 만 가능..
                            if (scheentitys.Count() != 0 && scheentitys.Contains(runningpath.Key)) continue;

                            if (pindesignmap.ContainsKey(runningpath.Key))
                            {
                                // The pin's device resistance is added first, keyed by the pin id.
                                AddResistance(runningpath.Value, runningpath.Key, project, designs[pindesignmap[runningpath.Key]], ems, libinfo, resitances);

                                var pincheck = EntityGetFunction.GetSchmConn(runningpath.Key, "", designs[pindesignmap[runningpath.Key]], ems);
                                var devicecheck = EntityGetFunction.GetSchmConn(pincheck.ParentId, "", designs[pindesignmap[runningpath.Key]], ems);
                                var entity = EntityGetFunction.GetEntity(pincheck.ParentId, "", project, designs[pindesignmap[runningpath.Key]], ems);

                                if (libinfo.ContainsKey(devicecheck.Id))
                                {
                                    // Contact resistance is considered only when the device's
                                    // library entry has a nonzero value.
                                    if (libinfo[devicecheck.Id].ContactResistance != 0)
                                    {
                                        foreach (var sdeviceglue in pincheck.GluePoints)
                                        {
                                            foreach (var gluiers in sdeviceglue.Glueiers)
                                            {
                                                // A glue point counts only when the segment glued to
                                                // this pin is itself a cell of the same path, so
                                                // contacts toward segments off the path are ignored.
                                                if (_sroutings[powerid][startpin].ContainsKey(gluiers.SchemSegmentId))
                                                {
                                                    var entityconn = EntityGetFunction.GetEntityConn(pincheck.EntityConnId, "", designs[pindesignmap[runningpath.Key]], ems);

                                                    if (entityconn != null)
                                                    {
                                                        // Contact resistance is keyed by the device entity
                                                        // id, so a device with several qualifying pins adds
                                                        // it once.
                                                        if (!resitanceother.ContainsKey(entityconn.EntityId))
                                                        {
                                                            resitanceother.Add(entityconn.EntityId, libinfo[devicecheck.Id].ContactResistance);
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            else if (couductordesignmap.ContainsKey(runningpath.Key))
                            {
                                if (finded && !iscsa)
                                {
                                    if (csa == -1)
                                    {
                                        if (libinfo.ContainsKey(runningpath.Key) && tempMatchSchm.Contains(runningpath.Key))
                                        {
                                            csa = libinfo[runningpath.Key].CrossSectionArea;
                                            iscsa = true;
                                        }
                                    }
                                    // Either way, the conductor's wire resistance goes through
                                    // AddResistance keyed by the wire entity id.
                                    AddResistance(runningpath.Value, runningpath.Key, project, designs[couductordesignmap[runningpath.Key]], ems, libinfo, resitances);
                                }
                                else
                                {
                                    AddResistance(runningpath.Value, runningpath.Key, project, designs[couductordesignmap[runningpath.Key]], ems, libinfo, resitances);
                                }

                            }
                        }
                    }
                }
            }


            // Contact resistances are merged in afterwards, and an entry already present in
            // resitances keeps its value.
            foreach (var sDeviceContactResistance in resitanceother)
            {
                if (!resitances.ContainsKey(sDeviceContactResistance.Key))
                {
                    resitances.Add(sDeviceContactResistance.Key, sDeviceContactResistance.Value);
                }
            }

            // The total is a plain sum; for example, a pin entry of 0.5, a wire entry of 0.12 and
            // a contact entry of 0.02 give 0.64.
            foreach (var sDeviceContactResistance in resitances.Values)
            {
                _result += sDeviceContactResistance;
            }



            return _result;
        }

        /// <summary>
        /// Follows the same walk as GetSumResistance but returns the individual entries keyed by
        /// pin, wire entity or device entity id instead of their total.
        /// </summary>
        public static Dictionary<string, double> GetSumResistanceList(Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, string> pindesignmap, Dictionary<string, string> couductordesignmap, Dictionary<string, LibInfo> libinfo, string powerid, string startpin, string shortid)
        {
            Dictionary<string, double> resitances = new Dictionary<string, double>();
            Dictionary<string, double> resitanceother = new Dictionary<string, double>();

            List<string> tempMatchSchm = new List<string>();

            double csa = -1;
            List<string> scheentitys = new List<string>();
            bool allflag = false;
            if (shortid != "")
            {
                var fuse = EntityGetFunction.GetSchmConn(shortid, "", designs[pindesignmap[shortid]], ems);
                var fd = EntityGetFunction.GetSchmConn(fuse.ParentId, "", designs[pindesignmap[shortid]], ems);

                scheentitys.AddRange(fd.ChildIds.Keys.ToList());
            }

            if (scheentitys.Count() != 0)
                allflag = true;

            if (_sroutings.ContainsKey(powerid))
            {
                if (_sroutings[powerid].ContainsKey(startpin))
                {
                    bool iscsa = false;
                    bool finded = false;
                    string beforepindeiceid = "";

                    foreach (var runningpath in _sroutings[powerid][startpin])
                    {
                        if (shortid == "")
                            allflag = true;
                        SchmConn schm = new SchmConn();
                        if (pindesignmap.ContainsKey(runningpath.Key))
                        {
                            schm = EntityGetFunction.GetSchmConn(runningpath.Key, "", designs[pindesignmap[runningpath.Key]], ems);
                        }
                        else
                        {
                            beforepindeiceid = "";
                            schm = null;
                        }

                        if (schm != null)
                        {
                            if (beforepindeiceid != "" && schm.ParentId == beforepindeiceid) continue;
                            else
                            {
                                if (schm != null)
                                    beforepindeiceid = schm.ParentId;
                                else
                                    beforepindeiceid = "";
                            }
                        }

                        if (!allflag && shortid != "")
                        {
                            if (runningpath.Key == shortid)
                            {
                                allflag = true;
                            }
                        }
                        else if (allflag)
                        {
                            if (scheentitys.Count() != 0 && scheentitys.Contains(runningpath.Key)) continue;

                            if (pindesignmap.ContainsKey(runningpath.Key))
                            {
                                AddResistance(runningpath.Value, runningpath.Key, project, designs[pindesignmap[runningpath.Key]], ems, libinfo, resitances);

                                var pincheck = EntityGetFunction.GetSchmConn(runningpath.Key, "", designs[pindesignmap[runningpath.Key]], ems);
                                var devicecheck = EntityGetFunction.GetSchmConn(pincheck.ParentId, "", designs[pindesignmap[runningpath.Key]], ems);
                                var entity = EntityGetFunction.GetEntity(pincheck.ParentId, "", project, designs[pindesignmap[runningpath.Key]], ems);

                                if (libinfo.ContainsKey(devicecheck.Id))
                                {
                                    // Unlike GetSumResistance, contact resistance is recorded here
                                    // even when it is zero, so zero-valued entity entries can
                                    // appear in the returned dictionary.
                                    double contactresistance = libinfo[devicecheck.Id].ContactResistance;
                                    foreach (var sdeviceglue in pincheck.GluePoints)
                                    {
                                        foreach (var gluiers in sdeviceglue.Glueiers)
                                        {
                                            if (_sroutings[powerid][startpin].ContainsKey(gluiers.SchemSegmentId))
                                            {
                                                var entityconn = EntityGetFunction.GetEntityConn(pincheck.EntityConnId, "", designs[pindesignmap[runningpath.Key]], ems);

                                                if (entityconn != null)
                                                {
                                                    if (!resitanceother.ContainsKey(entityconn.EntityId))
                                                    {
                                                        resitanceother.Add(entityconn.EntityId, contactresistance);
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }
                            }
                            else if (couductordesignmap.ContainsKey(runningpath.Key))
                            {
                                if (finded && !iscsa)
                                {
                                    if (csa == -1)
                                    {
                                        if (libinfo.ContainsKey(runningpath.Key) && tempMatchSchm.Contains(runningpath.Key))

                                        {
                                            csa = libinfo[runningpath.Key].CrossSectionArea;
                                            iscsa = true;
                                        }
                                    }
                                    AddResistance(runningpath.Value, runningpath.Key, project, designs[couductordesignmap[runningpath.Key]], ems, libinfo, resitances);
                                }
                                else
                                {
                                    AddResistance(runningpath.Value, runningpath.Key, project, designs[couductordesignmap[runningpath.Key]], ems, libinfo, resitances);
                                }

                            }
                        }
                    }
                }
            }


            foreach (var sDeviceContactResistance in resitanceother)
            {
                if (!resitances.ContainsKey(sDeviceContactResistance.Key))
                {
                    resitances.Add(sDeviceContactResistance.Key, sDeviceContactResistance.Value);
                }
            }

            // Callers get the merged per-id values and can sum or inspect them themselves.
            return resitances;
        }

        /// <summary>
        /// Removes routes from sroutings in place, judging each route only by the cells that no
        /// earlier route already claimed. Routes with fewer than two such cells are dropped. A
        /// remaining route stays only if a check below flags it, and unflagged routes are removed.
        /// </summary>
        public static void Removepath(Dictionary<string, Dictionary<string, string>> sroutings, ProjectDB project, Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, string> pindesignmap, Dictionary<string, string> conductordesignmap)
        {
            Dictionary<string, Dictionary<string, string>> removepaths = new Dictionary<string, Dictionary<string, string>>();

            // First pass: each cell id is assigned to the first route, in enumeration order, that
            // contains it.
            foreach (var cells in sroutings)
            {
                foreach (var cell in cells.Value)
                {
                    bool isadd = true;
                    if (!removepaths.ContainsKey(cells.Key))
                        removepaths.Add(cells.Key, new Dictionary<string, string>());

                    // Scanning every route built so far keeps a cell that an earlier route already
                    // holds out of the current route's set.
                    foreach (var srpath in removepaths)
                    {
                        if (srpath.Value.ContainsKey(cell.Key))
                        {
                            isadd = false;
                            break;
                        }

                    }

                    if (isadd)
                        removepaths[cells.Key].Add(cell.Key, cell.Value);
                }
            }

            foreach (var removepath in removepaths)
            {
                // Routes are grouped by the text before the first '@'; for example, "P1@A@B" gives
                // "P1".
                string removepathid = removepath.Key.Split('@').First();

                // A route left with zero or one claimed cells is dropped at once.
                if (removepath.Value.Count() < 2)
                {
                    sroutings.Remove(removepath.Key);
                }
                else
                {
                    // isremove set to true means the route is kept; it stays false when no check
                    // below finds a link.
                    bool isremove = false;
                    foreach (var cell in removepath.Value)
                    {
                        if (cell.Value.Contains(RTObjectType.pin))
                        {
                            foreach (var checksroutigs in removepaths)
                            {
                                if (checksroutigs.Key == removepath.Key) continue;
                                if (checksroutigs.Value.ContainsKey(cell.Key))
                                {
                                    isremove = true;
                                    break;
                                }
                            }
                        }

                        if (cell.Value.Contains(RTObjectType.conductor))
                        {
                            // A conductor cell must be a key in conductordesignmap, otherwise the
                            // indexer throws KeyNotFoundException.
                            var schmconductor = EntityGetFunction.GetSchmConn(cell.Key, "", designs[conductordesignmap[cell.Key]], ems);

                            foreach (var match in schmconductor.MatchIds)
                            {
                                foreach (var checksroutigs in removepaths)
                                {
                                    string checkid = checksroutigs.Key.Split('@').First();
                                    // For conductors, only routes in the same group, including the
                                    // route itself, are searched for one of the conductor's match
                                    // ids.
                                    if (removepathid == checkid)
                                    {
                                        if (checksroutigs.Value.ContainsKey(match.Key))
                                        {
                                            isremove = true;
                                            // The break ends only the scan over routes for this
                                            // match; the remaining matches are still checked.
                                            break;
                                        }
                                    }

                                }
                            }


                        }
                    }

                    // Removing from sroutings is allowed here because the loop runs over
                    // removepaths, a separate dictionary.
                    if (!isremove)
                    {
                        sroutings.Remove(removepath.Key);
                    }

                }
            }
        }

        /// <summary>
        /// Merges voltage-drop and short-current result rows that share a load pin id into one
        /// report row, then adds OK, NG or "Not Criteria" verdicts for voltage and current.
        /// </summary>
        public static DataTable GetVoltageShortReport(List<DataTable> dts)
        {
            DataTable _dtresult = new DataTable("VoltageShortReport");

            Dictionary<string, DataRow[]> datarows = new Dictionary<string, DataRow[]>();

            Dictionary<string, double> _resultcount = new Dictionary<string, double>();
            Dictionary<string, double> _resultfuse = new Dictionary<string, double>();

            VoltageShortSimCol.ColumnSetting(_dtresult);

            foreach (var sdt in dts)
            {
                // Tables without a load pin id column are skipped entirely.
                if (!sdt.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId)) continue;

                foreach (DataRow row in sdt.Rows)
                {
                    // Rows are grouped by load pin id; slot 0 takes the voltage-drop row and slot
                    // 1 takes the short-current row.
                    string key = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId].ToString();

                    if (!datarows.ContainsKey(key))
                        datarows.Add(key, new DataRow[2]);

                    // The voltage-drop column is tested first, so a table with both columns fills
                    // slot 0, and a later row with the same key and kind replaces the earlier one.
                    if (sdt.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop))
                        datarows[key][0] = row;
                    else if (sdt.Columns.Contains(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent))
                        datarows[key][1] = row;

                }
            }

            // Report rows follow the order in which each load pin id first appeared, and both
            // slots must be filled, because a missing row makes the indexing below throw
            // NullReferenceException.
            foreach (var sdatarow in datarows)
            {
                DataRow row1 = _dtresult.NewRow();

                row1[VoltageShortSimCol.Load] = sdatarow.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.LoadName];
                row1[VoltageShortSimCol.VoltageValue] = sdatarow.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop];
                row1[VoltageShortSimCol.VoltageCriteria] = sdatarow.Value[0][ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria];
                row1[VoltageShortSimCol.Fuse] = sdatarow.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName];
                row1[VoltageShortSimCol.CurrentValue] = sdatarow.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent];
                row1[VoltageShortSimCol.CurrentCriteria] = sdatarow.Value[1][ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria];

                double vc = Convert.ToDouble(row1[VoltageShortSimCol.VoltageCriteria].ToString());
                double vv = Convert.ToDouble(row1[VoltageShortSimCol.VoltageValue].ToString());
                double cc = Convert.ToDouble(row1[VoltageShortSimCol.CurrentCriteria].ToString());
                double cv = Convert.ToDouble(row1[VoltageShortSimCol.CurrentValue].ToString());

                // A criterion of zero means no limit is set; otherwise a value below the criterion
                // is NG, for example 10.5 against 11, and equal or higher is OK.
                if (vv < vc && vc != 0)
                    row1[VoltageShortSimCol.VoltageResult] = "NG";
                else if (vv >= vc && vc != 0)
                    row1[VoltageShortSimCol.VoltageResult] = "OK";
                else
                    row1[VoltageShortSimCol.VoltageResult] = "Not Criteria";

                // The current check uses the same rule, so a short-current percent below its
                // criterion is marked NG.
                if (cv < cc && cc != 0)
                    row1[VoltageShortSimCol.CurrentResult] = "NG";
                else if (cv >= cc && cc != 0)
                    row1[VoltageShortSimCol.CurrentResult] = "OK";
                else
                    row1[VoltageShortSimCol.CurrentResult] = "Not Criteria";

                _dtresult.Rows.Add(row1);

            }


            return _dtresult;
        }

        /// <summary>
        /// Copies limits from a two-column criteria table, with the name in column 0 and the value
        /// in column 1, into the criteria column of a voltage-drop or short-current result table.
        /// </summary>
        public static void GetVoltageShortCriteria(ref DataTable dt, DataTable Criteriadt)
        {
            Dictionary<string, double> criteria = new Dictionary<string, double>();

            foreach (DataRow row in Criteriadt.Rows)
            {
                // When a name appears twice, the first row's value is kept.
                if (!criteria.ContainsKey(row[0].ToString()))
                {
                    // Column 1 must convert to double; an empty cell throws rather than being
                    // skipped.
                    criteria.Add(row[0].ToString(), Convert.ToDouble(row[1]));
                }
            }

            // The table name decides which name column is matched: load names for voltage drop,
            // fuse names for short current; any other table is left as it is.
            if (dt.TableName == ConnectionAnaylsisCol.DTVoltageDropResult)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string key = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName].ToString();
                    // Rows whose name has no criterion keep whatever value they already had.
                    if (criteria.ContainsKey(key))
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = criteria[key];
                }
            }
            else if (dt.TableName == ConnectionAnaylsisCol.DTShortCurrentResult)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string key = row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName].ToString();
                    if (criteria.ContainsKey(key))
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria] = criteria[key];
                }
            }
        }
        /// <summary>
        /// Builds name-to-display-string properties for one schematic object and sets objname to
        /// its entity name. Current and voltage come from the path chosen by main._selectroutingid.
        /// Returns null when the object or its wire entity cannot be resolved, and an empty
        /// dictionary for types with no branch below.
        /// </summary>
        public static Dictionary<string, string> GetProperty(string id, string designid, FrmInfo main, ref string objname)
        {
            Dictionary<string, string> _result = new Dictionary<string, string>();

            var schm = EntityGetFunction.GetSchmConn(id, "", main._designs[designid], main._ems);

            // An id that does not resolve in the given design yields null before any routing data
            // is read.
            if (schm == null) return null;

            double rate = 0;
            double current = 0;

            // The selected routing id needs at least four '@' parts: for example "P1@R@2@F3" gives
            // start pin P1, routing key "R@2" and short id F3.
            string[] splitedid = main._selectroutingid.Split('@');
            string startpinid = splitedid[0];
            string executionsid = splitedid[1] + "@" + splitedid[2];
            string shortid = splitedid[3];

            if (main._pindesignmap.ContainsKey(startpinid))
            {
                var ssconn = EntityGetFunction.GetSchmConn(startpinid, "", main._designs[main._pindesignmap[startpinid]], main._ems);

                // The source voltage is the start pin's parent RatedVoltage, or 14.5 when that
                // parent has no library entry; it stays 0 when the start pin is not in the pin
                // map.
                if (main._libInfo.ContainsKey(ssconn.ParentId))
                    rate = main._libInfo[ssconn.ParentId].RatedVoltage;
                else
                    rate = 14.5;
            }

            // sumres is the whole-path resistance and sumres2 the resistance counted with the
            // short id; the start pin is the outer routing key and the execution id the inner one.
            double sumres = GetSumResistance(main._routings, main._project, main._designs, main._ems, main._pindesignmap, main._conductordesignmap, main._libInfo, startpinid, executionsid, "");
            double sumres2 = GetSumResistance(main._routings, main._project, main._designs, main._ems, main._pindesignmap, main._conductordesignmap, main._libInfo, startpinid, executionsid, shortid);


            // Current uses the short-case resistance when it is nonzero and falls back to the
            // whole path; the voltages below always use sumres.
            if (sumres2 == 0)
                current = ECalculation.GetCurrent(rate, sumres);
            else
                current = ECalculation.GetCurrent(rate, sumres2);

            if (schm.Type == RTObjectTypeInner.Wire || schm.Type == RTObjectTypeInner.Conductor)
            {
                double _CSA = 0;

                // For a conductor, the wire entity is reached through the conductor's parent and
                // that parent's entity connection.
                var _schm = EntityGetFunction.GetSchmConn(schm.ParentId, "", main._designs[designid], main._ems);

                var _ecschm = EntityGetFunction.GetEntityConn(_schm.EntityConnId, "", main._designs[designid], main._ems);
                var _ct = EntityGetFunction.GetEntity("", _ecschm.EntityId, main._project, main._designs[designid], main._ems) as WireEntity;

                if (_ct == null) return null;

                objname = _ct.Name;

                // Material and cross-section area come from the conductor's own library entry,
                // while the resistance values come from its parent's entry.
                if (main._libInfo.ContainsKey(schm.Id))
                {
                    LibInfo _linfo = main._libInfo[schm.Id];
                    _result.Add(CommonCol.Material, _linfo.Material);
                }
                else
                    _result.Add(CommonCol.Material, "");

                if (main._libInfo.ContainsKey(schm.Id))
                {
                    LibInfo _linfo = main._libInfo[schm.Id];

                    _result.Add(CommonCol.CSA, SetStringTransfer(_linfo.CrossSectionArea));
                    _CSA = _linfo.CrossSectionArea;
                }
                else
                {
                    _result.Add(CommonCol.CSA, "0");
                }

                // If the parent entry exists but both unit resistance and cross-section area are
                // zero, neither branch runs and no resistance, current or voltage keys are added.
                if (main._libInfo.ContainsKey(_schm.Id))
                {
                    LibInfo _linfo = main._libInfo[_schm.Id];
                    double _unitresis = _linfo.UnitResistance;
                    double _contactresis = _linfo.ContactResistance;
                    if (_unitresis != 0)
                    {
                        // For example, a unit resistance of 0.02 and a length of 1.5 give 0.03 for
                        // this conductor.
                        double _resis = _unitresis * _ct.Length;

                        double _voltage = ECalculation.GetVoltage(sumres, rate, _resis);
                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(_unitresis) + Unit.Resistance + "/" + Unit.Length);
                        _result.Add(CommonCol.ContactResisTance, SetStringTransfer(_contactresis) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationResistance, SetStringTransfer(_resis) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);

                    }
                    else if (_CSA != 0)
                    {
                        // Without a per-length value, resistance is computed from the
                        // cross-section area and the length, the same way AddResistance does it.
                        double _resis = ECalculation.GetDCResistance(_CSA, _ct.Length);
                        double _voltage = ECalculation.GetVoltage(sumres, rate, _resis);

                        // Adding 0 to a string yields the text "0" followed by the unit, which is
                        // how missing values are shown throughout.
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance + "/" + Unit.Length);
                        _result.Add(CommonCol.ContactResisTance, SetStringTransfer(_contactresis) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationResistance, SetStringTransfer(_resis) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                    }
                }
                else
                {
                    _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance + "/" + Unit.Length);
                    _result.Add(CommonCol.ContactResisTance, 0 + Unit.Resistance);
                    _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    _result.Add(SimulationCol.SimulationResistance, 0 + Unit.Resistance);
                    _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                }

                // Length is shown in every conductor case, including the ones that add no
                // resistance keys.
                _result.Add(CommonCol.StandardLength, SetStringTransfer(_ct.Length) + Unit.Length);

                // A temperature of zero is taken as unset and displayed as 23.
                if (_ct.Temperature == 0)
                    _result.Add(SimulationCol.SimulationTemperature, 23 + Unit.Temp);
                else
                    _result.Add(SimulationCol.SimulationTemperature, SetStringTransfer(_ct.Temperature) + Unit.Temp);
            }
            else if (schm.Type == RTObjectTypeInner.Device)
            {
                // A device is resolved through its own entity connection, and its subtype selects
                // which keys are shown.
                var _ecschm = EntityGetFunction.GetEntityConn(schm.EntityConnId, "", main._designs[designid], main._ems);
                var _dvi = EntityGetFunction.GetEntity("", _ecschm.EntityId, main._project, main._designs[designid], main._ems) as DeviceEntity;

                objname = _dvi.Name;

                if (_dvi.SubType == (int)CircuitDesignPackage.EntityType.Fuse)
                {
                    if (main._libInfo.ContainsKey(schm.Id))
                    {
                        // For a fuse, the voltage is computed from the path resistance, the source
                        // voltage and the fuse's unit resistance, and it is stored under the
                        // rated-voltage key.
                        double _voltage = ECalculation.GetVoltage(sumres, rate, main._libInfo[schm.Id].UnitResistance);

                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(CommonCol.AllowableCurrent, SetStringTransfer(main._libInfo[schm.Id].AllowableCurrent) + Unit.Current);
                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(main._libInfo[schm.Id].UnitResistance) + Unit.Resistance);
                        _result.Add(CommonCol.RatedVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                    }
                    else
                    {
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        // Without library data a fuse shows a CurrentRating key, while with data
                        // it shows AllowableCurrent, so consumers must handle both names.
                        _result.Add(CommonCol.CurrentRating, 0 + Unit.Current);
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        _result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                    }
                }
                else if (_dvi.SubType == (int)CircuitDesignPackage.EntityType.Switch)
                {
                    if (main._libInfo.ContainsKey(schm.Id))
                    {
                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(main._libInfo[schm.Id].UnitResistance) + Unit.Resistance);
                        // A switch shows its library rated voltage as the simulated voltage rather
                        // than computing one.
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(main._libInfo[schm.Id].RatedVoltage) + Unit.Voltage);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    }
                    else
                    {
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        _result.Add(CommonCol.ContactResisTance, 0 + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);

                    }
                }
                else if (_dvi.SubType == (int)CircuitDesignPackage.EntityType.Bulb)
                {
                    if (main._libInfo.ContainsKey(schm.Id))
                    {
                        double rates = 0;
                        double resis = 0;

                        // Bulb resistance follows the same rule as AddResistance, with a rated
                        // voltage of 0 replaced by 12.
                        if (main._libInfo[schm.Id].RatedVoltage != 0)
                        {
                            rates = ECalculation.GetCurrent_WV(main._libInfo[schm.Id].Watt, main._libInfo[schm.Id].RatedVoltage);
                            resis = ECalculation.GetResistance_CV(rates, main._libInfo[schm.Id].RatedVoltage);
                        }
                        else
                        {
                            rates = ECalculation.GetCurrent_WV(main._libInfo[schm.Id].Watt, 12);
                            resis = ECalculation.GetResistance_CV(rates, 12);
                        }

                        // The simulated voltage uses the whole-path resistance and the bulb's
                        // derived resistance.
                        double _voltage = ECalculation.GetVoltage(sumres, rate, resis);

                        _result.Add(SimulationCol.SimulationWatt, main._libInfo[schm.Id].Watt + Unit.Watt);

                        if (main._libInfo[schm.Id].RatedVoltage != 0)
                            _result.Add(CommonCol.RatedVoltage, SetStringTransfer(main._libInfo[schm.Id].RatedVoltage) + Unit.Voltage);
                        else
                            _result.Add(CommonCol.RatedVoltage, SetStringTransfer(12) + Unit.Voltage);


                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(resis) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                    }
                    else
                    {
                        _result.Add(SimulationCol.SimulationWatt, 0 + Unit.Watt);
                        _result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }

                }
                else if (_dvi.SubType == (int)CircuitDesignPackage.EntityType.Relay)
                {
                    if (main._libInfo.ContainsKey(schm.Id))
                    {
                        // A relay's voltage uses its library unit resistance, just as a fuse's
                        // does.
                        double _voltage = ECalculation.GetVoltage(sumres, rate, main._libInfo[schm.Id].UnitResistance);

                        _result.Add(SimulationCol.SimulationWatt, main._libInfo[schm.Id].Watt + Unit.Watt);
                        _result.Add(CommonCol.RatedVoltage, SetStringTransfer(main._libInfo[schm.Id].RatedVoltage) + Unit.Voltage);
                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(main._libInfo[schm.Id].UnitResistance) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                    }
                    else
                    {
                        _result.Add(SimulationCol.SimulationWatt, 0 + Unit.Watt);
                        _result.Add(CommonCol.RatedVoltage, 0 + Unit.Voltage);
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }
                }
                else
                {
                    //Switch
                    if (main._libInfo.ContainsKey(schm.Id))
                    {
                        // Any other device subtype gets the generic resistance, current and
                        // voltage keys.
                        double _voltage = ECalculation.GetVoltage(sumres, rate, main._libInfo[schm.Id].UnitResistance);

                        _result.Add(CommonCol.ConductorResistance, SetStringTransfer(main._libInfo[schm.Id].UnitResistance) + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                    }
                    else
                    {
                        _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                        _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                        _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                    }
                }

            }
            else if (schm.Type == RTObjectTypeInner.OuterPort || schm.Type == RTObjectTypeInner.Power || schm.Type == RTObjectTypeInner.In)
            {
                // Ports, power sources and inputs use their own library unit resistance for the
                // voltage figure.
                if (main._libInfo.ContainsKey(schm.Id))
                {
                    double _voltage = ECalculation.GetVoltage(sumres, rate, main._libInfo[schm.Id].UnitResistance);

                    _result.Add(CommonCol.ConductorResistance, SetStringTransfer(main._libInfo[schm.Id].UnitResistance) + Unit.Resistance);
                    _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    _result.Add(SimulationCol.SimulationVoltage, SetStringTransfer(_voltage) + Unit.Voltage);
                }
                else
                {
                    _result.Add(CommonCol.ConductorResistance, 0 + Unit.Resistance);
                    _result.Add(SimulationCol.SimulationCurrnet, SetStringTransfer(current) + Unit.Current);
                    _result.Add(SimulationCol.SimulationVoltage, 0 + Unit.Voltage);
                }


            }

            // A schematic type that matches no branch returns an empty dictionary, and objname
            // keeps its incoming value.
            return _result;
        }

        /// <summary>
        /// Formats a double for display, limiting long fractions to nine decimal places.
        /// </summary>
        public static string SetStringTransfer(double value)
        {
            // The split uses '.', so in cultures whose ToString writes a comma, and for exponent
            // forms such as "1E-05", the plain string is returned.
            var v = value.ToString().Split('.');

            if (v.Count() > 1)
            {
                // Fractions of ten digits or fewer are left untouched.
                if (v.Last().Length > 10)
                {
                    // The trailing 0 placeholder forces exactly nine decimals; for example,
                    // 0.1234567890123 becomes "0.123456789".
                    return value.ToString("0.#######0");
                }
                else
                {
                    return value.ToString();
                }
            }
            else
                return value.ToString();
        }
        /// <summary>
        /// Parses with the current culture and returns 0 on failure, so "abc" and "0" give the same
        /// result.
        /// </summary>
        public static double TransferDouble(string value)
        {
            double _result = 0;
            bool flag = double.TryParse(value, out _result);

            if (flag)
                return _result;
            else
                return 0;
        }



    }


}
