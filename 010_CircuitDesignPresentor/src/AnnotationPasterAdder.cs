/*
 * Wraps a schematic connection in an AnnotationPaster built from the shared design and filter
 * result, then files it in the result's Annotations under that connection's Id.
 */
namespace CircuitDesignPresentor
{
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;

    public class AnnotationPasterAdder : PasterAdder
    {
        public AnnotationPasterAdder(ICircuitDesign design, CopyDocument doc) : base(design, doc)
        {
        }

        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            // The paster records the schematic it was made from in OrgSelfSchm.
            AnnotationPaster paster = new AnnotationPaster(base._design, pfr) {
                OrgSelfSchm = schm
            };
            pfr.Annotations.Add(((Connectivity) schm).Id, paster);
        }
    }
}
