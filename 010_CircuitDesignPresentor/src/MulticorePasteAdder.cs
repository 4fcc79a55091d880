/*
 * Groups pasted indicator connections by the multicore they refer to. The first indicator for a
 * multicore creates a MulticorePaster holding that multicore's connection from the copy document
 * and its child wires already in the filter result. Later indicators only join that paster's list.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// 多芯合并描述编号粘贴的适配器
    /// </summary>
    public class MulticorePasteAdder:PasterAdder
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="design">粘贴文档对象</param>
        /// <param name="doc">拷贝文档对象</param>
        public MulticorePasteAdder(ICircuitDesign design, CopyDocument doc)
            :base(design,doc)
        {
        }
        /// <summary>
        /// 判断多芯合并描述编号是否已被加入PasterFilterResult,如果在，则加入MulticorePaster的OrgIndicatorSchms
        /// 如果不在，生成新的MulticorePaster,并MulticorePaster的OrgIndicatorSchms
        /// </summary>
        public override void Add(SchmConn indicatorSchm, PasterFilterResult pfr)
        {
            // Only the first key of MatchIds is taken as the multicore id. An empty MatchIds makes
            // the [0] index throw.
            string id = new List<string>(indicatorSchm.MatchIds.Keys)[0];
            if (pfr.Multicores.ContainsKey(id))
            {
                pfr.Multicores[id].OrgIndicatorSchms.Add(indicatorSchm);
            }
            else
            {
                SchmConn OrgSelfSchm = _doc.SchmMgr.Find<SchmConn>(id);
                MulticorePaster multicorePaster = new MulticorePaster(_design,pfr);
                multicorePaster.OrgSelfSchm = OrgSelfSchm;
                // This loop runs only when the paster is created, so child wires added to
                // pfr.Wires afterwards are not collected.
                foreach (string wireId in OrgSelfSchm.ChildIds.Keys)
                {
                    if (pfr.Wires.ContainsKey(wireId))
                    {
                        multicorePaster.OrgWireSchms.Add(pfr.Wires[wireId].OrgSelfSchm);
                    }
                }
                multicorePaster.OrgIndicatorSchms.Add(indicatorSchm);
                // The paster is keyed by id so that later indicators for the same multicore take
                // the branch above and do not create a second paster.
                pfr.Multicores.Add(id, multicorePaster);
            }
        }
    }
}
