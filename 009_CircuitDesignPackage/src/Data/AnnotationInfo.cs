/*
 * Bundles a design, an object creation manager and three parent objects (schematic, connectivity
 * and entity) with a name and an attribute name into one mutable holder that is filled by the
 * constructor.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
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
            // With no parent entity, _name is left null, not empty; attriName falls back to "Name"
            // when the caller omits it.
            if (parentEntity != null)
                _name = parentEntity.Name;
            _attriName = attriName;
        }
    }
    



}
