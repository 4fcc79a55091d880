/*
 * Checks for duplicate names across the designs of a DRC document. Do reads the Naming check list
 * and runs Check. Check keeps only designs whose four model managers and object list are all
 * present, and pools their object infos. If duplicate-name checking is enabled, the base
 * CheckNamings is given two result maps to fill. The entries that have an entity are then sorted
 * by entity name and appended to the Naming results, with across-design duplicates first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.EntityOutline; (no file declares this namespace)
// using CircuitDesignPackage.Routing.Association; (no file declares this namespace)
using System.ComponentModel;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    public class NamingChecker : Checker
    {
        /// <summary>
        /// Both maps are created once in the constructor, passed to CheckNamings, and then read
        /// back by Check.
        /// </summary>
        private Dictionary<string, DrcResultInfo> _dupNameAcrossDesignRis;
        private Dictionary<string, DrcResultInfo> _dupNameInDesignRis;
        public NamingChecker(DrcDocument doc, DrcResultType rt) : base(doc, rt)
        {
            _dupNameAcrossDesignRis = new Dictionary<string, DrcResultInfo>();
            _dupNameInDesignRis = new Dictionary<string, DrcResultInfo>();
        }
        public override void Do(BackgroundWorker bw, ref int progress, DrcResult dr, Dictionary<DrcResultType, List<string>> CheckMap)
        {
            // The base call gets null for the check map; the Naming list is read on the next lines
            // instead.
            base.Do(bw, ref progress, dr, null);
            if (_doc.DesignMap == null) return;
            // CheckMap must contain a Naming entry, or the Dictionary indexer throws
            // KeyNotFoundException.
            _checkList = CheckMap[DrcResultType.Naming];
            Check(ref progress, dr);
        }

        protected override void Check(ref int progress, DrcResult dr, List<ObjectInfo> ois = null)
        {
            // 리스트 선언 및 초기화
            List<ObjectMgr> objectMgrs = new List<ObjectMgr>();
            List<ObjectInfo> totalObjectInfos = new List<ObjectInfo>();

            foreach (var key in _doc.DesignMap.Keys)
            {
                // Design 객체 가져오기, null인지 체크
                var design = _doc.DesignMap[key];
                if (design == null) continue;

                // objcet한개라도 없으면 해당 design 검사 생략

                if (!_doc.ModelMgr.ContainsKey(design.SchematicConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityConnMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.EntityMgrId)) continue;
                if (!_doc.ModelMgr.ContainsKey(design.DesignUsageMgrId)) continue;
                if (!_doc.ObjectMap.ContainsKey(key)) continue;

                var objectMgr = new ObjectMgr();
                objectMgr.DesignId = key;
                objectMgr.SchmMgr = _doc.ModelMgr[design.SchematicConnMgrId];
                objectMgr.CvtyMgr = _doc.ModelMgr[design.EntityConnMgrId];
                objectMgr.EntyMgr = _doc.ModelMgr[design.EntityMgrId];
                objectMgr.UsageMgr = _doc.ModelMgr[design.DesignUsageMgrId];
                objectMgr.ObjectInfos = _doc.ObjectMap[key];

                objectMgrs.Add(objectMgr);
                // Pooling every design's objects lets names be compared between designs, not only
                // within one design.
                totalObjectInfos.AddRange(objectMgr.ObjectInfos);
            }

            // 중복 명칭 검사
            if(_checkList.Contains(DrcList.DupNames)) CheckNamings(ref progress, totalObjectInfos, _dupNameAcrossDesignRis, _dupNameInDesignRis, dr.DetailResultMap);

            // dupNameInDesignRis, dupNameAcrossDesignRis에서 생성한 정보 넘겨받아 Null 체크
            List<DrcResultInfo> dupNames = new List<DrcResultInfo>();
            List<DrcResultInfo> dupNamesConc = new List<DrcResultInfo>();

            foreach (var dupNameAcrossDesign in _dupNameAcrossDesignRis.Values) 
            {
                // Results without an entity are dropped, because the sort below reads Enty.Name.
                if (dupNameAcrossDesign == null) continue;
                if (dupNameAcrossDesign.Enty == null) continue;
                dupNames.Add(dupNameAcrossDesign);
            }

            foreach (var dupNameInDesign in _dupNameInDesignRis.Values)
            {
                if (dupNameInDesign == null) continue;
                if (dupNameInDesign.Enty == null) continue;
                dupNamesConc.Add(dupNameInDesign);
            }

            if (dupNames.Count != 0)
            {
                // string.CompareTo is culture-sensitive and compares character by character, so
                // "R10" sorts before "R2". List.Sort is not stable, so entries with equal names
                // can come out in any order.
                dupNames.Sort(delegate (DrcResultInfo dupNameAcrossDesign1, DrcResultInfo dupNameAcrossDesign2)
                {
                    return dupNameAcrossDesign1.Enty.Name.CompareTo(dupNameAcrossDesign2.Enty.Name);
                });

                // 검증 결과를 위해 리스트에 추가
                dr.ResultMap[DrcResultType.Naming].AddRange(dupNames);
            }
            // Within-design duplicates are appended after the across-design ones, so the Naming
            // results list them second.
            if (dupNamesConc.Count != 0)
            {
                dupNamesConc.Sort(delegate (DrcResultInfo dupNameInDesign1, DrcResultInfo dupNameInDesign2)
                {
                    return dupNameInDesign1.Enty.Name.CompareTo(dupNameInDesign2.Enty.Name);
                });

                // 검증 결과를 위해 리스트에 추가
                dr.ResultMap[DrcResultType.Naming].AddRange(dupNamesConc);
            }

        }
        /// <summary>
        /// Only forwards to the base implementation, passing along the two result maps that Check
        /// reads afterwards.
        /// </summary>
        protected override void CheckNamings(ref int progress, List<ObjectInfo> totalOis, Dictionary<String, DrcResultInfo> dupNameAcrossDesignRis, Dictionary<string, DrcResultInfo> dupNameInDesignRis, Dictionary<string, List<DrcDetailInfo>> detailResultMap)
        {
            base.CheckNamings(ref progress, totalOis, dupNameAcrossDesignRis, dupNameInDesignRis, detailResultMap);
        }
    }

}
