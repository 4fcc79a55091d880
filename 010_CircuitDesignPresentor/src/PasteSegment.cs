using CircuitDesignPackage;
// using CircuitDesignPackage.Finder; (no file declares this namespace)
// using CircuitDesignPackage.Creator; (no file declares this namespace)
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Model;
using ZenbeNex.Helper;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using ZenbeNex.Command;
using CircuitDesignPresentor.Create;
using CircuitDesignPackage.Schematic;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Global.Model.Draw; (no file declares this namespace)
using ZenbeNex.Util;

namespace CircuitDesignPresentor
{
    public class SegmentPaster : Paster
    {
        private readonly Paster _parentPaster;

        public SegmentPaster(ICircuitDesign design, PasterFilterResult pfr, Paster parentPaster) : base(design, pfr)
        {
            _parentPaster = parentPaster;
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            // Wire relations come after the base items because the parent wire's paste connection
            // must already exist.
            SetWithWireRelations();
            SetWithSegmentRelations();
            SetWithPinRelations();
        }

        private void SetWithWireRelations()
        {
            PasteSchm.ParentId = _parentPaster.PasteSchm.Id;
            _parentPaster.PasteSchm.AddChildId(PasteSchm.Id);
        }

        private void SetWithPinRelations()
        {
            foreach(string orgPinCnObjId in OrgSelfSchm.MatchIds.Keys)
            {
                // Pins whose parent is a center strip splice are matched only to this segment, not
                // to the parent wire.
                bool skipAttachCentertripSplice = IsPinParentCenterStripSplice(orgPinCnObjId);

                string pasteCnObjId = _pfr.PastedSchmId(orgPinCnObjId);
                if (!string.IsNullOrEmpty(pasteCnObjId))
                {
                    PasteSchm.AddMatchId(pasteCnObjId);
                    if (!skipAttachCentertripSplice) _parentPaster.PasteSchm.AddMatchId(pasteCnObjId);
                }

                // The pasted connection id is used to look up the connectivity id, so when it is
                // empty the connectivity match is usually empty too.
                string orgPinCvtyId = pasteCnObjId;
                string pastedCvtyId = _pfr.PastedCvtyId(orgPinCvtyId);
                if (!string.IsNullOrEmpty(pastedCvtyId))
                {
                    if (!skipAttachCentertripSplice) _parentPaster.PasteCvty.AddMatchId(pastedCvtyId);
                }
            }
        }    

        private void SetWithSegmentRelations()
        {
            int gpCount = OrgSelfSchm.GluePoints.Count;
            // The pasted segment always gets two glue points, start and end, whatever count the
            // original has.
            PasteSchm.GluePoints.Add(new GluePoint());
            PasteSchm.GluePoints.Add(new GluePoint());

            for (int gpIdx = 0; gpIdx < gpCount; gpIdx++)
            {
                GluePoint orgGluePoint = OrgSelfSchm.GluePoints[gpIdx];
                foreach (GlueElement orgElem in orgGluePoint.Glueiers)
                {
                    string orgGleueSchmId = orgElem.SchemSegmentId;

                    string pastedGleueSchmId = _pfr.PastedSchmId(orgGleueSchmId);
                    // Glues to segments that were not pasted are dropped, so the pasted segment is
                    // connected only within the pasted set.
                    if (!string.IsNullOrEmpty(pastedGleueSchmId))
                    {
                        PasteSchm.GluePoints[gpIdx].AddGlue(new GlueElement { GluePointType = orgElem.GluePointType, SchemSegmentId = pastedGleueSchmId });
                    }                   
                }
            }

        }   
    }

#if DUPLICATE_COPY // PrimitiveFigurePaster builds from 051_CircuitDesignPresentor/src/PasterFilter.cs
    public class PrimitiveFigurePaster : Paster
    {
        private readonly string _figureId;

        public PrimitiveFigurePaster(ICircuitDesign design, PasterFilterResult pfr, string figureId) : base(design, pfr)
        {
            _figureId = figureId;
        }

        /// <summary>
        /// Primitive figures have no connection data to create.
        /// </summary>
        public override void CreatePasteItems()
        {
        }

        protected override string OldSelfSchmId
        {
            get { return _figureId; }
        }
    }
#endif

}
