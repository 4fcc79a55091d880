/*
 * Fetches the stored documents of each design from MongoDB and builds in-memory FileDiagramMem
 * objects, keyed by design id. The public method fetches only the categories named in loads. The
 * private overload then deserialises each document into the slot whose key matches its Id and
 * attaches the results to a new Design. Categories that were not requested stay null on the
 * Design.
 */
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CommPackage;
using MongoDB.Driver;
using NetDataPkg;

namespace Simulation.Function
{
    /// <summary>
    /// 몽고디비에서 DB를 기져오는 함수들 따로 정리 해둔 곳
    /// </summary>
    public static class NetDiagram
    {
        /// <summary>
        /// 도면 파일과 관련된 몽고 DB 메모리화 하기
        /// </summary>
        public static Dictionary<string, FileDiagramMem> GetDiagramMem(IEnumerable<DesignDB> ddbs, Dictionary<DocumentCategory, int> loads)
        {
            // The database name is resolved once for the configured domain and the CircuitDesign
            // app, and it is shared by every fetch below.
            string strD = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CircuitDesign.ToString());

            Dictionary<string, FileDiagramMem> mems = new Dictionary<string, FileDiagramMem>();
            foreach (DesignDB ddb in ddbs)
            {
                SzLargeDoc model = null;
                SzLargeDoc connectivity = null;
                SzLargeDoc schematic = null;
                SzLargeDoc usage = null;
                SzLargeDoc unitreq = null;
                SzSmallDoc docsheet = null;
                SzDrawingDoc docdrawing = null;

                // Only the presence of a category key matters here; the int values in loads are
                // never read.
                if (loads.ContainsKey(DocumentCategory.Library))
                {
                    model = NetObjGetter.FindDocument<SzLargeDoc>(strD, CollectionNames.Document, ddb.EntityMgrId);
                }

                if (loads.ContainsKey(DocumentCategory.Connectivity))
                {
                    connectivity = NetObjGetter.FindDocument<SzLargeDoc>(strD, CollectionNames.Document, ddb.EntityConnMgrId);
                }

                if (loads.ContainsKey(DocumentCategory.Schematic))
                {
                    schematic = NetObjGetter.FindDocument<SzLargeDoc>(strD, CollectionNames.Document, ddb.SchematicConnMgrId);
                }

                if (loads.ContainsKey(DocumentCategory.Usage))
                {
                    usage = NetObjGetter.FindDocument<SzLargeDoc>(strD, CollectionNames.Document, ddb.DesignUsageMgrId);
                }


                if (loads.ContainsKey(DocumentCategory.UnitRequest))
                {
                    unitreq = NetObjGetter.FindDocument<SzLargeDoc>(strD, CollectionNames.Document, ddb.UnitRequestMgrId);
                }


                if (loads.ContainsKey(DocumentCategory.CircuitSheet))
                {
                    docsheet = NetObjGetter.FindDocument<SzSmallDoc>(strD, CollectionNames.Sheet, ddb.SheetInfoId);
                }

                if (loads.ContainsKey(DocumentCategory.Drawing))
                {
                    // Drawings are keyed by the design's own Id in the Drawing collection rather
                    // than by a manager id.
                    docdrawing = NetObjGetter.FindDocument<SzDrawingDoc>(strD, CollectionNames.Drawing, ddb.Id);
                }

                FileDiagramMem mem = GetDiagramMem(ddb, model, connectivity, schematic, usage, unitreq, docsheet, docdrawing);
                // Dictionary.Add throws if two DesignDBs share an Id.
                mems.Add(ddb.Id, mem);
            }


            return mems;
        }



        /// <summary>
        /// Builds one Design from already-fetched documents, any of which may be null.
        /// </summary>
        private static FileDiagramMem GetDiagramMem(DesignDB ddb, SzLargeDoc model, SzLargeDoc connectivity, SzLargeDoc schematic, SzLargeDoc usage, SzLargeDoc unitreq, SzSmallDoc docsheet, SzDrawingDoc docdrawing)
        {
            var designs = new Dictionary<string, Design>();
            var emgrs = new Dictionary<string, EntityManager>();
            var shts = new Dictionary<string, CircuitSheet>();
            var pds = new Dictionary<string, byte[]>();

            // A slot is registered for every expected id before any document is applied, so a
            // fetched document is used only if its Id matches one of these keys. Add throws if two
            // of these manager ids are equal.
            emgrs.Add(ddb.EntityMgrId, null);
            emgrs.Add(ddb.EntityConnMgrId, null);
            emgrs.Add(ddb.SchematicConnMgrId, null);
            emgrs.Add(ddb.DesignUsageMgrId, null);
            shts.Add(ddb.SheetInfoId, null);
            pds.Add(ddb.Id, null);
            designs.Add(ddb.Id, new Design(ddb));

            // The unit request manager is optional, so its slot and assignment exist only when its
            // id is non-empty.
            if(!string.IsNullOrEmpty(ddb.UnitRequestMgrId))
                emgrs.Add(ddb.UnitRequestMgrId, null);


            if (model != null)
            {
                if (emgrs.ContainsKey(model.Id))
                {
                    // Document content is MessagePack-serialised bytes unpacked into an
                    // EntityManager.
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(model.Content);
                    emgrs[model.Id] = em;
                }
            }

            if (connectivity != null)
            {
                if (emgrs.ContainsKey(connectivity.Id))
                {
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(connectivity.Content);
                    emgrs[connectivity.Id] = em;
                }
            }

            if (schematic != null)
            {
                if (emgrs.ContainsKey(schematic.Id))
                {
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(schematic.Content);
                    emgrs[schematic.Id] = em;
                }
            }

            if (usage != null)
            {
                if (emgrs.ContainsKey(usage.Id))
                {
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(usage.Content);
                    emgrs[usage.Id] = em;
                }
            }

            if (unitreq != null)
            {
                if (emgrs.ContainsKey(unitreq.Id))
                {
                    EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(unitreq.Content);
                    emgrs[unitreq.Id] = em;
                }
            }

            if (docsheet != null)
            {
                if (shts.ContainsKey(docsheet.Id))
                {
                    CircuitSheet sht = MsgPackSzrUtil.Unpack<CircuitSheet>(docsheet.Content);
                    shts[docsheet.Id] = sht;
                }
            }

            if (docdrawing != null)
            {
                if (pds.ContainsKey(docdrawing.Id))
                {
                    // Drawing bytes are stored as they are, without unpacking.
                    pds[docdrawing.Id] = docdrawing.Content;
                }
            }

            // Each manager comes from its slot, so a category that was not loaded leaves its
            // manager null on the Design.
            Design design = designs[ddb.Id];
            design.EntityMgr = emgrs[ddb.EntityMgrId];
            design.EntityConnMgr = emgrs[ddb.EntityConnMgrId];
            design.SchematicConnMgr = emgrs[ddb.SchematicConnMgrId];
            design.UsageMgr = emgrs[ddb.DesignUsageMgrId];
            design.Sheet = shts[ddb.SheetInfoId];

            if(!string.IsNullOrEmpty(ddb.UnitRequestMgrId))
                design.UnitRequestMgr = emgrs[ddb.UnitRequestMgrId];

            // PackedGeometry is null when no drawing was loaded or its Id did not match.
            FileDiagramMem mem = new FileDiagramMem(design, ddb) { PackedGeometry = pds[ddb.Id] };
            return mem;
        }


    }
}
