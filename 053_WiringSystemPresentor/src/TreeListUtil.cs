/*
 * Changes the rows of a DevExpress TreeList whose DataSource is a ProjectTreeItem array by
 * building a new array and assigning it back. Rebinding rebuilds the nodes, so Add and Remove
 * record each node's expanded state by item ID beforehand, reapply it afterwards, and then restore
 * a focused node. Update replaces one item in the existing array and focuses it. Nothing changes
 * when DataSource is not a ProjectTreeItem array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor
{
    public static class TreeListUtil
    {
        /// <summary>
        /// With project set, the focus moves to the first new item; otherwise the node focused
        /// before the call is looked up again.
        /// </summary>
        public static void Add(TreeList tl, List<ProjectTreeItem> ptis, bool project = false)
        {
            if (ptis == null) return;
            if (ptis.Count == 0) return;

            // Maps item ID to expanded state, read before the rebind and reapplied after it. IDs
            // must be unique, because Dictionary.Add throws on a repeated key, including when a
            // new item's ID is already in the tree.
            Dictionary<string, bool> Dict = new Dictionary<string, bool>();

            ProjectTreeItem[] items = tl.DataSource as ProjectTreeItem[];
            TreeListNode currentNode = tl.FocusedNode;
            if (items != null)
            {
                ProjectTreeLists addItems = new ProjectTreeLists();
                for (int i = 0, icnt = items.Length; i < icnt; i++)
                {
                    TreeListNode node = tl.FindNodeByKeyID(items[i].ID);
                    if (node != null)
                    {
                        Dict.Add(items[i].ID, node.Expanded);
                    }
                    // Every existing item is kept, whether or not a node was found for it.
                    addItems.Add(items[i]);
                }

                foreach (ProjectTreeItem pti in ptis)
                {
                    // New items are shown expanded once the tree is rebuilt.
                    Dict.Add(pti.ID, true);
                    addItems.Add(pti);
                }
                tl.DataSource = addItems.ToArray();

                foreach (KeyValuePair<string, bool> kvp in Dict)
                {
                    TreeListNode node = tl.FindNodeByKeyID(kvp.Key);
                    if (node != null)
                    {
                        node.Expanded = kvp.Value;
                    }
                }
                if (project)
                {
                    // ptis[0] always exists here, because an empty list returned early.
                    currentNode = tl.FindNodeByKeyID(ptis[0].ID);
                }                
                if (currentNode != null)
                {
                    // The lookup uses the old node's own Id, not the item key, to find a node in
                    // the rebuilt tree.
                    TreeListNode found = tl.FindNodeByID(currentNode.Id);
                    if (found != null)
                    {
                        tl.FocusedNode = found;
                    }
                }
            }
        }
        public static void Add(TreeList tl, ProjectTreeItem pti, bool project = false)
        {
            TreeListUtil.Add(tl, new List<ProjectTreeItem>() { pti }, project);
        }
        /// <summary>
        /// replace the item with the same ID and focus it
        /// </summary>
        /// <param name="tl"></param>
        /// <param name="pti"></param>
        public static void Update(TreeList tl, ProjectTreeItem pti)
        {
            if (tl == null || pti == null) return;

            Dictionary<string, bool> Dict = new Dictionary<string, bool>();

            ProjectTreeItem[] items = tl.DataSource as ProjectTreeItem[];
            // Update works only when DataSource is a ProjectTreeItem array.
            if (items == null) return;
            
            TreeListNode currentNode = tl.FocusedNode;
            int icnt = items.Length;
            int indx = -1;
            // The first item with the same ID is the one replaced; when there is no match, the
            // method returns without change.
            for (int i = 0; i < icnt; i++)
            {
                if (items[i].ID.Equals(pti.ID))
                {
                    indx = i;
                    break;
                }
            }
            if (indx < 0) return;

            items[indx] = pti;
            // The same array, changed in place, is assigned back so the tree rebinds.
            tl.DataSource = items;

            foreach (KeyValuePair<string, bool> kvp in Dict)
            {
                TreeListNode node = tl.FindNodeByKeyID(kvp.Key);
                if (node != null)
                {
                    node.Expanded = kvp.Value;
                }
            }
            
            // The focus moves to the updated item, and the tree is refreshed, only when some node
            // was focused before the call.
            if (currentNode != null)
            {
                TreeListNode found = tl.FindNodeByKeyID(pti.ID);
                if (found != null)
                {
                    tl.FocusedNode = found;
                }
                tl.Refresh();
            }
        }
        public static void Remove(TreeList tl, string rmvNodeId)
        {
            Dictionary<string, bool> Dict = new Dictionary<string, bool>();

            ProjectTreeItem[] items = tl.DataSource as ProjectTreeItem[];
            TreeListNode currentNode = tl.FocusedNode;

            // After removal, the focus goes to the parent of the focused node. The parent is kept
            // as its data record because its node is rebuilt; when the focused node is top-level,
            // nothing is refocused.
            if (currentNode != null) currentNode = currentNode.ParentNode;
            ProjectTreeItem currentItem = currentNode != null ? tl.GetDataRecordByNode(currentNode) as ProjectTreeItem : null;
            if (items != null)
            {
                ProjectTreeLists addItems = new ProjectTreeLists();
                for (int i = 0, icnt = items.Length; i < icnt; i++)
                {
                    // Items that have no node in the current tree are left out of the new source,
                    // as is the removed ID.
                    TreeListNode node = tl.FindNodeByKeyID(items[i].ID);
                    if (node != null)
                    {
                        // Only the item with exactly this ID is dropped; its child items stay in
                        // the source.
                        if (!items[i].ID.Equals(rmvNodeId))
                        {
                            Dict.Add(items[i].ID, node.Expanded);
                            addItems.Add(items[i]);
                        }
                    }
                }

                tl.DataSource = addItems.ToArray();

                foreach (KeyValuePair<string, bool> kvp in Dict)
                {
                    TreeListNode node = tl.FindNodeByKeyID(kvp.Key);
                    if (node != null)
                    {
                        node.Expanded = kvp.Value;
                    }
                }
                if (currentItem != null)
                {
                    TreeListNode found = tl.FindNodeByKeyID(currentItem.ID);
                    if (found != null)
                    {
                        tl.FocusedNode = found;
                    }
                }
            }
        }
    }
}
