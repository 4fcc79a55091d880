/*
 * Bundles what an annotation needs: the design, an object creation manager, and the parent
 * schematic, connectivity and entity objects, plus a name and the attribute to show.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Data
{
    public class AnnotationInfo
    {
        public ICircuitDesign _design { get; set; }
        public ObjectCreationManager _ocm { get; set; }
        public SchmConn _parentSchm { get; set; }
        public EntityConn _parentCvty { get; set; }
        public EntityPack _parentEntity { get; set; }
        public string _name { get; set; }
        public string _attriName { get; set; }

        public AnnotationInfo(ICircuitDesign design, ObjectCreationManager ocm, SchmConn parentSchm, EntityConn parentCvty, EntityPack parentEntity, string attriName = "Name")
        {
            _design = design;
            _ocm = ocm;
            _parentSchm = parentSchm;
            _parentCvty = parentCvty;
            _parentEntity = parentEntity;

            // _name copies the entity's Name only when an entity is given, so otherwise it stays
            // null; attriName defaults to "Name".
            if (parentEntity != null) _name = parentEntity.Name;

            _attriName = attriName;
        }
    }
}
