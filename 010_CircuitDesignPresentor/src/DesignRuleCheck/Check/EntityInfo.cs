/*
 * Holds a design ID together with the schematic, connectivity and entity objects it refers to, so
 * they can be passed around as one value.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
namespace CircuitDesignPresentor.DesignRuleCheck.Check
{
    public class EntityInfo
    {
        /// <summary>
        /// All four properties are plain get/set wrappers with no checks, and each stays null until
        /// set.
        /// </summary>
        private string designId;
        private SchmConn schmTarget;
        private EntityConn cvtyTarget;
        private EntityPack entityTarget;
        public string DesignId 
        {
            get { return this.designId; }
            set { this.designId = value; }
        }
        public SchmConn Schm
        {
            get { return this.schmTarget; }
            set { this.schmTarget = value; }
        }

        public EntityConn Cvty
        {
            get { return this.cvtyTarget; }
            set { this.cvtyTarget = value; }
        }
        
        public EntityPack Enty
        {
            get { return this.entityTarget; }
            set { this.entityTarget = value; }
        }
    }

}
