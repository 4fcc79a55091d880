/*
 * Contract for producing node objects from a CVTreeNode, renaming nodes through two SetCountName
 * overloads, and reworking an id-to-node cache for a given category.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Nodes;

namespace CircuitDesignPackage
{
    public interface ITreeCompositor
    {
        object GetNodeObj(CVTreeNode node); //Factory Method
        bool SetCountName(TreeListNode parentNode, int childLevel, bool split);
        bool SetCountName(TreeListNode node, int count);
        bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category);
    }

}
