/*
 * Pastes a pin and rebuilds its links among the pasted items. After the base paste items exist,
 * the pin is tied to its parent paster. Inner-pin matches and wire matches are then remapped to
 * pasted ids, skipping any target that was not pasted. Glue to wire segments is rebuilt on the
 * pasted schematic. The _connectWithPin and _connectWithWire flags record whether any pin or wire
 * link survived.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.EasyPlace; (no file declares this namespace)
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Pin 복사
    /// </summary>
    public class PinPaster : Paster
    {
        private readonly Paster _parentPaster;
        private readonly EntityType _parentType;

        public PinPaster(ICircuitDesign design, PasterFilterResult pfr, Paster parentPaster) : base(design, pfr)
        {
            _parentPaster = parentPaster;
            // The parent type is read once from the parent's original schematic; only a DEVICE
            // parent can set _connectWithPin.
            _parentType = (EntityType) _parentPaster.OrgSelfSchm.Type;
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            SetWithParentRelations(_parentPaster);
            SetWithInnerPinRelations();
            SetWithWireRelations();
            SetWithSegmentRelations();
        }

        private void SetWithInnerPinRelations()
        {
            foreach (string orgInnerPins in OrgSelfSchm.InnerMatchIds.Keys)
            {
                string pasteSchmId = _pfr.PastedSchmId(orgInnerPins);
                if (string.IsNullOrEmpty(pasteSchmId)) continue;
                if (_parentType == EntityType.DEVICE)
                {
                    // The pin-connection flag is set only under a device parent and only when at
                    // least one inner pin was pasted.
                    _connectWithPin = true;
                }
                PasteSchm.AddInnerMatchId(pasteSchmId);
                // PastedCvtyId is given the pasted schematic id, not the original one.
                PasteCvty.AddInnerMatchId(_pfr.PastedCvtyId(pasteSchmId));
            }
        }

        /// <summary>
        /// Remaps each original wire match to its pasted schematic and connectivity; wires outside
        /// the paste are left unlinked.
        /// </summary>
        private void SetWithWireRelations()
        {
            foreach (string orgWireSchmIds in OrgSelfSchm.MatchIds.Keys)
            {
                string pasteSchmId = _pfr.PastedSchmId(orgWireSchmIds);
                if (string.IsNullOrEmpty(pasteSchmId)) continue;
                PasteSchm.AddMatchId(pasteSchmId);
                PasteCvty.AddMatchId(_pfr.PastedCvtyId(pasteSchmId));
            }
        }

        /// <summary>
        /// Every glue element whose segment was pasted is copied with its point type, and the first
        /// such element sets _connectWithWire.
        /// </summary>
        private void SetWithSegmentRelations()
        {
            //Wire 의 경우
            foreach(GluePoint gp in OrgSelfSchm.GluePoints)
            {
                foreach(GlueElement ge in gp.Glueiers)
                {
                    string orgSchmSegId = ge.SchemSegmentId;
                    string pasteSchmSegId = _pfr.PastedSchmId(orgSchmSegId);
                    if (string.IsNullOrEmpty(pasteSchmSegId)) continue;
                    _connectWithWire = true;
                    int segCount = PasteSchm.GluePoints.Count;
                    // All copied glue goes into a single glue point at index 0. For example, an
                    // original with two glue points of one element each pastes as one glue point
                    // with two elements.
                    if (segCount == 0)
                    {
                        PasteSchm.GluePoints.Add(new GluePoint());
                    }
                    PasteSchm.GluePoints[0].AddGlue(new GlueElement{GluePointType = ge.GluePointType,SchemSegmentId = pasteSchmSegId});
                }
            }
        }
    }
}
