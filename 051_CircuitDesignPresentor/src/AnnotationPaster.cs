using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    public class AnnotationPaster : Paster
    {
        public AnnotationPaster(
            ICircuitDesign design,
            PasterFilterResult pfr)
            : base(design, pfr)
        {
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();

            // An annotation has no connectivity of its own; clearing it before linking keeps only
            // the schematic record.
            PasteCvty = null;
            if (OrgSelfSchm.ExistParent)
            {
                // Links the annotation to the pasted copy of its parent instead of the source
                // parent.
                string id = _pfr.PastedSchmId(OrgSelfSchm.ParentId);
                PasteSchm.ParentId = id;
            }
        }
    }

#if DUPLICATE_COPY // AnnotationPasterAdder builds from 010_CircuitDesignPresentor/src/AnnotationPasterAdder.cs
    public class AnnotationPasterAdder : PasterAdder
    {
        public AnnotationPasterAdder(ICircuitDesign design, CopyDocument doc)
            : base(design, doc)
        { 
        }

        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            AnnotationPaster paster = new AnnotationPaster(_design, pfr)
            {
                OrgSelfSchm = schm
            };
            pfr.Annotations.Add(schm.Id, paster);
        }
    }
#endif
}
