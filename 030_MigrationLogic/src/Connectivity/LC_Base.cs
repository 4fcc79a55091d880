/*
 * Base class for the connectivity entities, giving each one a BaseId, a name, model ids and a map
 * of occurrences keyed by diagram id. Add and remove calls route a schem id to the
 * L_SchemOccurence stored under a diagram id, and add creates that entry the first time a diagram
 * is used. An entity counts as shared once ShareModelId is non-empty.
 */
using Migration.Logic.Container;
using Migration.Logic.Model;
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public abstract class LC_Base : L_ILogicEntity
    {
        public LC_Base()
        {
            // Derived constructors run after this one, so any that assign BaseId replace this
            // generated value.
            BaseId = L_Helper.GenerateId(this);

            Name = "";
            ModelId = "";
            ShareModelId = "";
            OccurenceMap = new Dictionary<string, L_SchemOccurence>();
        }
        public string BaseId { get; set; }
        public string Name { get; set; }

        public string ModelId { get; set; }
        public string ShareModelId { get; set; }
        public bool Shared
        {
            get
            {
                return !string.IsNullOrEmpty(ShareModelId);
            }
        }

        /// <summary>
        /// The occurrence map is keyed by diagramId, as RemoveSchemOccurence and
        /// FindSchemOccurence look it up; each occurrence holds the schemIds drawn on that diagram.
        /// </summary>
        public bool AddSchemOccurence(string diagramId, string schemId)
        {
            // A null or empty schemId returns false and leaves the map untouched; past this check,
            // a null diagramId makes ContainsKey throw.
            if (string.IsNullOrEmpty(schemId))
                return false;

            if (!OccurenceMap.ContainsKey(diagramId))
                OccurenceMap.Add(diagramId, new L_SchemOccurence());

            // The occurrence is stored before AddSchem runs, so it stays in the map even when
            // AddSchem returns false.
            L_SchemOccurence occurence = OccurenceMap[diagramId];
            return occurence.AddSchem(schemId, diagramId);
        }

        public bool RemoveSchemOccurence(string diagramId, string schemId)
        {
            if (string.IsNullOrEmpty(diagramId))
                return false;

            if (!OccurenceMap.ContainsKey(diagramId))
                return false;

            L_SchemOccurence occurence = OccurenceMap[diagramId];
            return occurence.RemoveSchem(schemId);
        }
        public L_SchemOccurence FindSchemOccurence(string diagramId)
        {
            return L_Helper.FindItem<string, L_SchemOccurence>(OccurenceMap, diagramId);
        }

        public Dictionary<string, L_SchemOccurence> OccurenceMap { get; set; }
    }
}
