/*
 * Container for one design, holding identity and revision fields, a model document, a connectivity
 * document and its diagrams keyed by BaseId. AddDiagram links each accepted diagram back to the
 * design through ParentId, while RemoveDiagram and FindDiagram only touch the map.
 */
using Migration.Logic.Connectivity;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_Design : L_ILogicEntity
    {
        public L_Design()
        {
            BaseId = "";
            Name = "";
            ParentId = "";
            Description = "";
            RevisionNumber = 0;

            ModelDocument = new L_ModelDocument();
            ConnectivityDocument = new L_ConnectivityDocument();
            DiagramMap = new Dictionary<string, L_Diagram>();
        }
        /// <summary>
        /// Shallow copy: both documents and DiagramMap are shared by reference, so adding a diagram
        /// through the copy also adds it to the original.
        /// </summary>
        public L_Design(L_Design design)
        {
            BaseId = design.BaseId;
            Name = design.Name;
            ParentId = design.ParentId;
            Description = design.Description;
            RevisionNumber = design.RevisionNumber;

            ModelDocument = design.ModelDocument;
            ConnectivityDocument = design.ConnectivityDocument;
            DiagramMap = design.DiagramMap;
        }
        

        public string BaseId { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public string Description { get; set; }
        public int RevisionNumber { get; set; }

        public L_ModelDocument ModelDocument { get; set; }
        public L_ConnectivityDocument ConnectivityDocument { get; set; }

        public Dictionary<string, L_Diagram> DiagramMap { get; set; }
        public bool AddDiagram(L_Diagram diagram)
        {
            // ParentId is written only when AddItem reports success, so a rejected diagram keeps
            // its old parent. A null diagram throws on diagram.BaseId.
            if (L_Helper.AddItem<string, L_Diagram>(DiagramMap, diagram.BaseId, diagram))
            {
                diagram.ParentId = this.BaseId;
                return true;
            }

            return false;
        }

        public bool RemoveDiagram(string diagramId)
        {
            return L_Helper.RemoveItem<string, L_Diagram>(DiagramMap, diagramId);
        }

        public L_Diagram FindDiagram(string diagramId)
        {
            return L_Helper.FindItem<string, L_Diagram>(DiagramMap, diagramId);
        }

        /// <summary>
        /// Live view of the map's values; changing DiagramMap while enumerating it throws.
        /// </summary>
        public IEnumerable<L_Diagram> Diagrams
        {
            get
            {
                return DiagramMap.Values;
            }
        }
    }
}
