/*
 * Pastes an indicator and links the copy to the pasted multicore and to pasted inner pins. After
 * the base paste items exist, the multicore and indicator schematics are matched to each other in
 * both directions. Each inner match whose original was also pasted is then carried over as an
 * inner match.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.EasyPlace;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Indicator 복사
    /// </summary>
    public class IndicatorPaster : Paster
    {
        /// <summary>
        /// Must already have its paste schematic, since SetWithMulticoreRelations reads
        /// PasteSchm.Id from it.
        /// </summary>
        private readonly Paster _multicorePaster;

        public IndicatorPaster(ICircuitDesign design, PasterFilterResult pfr, Paster multicorePaster) : base(design, pfr)
        {
            _multicorePaster = multicorePaster;
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();           
            SetWithMulticoreRelations();
            SetWithSpliceRelations();
        }

        private void SetWithMulticoreRelations()
        {
            string orgSchmId = _multicorePaster.PasteSchm.Id;
            string pasteSchmId = PasteSchm.Id;
            _multicorePaster.PasteSchm.AddMatchId(pasteSchmId);
            PasteSchm.AddMatchId(orgSchmId);
        }

        private void SetWithSpliceRelations()
        {
            foreach (string orgInnerPins in OrgSelfSchm.InnerMatchIds.Keys)
            {
                string pasteSchmId = _pfr.PastedSchmId(orgInnerPins);
                // Inner matches whose original was not part of the paste are dropped.
                if (string.IsNullOrEmpty(pasteSchmId)) continue;
                PasteSchm.AddInnerMatchId(pasteSchmId);
            }
        }
    }
}
