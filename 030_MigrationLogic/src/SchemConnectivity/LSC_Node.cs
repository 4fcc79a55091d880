/*
 * A schematic node holds its components in a map keyed by each component's BaseId. Add, remove and
 * find go through L_Helper, so adding a duplicate id keeps the first component. LSC_NodeComponent
 * records a component's id, type name and point location.
 */
using Lemonade;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Node : L_ILogicEntity
    {
        public LSC_Node()
        {
            // Each node gets a fresh GUID string as its id, unlike the other schematic items,
            // whose ids start empty.
            BaseId = Guid.NewGuid().ToString();
            ComponentMap = new Dictionary<string, LSC_NodeComponent>();
        }


        public String BaseId { get; set; }

        public List<LSC_NodeComponent> Components
        {
            get
            {
                // Builds a new list on every read, so changing the returned list does not change
                // the node.
                return ComponentMap.Values.ToList();
            }
        }

        public bool AddComponent(LSC_NodeComponent component)
        {
            return L_Helper.AddItem<String, LSC_NodeComponent>(ComponentMap, 
                component.BaseId, component);
        }

        public bool RemoveComponent(string componentId)
        {
            return L_Helper.RemoveItem<String, LSC_NodeComponent>(ComponentMap, componentId);
        }

        public LSC_NodeComponent FindComponent(String componentId)
        {
            return L_Helper.FindItem<String, LSC_NodeComponent>(ComponentMap, componentId);
        }

        public int NumOfComponents
        {
            get { return ComponentMap.Count; }
        }

        public Dictionary<String, LSC_NodeComponent> ComponentMap { get; set; } 
    }

    public class LSC_NodeComponent : L_ILogicEntity
    {
        /// <summary>
        /// Chains to the three-argument constructor with empty strings and None, then assigns the
        /// same values again.
        /// </summary>
        public LSC_NodeComponent():this("", "", LSC_PointLocation.None)
        {
            BaseId = "";
            TypeName = "";
            Location = LSC_PointLocation.None;
        }

        public LSC_NodeComponent(String id, string typeName, LSC_PointLocation location)
        {
            BaseId = id;
            TypeName = typeName;
            Location = location;
        }

        public String BaseId { get; set; }

        public String TypeName { get; set; }

        public LSC_PointLocation Location { get; set; } 
    }
}
