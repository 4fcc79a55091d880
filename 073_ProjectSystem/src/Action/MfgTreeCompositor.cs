/*
 * Supplies the Mfg tree view with row data and icons for each node. GetNodeObj turns a CVTreeNode
 * into a seven-value row, and SetSpecialImageIcon gives any node with an item code the object-tree
 * image. The constructor keeps the TreeList only when it is a DevxMfgMainTree, because
 * SetSpecialImageIcon asks that tree for item codes. The count, rework and best-fit hooks return
 * false and change nothing.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace ProjectSystem.Action
{
	public class MfgTreeCompositor : ITreeCompositor
	{
		DevxMfgMainTree _mfgTree;
		public MfgTreeCompositor(TreeList tl)
		{
			if (tl == null)
				return;
			// A null list returns early and any other TreeList type makes the cast yield null, so
			// _mfgTree stays null in both cases.
			_mfgTree = tl as DevxMfgMainTree;
		}

		public object GetNodeObj(CVTreeNode node)
		{
			if (node == null)
				return null;
			// Row order is Id, two empty columns, Name, description, alias, Level; a node with no
			// attributes gets empty description and alias.
			if (node.Attrs.Count == 0)
				return new object[] { node.Id, "", "", node.Name, "", "", node.Level };

			string alias = "";
			if (node.Attrs.ContainsKey(CVTreeAttr.Alias.ToString()))
				alias = node.Attrs[CVTreeAttr.Alias.ToString()];
			string desc = "";
			if (node.Attrs.ContainsKey(CVTreeAttr.Desc.ToString()))
				desc = node.Attrs[CVTreeAttr.Desc.ToString()];
			return new object[] { node.Id, "", "", node.Name, desc, alias, node.Level };
		}

		public bool SetSpecialImageIcon(TreeListNode node)
		{
			string itemCode = _mfgTree.GetItemCode(node);
			if (string.IsNullOrEmpty(itemCode))
				return false;

			node.StateImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
			node.SelectImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
			node.ImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
			return true;
		}

		public bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split)
		{
			return false;
		}

		public bool SetCountName(TreeListNode node, int count)
		{
			return false;
		}

		public bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category)
		{
			return false;
		}

		public bool UseBestFitColumns()
		{
			return false;
		}
	}
}
