/*
 * Represents one diagram of a design: its identity, grid and scale settings, an opaque presenter
 * object, and two pieces of schematic data. Those are a map of schem references keyed by their
 * BaseId and the diagram's own schematic connectivity document. The schem reference helpers go
 * through L_Helper, so adding a duplicate id keeps the first entry and still reports true.
 */
using Lemonade;
using Migration.Logic.SchemConnectivity;
using System;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_Diagram : L_ILogicEntity
    {
        /// <summary>
        /// Spacing is not assigned here, so it stays 0.0, whereas the four-argument constructor
        /// sets it to 1.0.
        /// </summary>
        public L_Diagram()
        {
            BaseId = "";
            Name = "";
            ParentId = "";
            GraphicPresentor = null;
            SchemReferenceMap = new Dictionary<String, L_SchemReference>();
            SchemConnectivity = new L_SchemConnectivityDocument();

            Scale = 1.0;
            GridUnit = "mm";
            Grid = 1.0;
        }

        public L_Diagram(
            String id,
            String name,
            String parentDesignId,
            Object graphicsPresentor
            )
        {
            BaseId = id;
            Name = name;
            ParentId = parentDesignId;
            GraphicPresentor = graphicsPresentor;
            SchemReferenceMap = new Dictionary<String, L_SchemReference>();
            SchemConnectivity = new L_SchemConnectivityDocument();

            Scale = 1.0;
            Spacing = 1.0;
            GridUnit = "mm";
            Grid = 1.0;
        }

        public String BaseId { get; set; }

        public String Name { get; set; }

        public String ParentId { get; set; }

        public string GridUnit { get; set; }

        public Double Grid { get; set; }

        public Double Scale { get; set; }

        public Double Spacing { get; set; }

        public Object GraphicPresentor { get; set; }

        public Dictionary<String, L_SchemReference> SchemReferenceMap { get; set; }

        public L_SchemConnectivityDocument SchemConnectivity { get; set; }

        /// <summary>
        /// schemRef.BaseId is read before AddItem's null check runs, so a null schemRef throws
        /// instead of returning false.
        /// </summary>
        public bool AddSchemReference(L_SchemReference schemRef)
        {
            return L_Helper.AddItem<string, L_SchemReference>(SchemReferenceMap, schemRef.BaseId, schemRef);
        }

        public bool RemoveSchemReference(string schemId)
        {
            return L_Helper.RemoveItem<string, L_SchemReference>(SchemReferenceMap, schemId);
        }

        public L_SchemReference FindSchemReference(String schemId)
        {
            return L_Helper.FindItem<string, L_SchemReference>(SchemReferenceMap, schemId);
        }

        public IEnumerable<L_SchemReference> SchemReferences
        {
            get { return SchemReferenceMap.Values; }
            // Replaces the map with a new instance rather than clearing the old one, then adds
            // each reference in order. Assigning null leaves the map empty, and duplicate BaseIds
            // keep the first reference.
            set
            {
                SchemReferenceMap = new Dictionary<String, L_SchemReference>();
                if (value != null)
                {
                    foreach (L_SchemReference schemRef in value)
                    {
                        AddSchemReference(schemRef);
                    }
                }
            }
        }
        /// <summary>
        /// Tag could be UI.DesignView.. Using Tag, you can reference to design view.. in logical model.
        /// </summary>
        public object Tag { get; set; }
    }
}
