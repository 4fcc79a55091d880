/*
 * Migrates the wire entities of every design in a MigrationDocument to library wires. Each wire's
 * Dummy text is split on '/', and the cross-section area, color and material it holds select a
 * matching SWire. The wire is then replaced by a copy whose LibraryId is that SWire's id, either
 * in the design's own entity manager or, for shared connections, in the shared model manager.
 * Update queries for both managers are queued for each design and all sent together in one message
 * at the end.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using NetDataPkg;

namespace ProjectSystem.Migration
{
    public class MigrationWire
    {
        private MigrationDocument _md;
        /// <summary>
        /// Wire ids already migrated; a wire id met again is skipped.
        /// </summary>
        private Dictionary<string, string> _compMigrationWireMap;
        public MigrationWire(MigrationDocument md)
        {
            _md = md;
            _compMigrationWireMap = new Dictionary<string, string>();
        }

        public void Do()
        {
            List<Lemonade.Pair<EntityPack, EntityPack>> compWireRepMap = new List<Lemonade.Pair<EntityPack, EntityPack>>();
            _md.SetWireMap();
            EntityManager modelMgr = _md.SharedModelMgr;
            List<ObjectDocument> odocs = new List<ObjectDocument>(_md.WireMap.Values);
            var uis = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            foreach (KeyValuePair<string, DesignDB> kv in _md.DesignMap)
            {
                string dgnId = kv.Key;
                DesignDB dgn = kv.Value;
                EntityManager mgr = _md.ModelMgrMap[dgn.EntityMgrId];

                // Only the wire documents belonging to the current design are handled in this
                // pass.
                List<ObjectDocument> wireObjDocs = odocs.FindAll(
                    w => { return (w.designId == dgnId); });
                foreach (ObjectDocument odoc in wireObjDocs)
                {
                    // wire migration
                    SchmConn schm = odoc.schm;
                    EntityConn conn = odoc.cvty;
                    WireEntity wire = odoc.enty as WireEntity;
                    if (_compMigrationWireMap.ContainsKey(wire.Id)) continue;
                    // Dummy Format : isRun / csa / col / grd / mat ex) False/200/블랙/CV/5ab7f29b8fee7df467172b4b
                    string[] wireDummyInfos = wire.Dummy.Split('/');
                    // Indexes 1, 2 and 4 hold the cross-section area, color and material; a Dummy
                    // with fewer parts leaves the wire unchanged.
                    if (wireDummyInfos.IsValidIndex(1) && wireDummyInfos.IsValidIndex(2) &&
                        wireDummyInfos.IsValidIndex(4))
                    {
                        string mat = wireDummyInfos[4];
                        double csa = Convert.ToDouble(wireDummyInfos[1]);
                        string col = wireDummyInfos[2];
                        // Matching is exact on all three values: "200" parses to 200.0 and must
                        // equal CrossSectionArea exactly, and the color and material text must
                        // match character for character.
                        SWire matWire = _md.SWires.Find(c => c.Material == mat && c.CrossSectionArea == csa && c.Color == col);
                        // A wire with no library match is not recorded and keeps its old entity.
                        if (matWire == null) continue;

                        WireEntity wireRep = new WireEntity(wire);
                        wireRep.LibraryId = matWire.Id;


                        // An entry is replaced only when its id is already in the chosen manager;
                        // no new entity is added.
                        if (!conn.Shared)
                        {
                            if (mgr.Entities.ContainsKey(wire.Id))
                                mgr.Entities[wire.Id] = wireRep;
                        }
                        else
                        {
                            if (modelMgr.Entities.ContainsKey(wire.Id))
                                modelMgr.Entities[wire.Id] = wireRep;
                        }
                        _compMigrationWireMap.Add(wire.Id, wire.Id);
                    }


                }

                uis.Queries.Add(NetQueryCreator.UpdateSzDocContent(dbName, CollectionNames.EntityManager, mgr));
                // The shared model manager is queued once for each design, after that design's
                // wires have been applied.
                uis.Queries.Add(NetQueryCreator.UpdateSzDocContent(dbName, CollectionNames.EntityManager, modelMgr));
            }

            bool sent; NetObjUtil.Send(uis, true, out sent);
        }

    }
}
