/*
 * Pastes a multicore indicator. Once the base paste items exist, it links the new indicator and
 * its multicore's pasted schematic to each other, and carries over inner match ids after
 * translating them to pasted ids.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
namespace CircuitDesignPresentor
{
    /// <summary>
    /// 复制多芯线指示符时产生的粘贴项。
    /// </summary>
    public class IndicatorPaster : Paster
    {
        private readonly Paster _multicorePaster;
        public IndicatorPaster(ICircuitDesign design, PasterFilterResult pfr, Paster multicorePaster) : base(design, pfr)
        {
            _multicorePaster = multicorePaster;
        }
        /// <summary>
        /// Both relation steps follow base.CreatePasteItems and use PasteSchm, both on this paster
        /// and on the multicore paster.
        /// </summary>
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            SetWithMulticoreRelations();
            SetWithSpliceRelations();
        }
        /// <summary>
        /// Each side gets the other's id as a match id, so the multicore and the indicator point at
        /// each other.
        /// </summary>
        private void SetWithMulticoreRelations()
        {
            // 仅用于“指示符和多芯线的R关系”的表示（cvty不能表示匹配关系）
            string multicoreSchmId = ((Connectivity)_multicorePaster.PasteSchm).Id;
            string indicatorSchmId = ((Connectivity)PasteSchm).Id;
            ((Connectivity)_multicorePaster.PasteSchm).AddMatchId(indicatorSchmId);
            ((Connectivity)PasteSchm).AddMatchId(multicoreSchmId);
        }
        private void SetWithSpliceRelations()
        {
            foreach (string innerMatchId in ((Connectivity)OrgSelfSchm).InnerMatchIds.Keys)
            {
                // 支持InnerMatchId的识别
                string pastedInnerMatchId = _pfr.PastedSchmId(innerMatchId);
                // An inner match target with no pasted id, null or empty, was not part of this
                // paste, so its relation is dropped.
                if (string.IsNullOrEmpty(pastedInnerMatchId))
                {
                    continue;
                }
                ((Connectivity)PasteSchm).AddInnerMatchId(pastedInnerMatchId);
            }
        }
    }
}
