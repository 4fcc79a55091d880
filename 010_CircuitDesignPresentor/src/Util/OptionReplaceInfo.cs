/*
 * Holds lookup tables for replacing options across designs: designs and entity managers by key, a
 * map from entity-manager keys to diagram ids, and the Upt collections that gather the entities,
 * diagrams, managers and option changes affected by a replace. The constructor creates every
 * collection except SCM. Clear empties only the Upt collections, so the design and manager tables
 * survive and one instance can serve several replace passes.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Util
{
    public class OptionReplaceInfo
    {

        #region Preporties

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public EntityManager SCM { get; set; }
        public Dictionary<string, DesignDB> Designs { get; set; }
        public Dictionary<string, EntityManager> EntityMgrs { get; set; }
        public Dictionary<string, string> EntityMgrToDiagramIds { get; set; }

        public Dictionary<string, EntityPack> UptEntities { get; set; }
        public Dictionary<string, int> UptDiagramIds { get; set; }
        public Dictionary<string, EntityManager> UptEms { get; set; }

        /// <summary>
        /// key:id,value:old new 
        /// </summary>
        public Dictionary<string, KeyValuePair<string, string>> UptOptions { get; set; }
        /// <summary>
        /// Each entity id maps to a list of diagram ids.
        /// </summary>
        public Dictionary<string, List<string>> UptEntityIdToDiagramIds { get; set; }
        public List<string> UptEntityIds { get; set; }
        #endregion

        public OptionReplaceInfo()
        {
            Designs = new Dictionary<string, DesignDB>();
            EntityMgrs = new Dictionary<string, EntityManager>();
            EntityMgrToDiagramIds = new Dictionary<string, string>();

            UptEntities = new Dictionary<string, EntityPack>();
            UptDiagramIds = new Dictionary<string, int>();
            UptEms = new Dictionary<string, EntityManager>();
            UptOptions = new Dictionary<string, KeyValuePair<string, string>>();
            UptEntityIds = new List<string>();
            // SCM is left unset here.
            UptEntityIdToDiagramIds = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Designs, EntityMgrs, EntityMgrToDiagramIds and SCM are kept; only the Upt collections
        /// are emptied.
        /// </summary>
        public void Clear()
        {
            UptEntities.Clear();
            UptDiagramIds.Clear();
            UptEms.Clear();
            UptOptions.Clear();
            UptEntityIds.Clear();
            UptEntityIdToDiagramIds.Clear();
        }

    }
}
