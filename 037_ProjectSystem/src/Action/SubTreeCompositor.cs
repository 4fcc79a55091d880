using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Catalog; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Manager;
using LocalizationPackage;
using CommPackage;
using CircuitDesignCommands;

using NetDataPkg;
using MongoDB.Driver;
using GuiLabs.Undo;
using NetDataAccess;
using System;
using MongoDB.Bson;
// using CircuitDesignPresentor.Catalog.Cables; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using DevExpress.XtraEditors;
using ZenbeNex.View;
using ZenbeNex.Helper;
using ZenbeNex;

using CircuitDesignPresentor.Action;
using Lemonade.Mathmatics;
// using ZenbeNex.Figure; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Simulation;
namespace ProjectSystem.Action
{
    /// <summary>
    /// 애초에 문서트리 노드에서 CvObj 를 지속적으로 사용하도록 한 적이 없었네. 이게 소중한겨!
    /// 아이콘도 굳이 지속적으로 갖고 있을 필요가 없는 정보네. 이것도 소중한거다.
    /// </summary>    
    public class SubTreeCompositor : ITreeCompositor
    {
        /// <summary>
        /// Stays null when the constructor gets null or a tree of another type; SetSpecialImageIcon
        /// then fails on first use.
        /// </summary>
        DevxSubMainTree _subTree;

        /// <summary>
        /// Compositor for sub-tree rows: builds row values and marks coded items with an icon; the
        /// counting and rework hooks are turned off.
        /// </summary>
        public SubTreeCompositor(TreeList tl)
        {
            if (tl == null) return;
            _subTree = tl as DevxSubMainTree;
        }

        public object GetNodeObj(CVTreeNode node)
        {
            if (node == null) return null;

            // The row layout is fixed at seven cells: ID, two blanks, name, code, category, level.
            // A node without attributes gets blanks for code and category.
            if (node.Attrs.Count == 0) return new object[] { node.Id, "", "", node.Name, "", "", node.Level };
            string ld = "";
            // A missing DCategory or Code attribute leaves an empty string in that cell, never
            // null.
            if (node.Attrs.ContainsKey(CVTreeAttr.DCategory.ToString())) ld = node.Attrs[CVTreeAttr.DCategory.ToString()];
            string code = "";
            if (node.Attrs.ContainsKey(CVTreeAttr.Code.ToString())) code = node.Attrs[CVTreeAttr.Code.ToString()];
            return new object[] { node.Id, "", "", node.Name, code, ld, node.Level };
        }

        public bool SetSpecialImageIcon(TreeListNode node)
        {            
            // Any node that has an item code gets image 3 in all three image slots; nodes without
            // a code keep their default icon.
            string code = _subTree.GetItemCode(node);

            if (string.IsNullOrEmpty(code)) return false;

            node.StateImageIndex = 3;
            node.SelectImageIndex = 3;
            node.ImageIndex = 3;
            return true;
        }


        public bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split)
        {
            // Returning false here and below tells the tree builder that this compositor adds no
            // counts, rework or best-fit behaviour.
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
