/*
 * Declares an entity tree over a tree control that stays behind the interface. Nodes travel as
 * plain object, so callers need not know the control type, and TreeGui hands out the control
 * itself. Members add and remove nodes for entity packs, find, clone and read nodes, and select or
 * unselect by schematic or entity id.
 */
using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPackage.Document {
    public interface IObjectTree {
        bool Build();

        /// <summary>
        /// AddNode(entity) binds to this one-parameter overload, not to the next one with its
        /// optional inline flag, since C# prefers a candidate that needs no default argument.
        /// </summary>
        bool AddNode(EntityPack entity);
        bool AddNode(EntityPack entity, bool inline = false);
        bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities,
            bool inline = false);
        bool RmvNode(EntityPack entity);
        bool RmvNode(EntityPack entity, bool inline);
        bool RmvOnlyChildNodes(EntityPack parentEntity, List<EntityPack> childEntities);
        bool AddWireNode(WireNode wn);
        bool ExistNode(string id);
        bool InsertNode(string id, object parentNode, object childNode, int at);
        bool RmvNode(string id, string parentId, object parentNode, object childNode);
        bool ReplaceNodeText(object node, string oldTxt, string repTxt, string description);

        object ParentNode(object node);
        // replace repEntity on oldNode by text search
        object ReplacedNode(EntityPack repEntity, object oldNode);
        object[] FindNodes(string id);
        object[] CloneNodes(object[] nodes);
        string[] NodeIds(object[] nodes);
        string NodeId(object node);
        string NodeText(object node);
        int NodeIndex(object node);

        /// <summary>
        /// The matched entity id comes back through the out parameter; multiAdd is passed per call,
        /// as in SelectNodeByEntityId.
        /// </summary>
        bool SelectNodeBySchemId(string schmId, bool multiAdd, out string entityId);
        bool SelectNodeBySchemIds(IEnumerable<string> schmIds);
        bool SelectNodeByEntityId(string id, bool multiAdd);
        bool SelectNodesByEntityIds(IEnumerable<string> ids);
        string UnSelectNodeBySchemId(string id);
        bool UnSelectNodeByEntityId(string id);

        List<string> SelectedNodeIds();
        bool ClearSelect();
        Control TreeGui { get; }

        bool HoldOnUpdate { get; set; }
    }
}
