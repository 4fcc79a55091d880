/*
 * Reports entities whose names clash, inside one design or across designs, under the Naming result
 * type. Do prepares the result list through the base class and picks up the enabled Naming rules.
 * Check then pools the object infos of every usable design, runs the shared CheckNamings when the
 * duplicate-name rule is enabled, and appends the findings to the result sorted by entity name.
 * The two dictionaries that CheckNamings fills are fields created in the constructor and read back
 * in Check.
 */
namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPackage.Report;

    public class NamingChecker : Checker
    {
        /// <summary>
        /// CheckNamings puts same-design clashes here, keyed by design id plus schematic id; the
        /// next dictionary receives clashes with other designs, keyed by design id plus entity id.
        /// </summary>
        Dictionary<string, DrcResultInfo> _dupNameAcrossDesignRis;
        Dictionary<string, DrcResultInfo> _dupNameInDesignRis;
        
        public NamingChecker(DrcDocument doc, DrcResultType rt) : base(doc, rt)
        {
            _dupNameAcrossDesignRis = new Dictionary<string, DrcResultInfo>();
            _dupNameInDesignRis = new Dictionary<string, DrcResultInfo>();
        }

        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            // Runs first so a result list exists before Check appends under Naming; that list is
            // the one created when this checker was built with DrcResultType.Naming.
            base.Do(bw, ref progress, dr, null);

            if (_doc.DesignMap == null)
                return;

            // CheckMap must hold an entry for Naming, since the dictionary indexer throws
            // KeyNotFoundException otherwise.
            _checkList = CheckMap[DrcResultType.Naming];

            Check(ref progress, dr);
        }

        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            var objMgrs = new List<ObjectMgr>();
            List<ObjectInfo> totalOis = new List<ObjectInfo>();

            foreach (var key in _doc.DesignMap.Keys)
            {
                var design = _doc.DesignMap[key] as DesignDB;
                if (design == null)
                    continue;

                // A design is checked only when all four of its managers are registered in
                // ModelMgr and it has object infos in ObjectMap; a skipped design takes no part in
                // any clash.
                if (!_doc.ModelMgr.ContainsKey(design.SchematicConnMgrId))
                    continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityConnMgrId))
                    continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityMgrId))
                    continue;
                if (!_doc.ModelMgr.ContainsKey(design.DesignUsageMgrId))
                    continue;

                if (!_doc.ObjectMap.ContainsKey(key))
                    continue;

                ObjectMgr om = new ObjectMgr();
                om.DesignId = key;
                om.SchmMgr = _doc.ModelMgr[design.SchematicConnMgrId];
                om.CvtyMgr = _doc.ModelMgr[design.EntityConnMgrId];
                om.EntyMgr = _doc.ModelMgr[design.EntityMgrId];
                om.UsageMgr = _doc.ModelMgr[design.DesignUsageMgrId];
                om.ObjectInfos = _doc.ObjectMap[key];
                objMgrs.Add(om);
                totalOis.AddRange(om.ObjectInfos);
            }

            // With DupNames disabled nothing new is found, and the loops below only copy what the
            // dictionaries already hold.
            if (_checkList.Contains(DrcList.DupNames))
                CheckNamings(ref progress, totalOis, _dupNameAcrossDesignRis, _dupNameInDesignRis, dr.DetailResultMap);

            List<DrcResultInfo> lad = new List<DrcResultInfo>();
            List<DrcResultInfo> ld = new List<DrcResultInfo>();
                       
            // Results without an entity are dropped because the sort below reads Enty.Name.
            foreach (var ri in _dupNameAcrossDesignRis.Values)
            {
                if (ri == null)
                    continue;

                if (ri.Enty == null)
                    continue;

                lad.Add(ri);
            }

            foreach (var ri in _dupNameInDesignRis.Values)
            {
                if (ri == null)
                    continue;

                if (ri.Enty == null)
                    continue;

                ld.Add(ri);
            }

            // Same-design clashes are appended first and cross-design clashes after them, each
            // group sorted by entity name on its own.
            if (lad.Count != 0)
            {
                lad.Sort((dupNameAcrossDesign1, dupNameAcrossDesign2) => dupNameAcrossDesign1.Enty.Name.CompareTo(dupNameAcrossDesign2.Enty.Name));
                dr.ResultMap[DrcResultType.Naming].AddRange(lad);
            }

            if (ld.Count != 0)
            {
                ld.Sort((dupNameInDesign1, dupNameInDesign2) => dupNameInDesign1.Enty.Name.CompareTo(dupNameInDesign2.Enty.Name));
                dr.ResultMap[DrcResultType.Naming].AddRange(ld);
            }
        }

        protected override void CheckNamings(ref int progress, List<ObjectInfo> totalOis, Dictionary<string, DrcResultInfo> dupNameAcrossDesignRis, Dictionary<string, DrcResultInfo> dupNameInDesignRis, Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            base.CheckNamings(ref progress, totalOis, dupNameAcrossDesignRis, dupNameInDesignRis, detailResultMap);
        }
    }
}
