/*
 * Builds paste items, clears PasteCvty, and points the pasted item's ParentId at the id
 * _pfr.PastedSchmId maps the original parent to.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    public class AnnotationPaster : Paster
    {
        public AnnotationPaster(ICircuitDesign design, PasterFilterResult pfr) : base(design, pfr)
        {
        }

        override public void CreatePasteItems()
        {
            base.CreatePasteItems();
            PasteCvty = null;

            var connecty = (Connectivity)OrgSelfSchm;
            // Without a parent, PasteSchm's ParentId stays unchanged.
            if (connecty.ExistParent == true)
            {
                // Both casts throw if either item isn't a Connectivity.
                var prntId = _pfr.PastedSchmId(connecty.ParentId);
                ((Connectivity)PasteSchm).ParentId = prntId;
            }

        }
    }
}
