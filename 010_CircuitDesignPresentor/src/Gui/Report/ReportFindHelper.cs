/*
 * Assembles report documents for a project by loading the project record, the chosen design
 * records and their entity managers from the server. Both public methods follow the same path.
 * They send one message for the four project-level managers, then call GetIds in a loop to request
 * design-level managers in batches, and unpack every returned large doc into an EntityManager
 * keyed by its id. GetDrcDocument then turns each design's schematic entities into ObjectInfo
 * lists through GetObjects and the GetWires, GetPlugs and GetOthers helpers, which also collect
 * library ids for a final library fetch. GetReportDocument instead fills harness-code and color
 * maps, loads wire, tube and tape data in the REW module, and calls rDoc.Do before it fetches
 * libraries for the requested report types. Each document's MemoryMgrIds dictionary is the shared
 * state that lets the batch loop end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NetDataPkg;
using NetDataAccess;

using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;

using Lemonade;

using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Clipboard.Working; (no file declares this namespace)
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Helper.Library;

using CommPackage;
using LocalizationPackage;

using Localization;


using AccessConfigService;
using CircuitDesignPackage;
namespace CircuitDesignPresentor.Gui.Report
{
    public static class ReportFindHelper
    {
        /// <summary>
        /// Returns null if projectId is empty, designIds is null or empty, the project or designs
        /// are not found, or any server reply is null. Otherwise it returns a DrcDocument with
        /// managers, designs, per-design objects and plug and wire libraries filled in.
        /// </summary>
        public static DrcDocument GetDrcDocument(IApp app, string projectId, List<string> designIds)
        {

            if (string.IsNullOrEmpty(projectId)) return null;
            if (designIds == null || designIds.Count == 0) return null;



            ProjectDB proj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, projectId, Apps.ClientCAD.ToString());

            if (proj == null) return null;

            Dictionary<string, DesignDB> des = NetObjGetter.FindDocuments<DesignDB>(Tables.Project, designIds, Apps.ClientCAD.ToString());

            if (des == null) return null;

            // The four project manager ids are seeded with null so that only replies carrying one
            // of these ids are kept. Dictionary.Add needs the four ids to be distinct and
            // non-null, otherwise it throws.
            Dictionary<string, EntityManager> mgrs = new Dictionary<string, EntityManager>();

            mgrs.Add(proj.EntityMgrId, null);
            mgrs.Add(proj.ShareConnMgrId, null);
            mgrs.Add(proj.HarnessCodeMgrId, null);
            mgrs.Add(proj.OptionMgrId, null);


            DrcDocument rd = new DrcDocument(app, proj.Name);

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.ClientCAD.ToString());
            NetMsgSetter.SetNetMsgForProjectMgrEntities(proj, msg);


            MessageSender sender = new MessageSender(msg);
            NetMessage recmsg = sender.Send(true);

            if (recmsg == null) return null;




            foreach (NetQuery nq in recmsg.Queries)
            {
                if (nq == null) continue;


                foreach (SzLargeDoc sld in nq.LargeDocs)
                {
                    // Every returned doc is unpacked, even one whose id is not among the seeded
                    // keys and is then discarded.
                    EntityManager dtem = MsgPackSzrUtil.Unpack<EntityManager>(sld.Content);

                    if (mgrs.ContainsKey(sld.Id))
                        mgrs[sld.Id] = dtem;


                }

            }


            List<string> ids = new List<string>();




            // Fetches design managers in batches until GetIds has nothing left to request. Each
            // pass marks its ids in MemoryMgrIds, so a later pass skips every design whose ids are
            // all known and the loop ends.
            do
            {
                // Each pass asks for at most 20 ids, which is five designs of four ids each. With
                // 12 designs the passes send 20, 20, 8 and then 0 ids. The last request is still
                // sent with an empty list before the loop condition ends the loop.
                ids = GetIds(rd.MemoryMgrIds, des);

                msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.ClientCAD.ToString());

                NetMsgSetter.SetNetMsgForMgrIds(ids, msg);

                sender = new MessageSender(msg);
                recmsg = sender.Send(true);

                if (recmsg == null) return null;



                foreach (NetQuery nq in recmsg.Queries)
                {
                    if (nq == null) continue;


                    foreach (SzLargeDoc sld in nq.LargeDocs)
                    {
                        EntityManager dtem = MsgPackSzrUtil.Unpack<EntityManager>(sld.Content);

                        // If an id comes back more than once, the first unpacked manager is kept
                        // and later copies are ignored.
                        if (!rd.ModelMgr.ContainsKey(sld.Id))
                            rd.ModelMgr.Add(sld.Id, dtem);
                    }

                }

            } while (ids.Count != 0);


            // Every key was seeded above, so ContainsKey is true here. Each value stays null when
            // the reply did not carry that manager.
            rd.SharedEntyMgr = mgrs.ContainsKey(proj.EntityMgrId) ? mgrs[proj.EntityMgrId] : null;
            rd.SharedConnMgr = mgrs.ContainsKey(proj.ShareConnMgrId) ? mgrs[proj.ShareConnMgrId] : null;
            rd.HarnessMgr = mgrs.ContainsKey(proj.HarnessCodeMgrId) ? mgrs[proj.HarnessCodeMgrId] : null;
            rd.OptionMgr = mgrs.ContainsKey(proj.OptionMgrId) ? mgrs[proj.OptionMgrId] : null;



            // GetObjects looks designs up in rd.DesignMap, so the designs must be copied in before
            // the loop below runs.
            DictionaryUtil.Copy<string, DesignDB>(des, rd.DesignMap);


            app.AppendOutputTxt(MenuStrings.DRC_Producing);

            rd.Colors = DBCommand.GetColors();
      

            foreach (string dgnId in des.Keys)
            {
                // An empty list is stored first, so a design whose managers are missing, where
                // GetObjects returns null, still has an entry in ObjectMap.
                rd.ObjectMap.Add(dgnId, new List<ObjectInfo>());

                List<ObjectInfo> ois = GetObjects(dgnId, rd);

                if (ois == null) continue;

                rd.ObjectMap[dgnId] = ois;

            }

            // GetObjects fills PlugIds and WireIds as a side effect, so these fetches must follow
            // the loop. A library request is made only when at least one id was collected.
            if(rd.PlugIds.Count !=0)
                rd.PlugLibs = DBCommand.GetLibraryInfosThatWantToBringByIds(rd.PlugIds.Keys, Apps.MasterEditor,true, false, false,true, false);
            if (rd.WireIds.Count != 0)
                rd.WireLibs = DBCommand.GetLibraryInfosThatWantToBringByIds(rd.WireIds.Keys, Apps.MasterEditor, true, false, false,true, false);

            return rd;
        }

        /// <summary>
        /// Picks the next batch of manager ids, four per design, and records them in memoryMgrIds
        /// as it goes. A design is skipped only when all four of its ids are already recorded.
        /// </summary>
        static List<string> GetIds(Dictionary<string, string> memoryMgrIds, Dictionary<string, DesignDB> designs)
        {
            List<string> r = new List<string>();

            foreach (DesignDB d in designs.Values)
            {
                if (memoryMgrIds.ContainsKey(d.DesignUsageMgrId) && memoryMgrIds.ContainsKey(d.EntityConnMgrId) &&
                    memoryMgrIds.ContainsKey(d.SchematicConnMgrId) && memoryMgrIds.ContainsKey(d.EntityMgrId)) continue;

                memoryMgrIds[d.DesignUsageMgrId] = d.DesignUsageMgrId;
                memoryMgrIds[d.EntityConnMgrId] = d.EntityConnMgrId;
                memoryMgrIds[d.SchematicConnMgrId] = d.SchematicConnMgrId;
                memoryMgrIds[d.EntityMgrId] = d.EntityMgrId;

                r.Add(d.DesignUsageMgrId);
                r.Add(d.EntityConnMgrId);
                r.Add(d.SchematicConnMgrId);
                r.Add(d.EntityMgrId);


                // The cap is checked only after a design's four ids are both recorded and added,
                // so a batch never splits a design. Designs after the break stay unrecorded and
                // are picked up on the next pass, which starts again from the first design.
                if (r.Count >= 20) break;
            }

            return r;
        }


       /// <summary>
       /// Returns null when the design is missing from DesignMap or when its schematic-connection,
       /// entity-connection or entity manager is missing from ModelMgr. Otherwise it walks every
       /// schematic entity, skips text, and sends wires, plugs and splices, and all other types to
       /// their own helper. Entities a helper cannot resolve are left out.
       /// </summary>
       static List<ObjectInfo> GetObjects(string dgnId, DrcDocument dd)
        {
            List<ObjectInfo> r = new List<ObjectInfo>();

            if (!dd.DesignMap.ContainsKey(dgnId)) return null;

            DesignDB db = dd.DesignMap[dgnId];

            if (!dd.ModelMgr.ContainsKey(db.SchematicConnMgrId)) return null;
            if (!dd.ModelMgr.ContainsKey(db.EntityConnMgrId)) return null;
            if (!dd.ModelMgr.ContainsKey(db.EntityMgrId)) return null;


            EntityManager sm = dd.ModelMgr[db.SchematicConnMgrId];
            EntityManager cm = dd.ModelMgr[db.EntityConnMgrId];
            EntityManager em = dd.ModelMgr[db.EntityMgrId];

            foreach (ICircuitEntity entity in sm.Entities.Values)
            {
                CircuitDesignPackage.Connectivity.SchmConn schm = entity as CircuitDesignPackage.Connectivity.SchmConn;


                if (schm.Type == (int)EntityType.Text) continue;

                if (schm.Type == (int)EntityType.Wire)
                {
                    ObjectInfo os = GetWires(dgnId, sm, cm, em, dd.SharedEntyMgr, schm);
                    if (os == null) continue;
                    r.Add(os);

                    // WireIds acts as a set of library ids, with each id stored as both key and
                    // value, and only its keys are used for the library fetch.
                    if (!string.IsNullOrEmpty(os.Enty.LibraryId))
                    {
                        if (!dd.WireIds.ContainsKey(os.Enty.LibraryId))
                            dd.WireIds.Add(os.Enty.LibraryId, os.Enty.LibraryId);

         
                    }
               

                }
                else if (schm.Type == (int)EntityType.Plug || schm.Type == (int)EntityType.Splice)
                {
                    ObjectInfo os = GetPlugs(dgnId, sm, cm, em, dd.SharedEntyMgr, schm);
                    if (os == null) continue;
                    r.Add(os);

                    if (!string.IsNullOrEmpty(os.Enty.LibraryId))
                    {
                        // Each plug or splice library id is recorded once, in the same way as
                        // WireIds.
                        if(!dd.PlugIds.ContainsKey(os.Enty.LibraryId))
                           dd.PlugIds.Add(os.Enty.LibraryId, os.Enty.LibraryId);
                    }
                }
                else
                {
                    ObjectInfo os = GetOthers(dgnId, sm, cm, em, dd.SharedEntyMgr, schm);
                    if (os == null) continue;
                    r.Add(os);

                }
            }


            return r;

        }


        /// <summary>
        /// Follows the schematic connection to its entity connection in cm. It then takes the
        /// entity from the shared manager sem when the connection is Standard, or from the design's
        /// own manager em otherwise. Returns null when the connection id is empty or unknown, when
        /// a Standard entity has no shared manager, or when the entity is not found.
        /// </summary>
        static ObjectInfo GetWires(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, CircuitDesignPackage.Connectivity.SchmConn schm)
        {

            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;


            CircuitDesignPackage.Connectivity.EntityConn ec = cm.Find<CircuitDesignPackage.Connectivity.EntityConn>(schm.EntityConnId);

            CircuitDesignPackage.Entity.EntityPack enty = null;

            if (ec.EntityChar == EntityCharacter.Standard)
            {
                if(sem == null)return null;
                   enty = sem.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);
            }
            else
                 enty = em.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);


            if (enty == null) return null;

            // For wires the report type comes straight from the entity's Type.
            EntityType ent = (EntityType)enty.Type;


            ObjectInfo oi = new ObjectInfo(dgnId, enty, ec, schm, ent);

            return oi;

        }
        /// <summary>
        /// Resolves the entity the same way as GetWires and returns null in the same cases. Only
        /// the way the report type is chosen differs.
        /// </summary>
        static ObjectInfo GetPlugs(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, CircuitDesignPackage.Connectivity.SchmConn schm)
        {

            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;

            CircuitDesignPackage.Connectivity.EntityConn ec = cm.Find<CircuitDesignPackage.Connectivity.EntityConn>(schm.EntityConnId);
            CircuitDesignPackage.Entity.EntityPack enty = null;

            if (ec.EntityChar == EntityCharacter.Standard)
            {
                if (sem == null) return null;
                enty = sem.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);
            }
            else
                enty = em.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);

            if (enty == null) return null;



            // Plugs and splices take their EntityType from the connector's SubType rather than its
            // Type. This expects the resolved entity to be a ConnectorEntity.
            int type = (enty as CircuitDesignPackage.Entity.ConnectorEntity).SubType;
            EntityType ent = (EntityType)type;

            ObjectInfo oi = new ObjectInfo(dgnId, enty, ec, schm, ent);

            return oi;

        }
        /// <summary>
        /// Resolves the entity and returns null in the same cases as GetWires, and takes the report
        /// type from the entity's Type.
        /// </summary>
        static ObjectInfo GetOthers(string dgnId, EntityManager sm, EntityManager cm, EntityManager em, EntityManager sem, CircuitDesignPackage.Connectivity.SchmConn schm)
        {
            if (string.IsNullOrEmpty(schm.EntityConnId)) return null;
            if (!cm.Entities.ContainsKey(schm.EntityConnId)) return null;

            CircuitDesignPackage.Connectivity.EntityConn ec = cm.Find<CircuitDesignPackage.Connectivity.EntityConn>(schm.EntityConnId);
            CircuitDesignPackage.Entity.EntityPack enty = null;

            if (ec.EntityChar == EntityCharacter.Standard)
            {
                if (sem == null) return null;
                enty = sem.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);
            }
            else
                enty = em.Find<CircuitDesignPackage.Entity.EntityPack>(ec.EntityId);

            if (enty == null) return null;


            EntityType ent = (EntityType)enty.Type;

            ObjectInfo oi = new ObjectInfo(dgnId, enty, ec, schm, ent);

            return oi;
        }

        /// <summary>
        /// Fills rDoc in place and returns it, or returns null in the same early cases as
        /// GetDrcDocument. Requests go out under the active module rather than the client app. A
        /// null return after Project and DesignMap are set still leaves those two values on rDoc.
        /// </summary>
        public static ReportDocument GetReportDocument(ReportDocument rDoc)
        {
            if (string.IsNullOrEmpty(rDoc.ProjectId)) return null;
            if (rDoc.DesignIds == null) return null;
            if (rDoc.DesignIds.Count == 0) return null;

            ProjectDB proj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, rDoc.ProjectId, AccessConfigService.AccessConfiguration.ActiveModule);

            if (proj == null) return null;

            Dictionary<string, DesignDB> des = NetObjGetter.FindDocuments<DesignDB>(Tables.Project, rDoc.DesignIds, AccessConfigService.AccessConfiguration.ActiveModule);

            if (des == null) return null;

          

            rDoc.Project = proj;
            rDoc.DesignMap = des;


            Dictionary<string, EntityManager> mgrs = new Dictionary<string, EntityManager>();

            mgrs.Add(proj.EntityMgrId, null);
            mgrs.Add(proj.ShareConnMgrId, null);
            mgrs.Add(proj.HarnessCodeMgrId, null);
            mgrs.Add(proj.OptionMgrId, null);

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
            NetMsgSetter.SetNetMsgForProjectMgrEntities(proj, msg);


  

            MessageSender sender = new MessageSender(msg);
            NetMessage recmsg = sender.Send(true);

            if (recmsg == null) return null;




            foreach (NetQuery nq in recmsg.Queries)
            {
                if (nq == null) continue;


                foreach (SzLargeDoc sld in nq.LargeDocs)
                {
                    EntityManager dtem = MsgPackSzrUtil.Unpack<EntityManager>(sld.Content);

                    if (mgrs.ContainsKey(sld.Id))
                        mgrs[sld.Id] = dtem;


                }

            }


            List<string> ids = new List<string>();




            do
            {
                ids = GetIds(rDoc.MemoryMgrIds, des);

                msg = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
                NetMsgSetter.SetNetMsgForMgrIds(ids, msg);


               sender = new MessageSender(msg);
               recmsg = sender.Send(true);

               if (recmsg == null) return null;



                foreach (NetQuery nq in recmsg.Queries)
                {
                    if (nq == null) continue;


                    foreach (SzLargeDoc sld in nq.LargeDocs)
                    {
                        EntityManager dtem = MsgPackSzrUtil.Unpack<EntityManager>(sld.Content);

                        if (!rDoc.ModelMap.ContainsKey(sld.Id))
                            rDoc.ModelMap.Add(sld.Id, dtem);
                    }

                }

            } while (ids.Count != 0);

            // These keys were seeded, so the indexer cannot miss. The value is null when the reply
            // did not carry that manager.
            rDoc.SharedEntyMgr = mgrs[proj.EntityMgrId];
            rDoc.SharedConnMgr = mgrs[proj.ShareConnMgrId];

            EntityManager hm = mgrs[proj.HarnessCodeMgrId];

            if (hm != null)
            {
                // Harness codes are keyed by name. A repeated name overwrites the earlier
                // description.
                foreach (KeyValuePair<string, ICircuitEntity> kvp in hm.Entities)
                {
                    CircuitDesignPackage.Foundation.HarnessCode hc = kvp.Value as CircuitDesignPackage.Foundation.HarnessCode;

                    if (rDoc.HncMap.ContainsKey(hc.Name))
                        rDoc.HncMap[hc.Name] = hc.Description;
                    else
                        rDoc.HncMap.Add(hc.Name, hc.Description);




                    // A second entry is stored under the name doubled, with " AIR BAG" added to
                    // the description. A later entry under the same doubled key overwrites the
                    // earlier one, for example after a repeated name.
                    if(!string.IsNullOrEmpty(hc.Description))
                       rDoc.HncMap[hc.Name + hc.Name] = hc.Description + " AIR BAG";

                }
            }



            rDoc.App.AppendOutputTxt(MenuStrings.DRC_Producing);
            // Wire data and the tube and tape libraries are loaded only when the active module is
            // REW.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.REW.ToString())
                SetLibrary(proj, rDoc);

            // WireLibraryIds and PlugLibraryIds are read only after Do returns.
            rDoc.Do();



            List<string> pids = new List<string>();
            List<string> eids = new List<string>();
            List<string> oids = new List<string>();



            // Wire library ids are requested only for BOM or MultiflexerBOM reports, and plug ids
            // only for PlugGauge or PlugLength reports.
            if (rDoc.ExecuteReports.Contains(ReportType.BOM) || rDoc.ExecuteReports.Contains(ReportType.MultiflexerBOM))
            {
                if (rDoc.WireLibraryIds != null)
                    eids.AddRange(rDoc.WireLibraryIds.Keys);

            }


            if (rDoc.ExecuteReports.Contains(ReportType.PlugGauge) || rDoc.ExecuteReports.Contains(ReportType.PlugLength))
            {

                if (rDoc.PlugLibraryIds != null)
                    pids.AddRange(rDoc.PlugLibraryIds.Keys);

            }

            if (pids.Count != 0)
            {
                        rDoc.PlugLibs = DBCommand.GetLibraryInfosThatWantToBringByIds(pids, Apps.MasterEditor, true, false, false, true, false);

            }

            if (eids.Count != 0)
            {
                        // The wire fetch passes true as the fourth argument where the plug fetch
                        // passes false.
                        rDoc.WireLibs = DBCommand.GetLibraryInfosThatWantToBringByIds(eids, Apps.MasterEditor, true, true, false, true, false);


            }


            if (oids.Count != 0)
            {
                        rDoc.ObjLibs = DBCommand.GetLibraryInfosThatWantToBringByIds(oids, Apps.MasterEditor, true, true, true, true, false);

            }




            // Colors are re-keyed by their Abbreviation, and the first element seen for each
            // abbreviation is kept.
            Dictionary<string, ColorCodeElement> cces = DBCommand.GetColorMap("Abbreviation");
           

            if (cces != null)
            {
                foreach (string k in cces.Keys)
                {
                    if (!cces.ContainsKey(k)) continue;



                    ColorCodeElement cc = cces[k];

                    if (rDoc.ColorMap.ContainsKey(cc.Abbreviation)) continue;

                    rDoc.ColorMap.Add(cc.Abbreviation, cc);
                }
            }


            return rDoc;



        }

        /// <summary>
        /// Fills WireData from the project's wire-list manager and loads the tube and tape
        /// libraries. It is called only for the REW module.
        /// </summary>
        static void SetLibrary(CircuitDesignPackage.Document.ProjectDB project, ReportDocument rd)
        {
            rd.WireData = GetWireData(project.WireListMgrId);

            rd.TubeLib = GetTubeLibrary();
            rd.TapeLib = GetTapeLib();
        }
        /// <summary>
        /// Returns null when the manager is not found or has no entities. Entities that are not
        /// WireData are skipped, and the first wire for each WIRE value wins.
        /// </summary>
        static Dictionary<string, WireData> GetWireData(string mgrId)
        {
            EntityManager em = NetObjGetter.FindOneDocument<EntityManager>(Tables.Management, mgrId, AccessConfigService.AccessConfiguration.ActiveModule);

            if (em == null) return null;
            if (em.Entities.Count == 0) return null;


            Dictionary<string, WireData> wireData = new Dictionary<string, WireData>();

            foreach (ICircuitEntity entity in em.Entities.Values)
            {
                if (entity == null) continue;
                WireData wire = entity as WireData;

                if (wire == null) continue;

                if (wireData.ContainsKey(wire.WIRE)) continue;

                wireData.Add(wire.WIRE, wire);

            }

            return wireData;
        }
        /// <summary>
        /// Tube library infos are re-keyed by part number, and the first info seen for a part
        /// number is kept.
        /// </summary>
        static Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> GetTubeLibrary()
        {
            Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> tubs = new Dictionary<string, CircuitDesignPackage.Data.LibraryInfo>();

            Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> lis = DBCommand.GetLibraryInfosByType("Tube", Apps.MasterEditor);

            foreach (KeyValuePair<string, CircuitDesignPackage.Data.LibraryInfo> kvp in lis)
            {
                CircuitDesignPackage.Data.LibraryInfo li = kvp.Value;

                if (!tubs.ContainsKey(li.LibBase.PARTNo))
                    tubs.Add(li.LibBase.PARTNo, li);
            }


            return tubs;

        }
        /// <summary>
        /// Maps each tape part number to width, standard length, unit and alias joined by '/'.
        /// Width 19, length 20, unit "m" and alias "T1" give "19/20/m/T1". The doubles are
        /// formatted with the current culture, so a width of 19.5 may appear as "19,5". The first
        /// tape seen for each part number is kept.
        /// </summary>
        static Dictionary<string, string> GetTapeLib()
        {
            Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> tapes = DBCommand.GetLibraryInfosByType("Tape", Apps.MasterEditor);


            Dictionary<string, string> r = new Dictionary<string, string>();




            foreach (CircuitDesignPackage.Data.LibraryInfo li in tapes.Values)
            {


                string pid = li.LibBase.PARTNo;
                double w = li.PhysicalData.Width;
                double s = li.PhysicalData.StandardLength;
                string unit = li.PhysicalData.Unit;

                string alias = li.LibBase.Alias;


                if (!r.ContainsKey(pid))
                {
                    r.Add(pid, w + "/" + s + "/" + unit + '/' + alias);

                }




            }



            return r;


        }
    }
}
