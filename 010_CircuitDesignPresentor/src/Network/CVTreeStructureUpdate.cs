/*
 * Queues database writes for a CV tree structure after its nodes change. Add merges the given
 * nodes into the structure's Nodes by Id, then appends a Create query to the message the first
 * time and a Save query after that. Remove deletes the given Ids and appends a Save. Both return
 * without effect when the message, the structure or the node list is null. Null entries in the
 * list are skipped.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Misc;
using DesignDB = CircuitDesignPackage.Document.DesignDB;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class CVTreeStructureUpdate
    {
        private NetMessage _msg;
        private CVTreeStructure _cvt;
        private List<CVTreeNode> _nodes;
        private string _dbName;

        public CVTreeStructureUpdate(NetMessage msg, CVTreeStructure cvt, CVTreeNode updateNode)
            : this(msg, cvt, new List<CVTreeNode> { updateNode })
        {
        }

        public CVTreeStructureUpdate(NetMessage msg, CVTreeStructure cvt, List<CVTreeNode> updateNodes)
        {
            _msg = msg;
            _cvt = cvt;
            _nodes = updateNodes;
        }

        public CVTreeStructureUpdate(NetMessage msg, CVTreeStructure cvt, CVTreeNode updateNode, string dbName)
            : this(msg, cvt, new List<CVTreeNode> { updateNode }, dbName)
        {
        }

        public CVTreeStructureUpdate(NetMessage msg, CVTreeStructure cvt, List<CVTreeNode> updateNodes, string dbName)
            : this(msg, cvt, updateNodes)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// The database the structure is saved to; an empty name stands for the active module's
        /// database of the user's domain.
        /// </summary>
        private string DbName
        {
            get
            {
                if (!string.IsNullOrEmpty(_dbName)) return _dbName;
                return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            }
        }

        public void Add()
        {
            if (NullChecker) return;
            foreach (CVTreeNode node in _nodes)
            {
                if (node == null) continue;
                // A node whose Id is already present replaces the stored node. Adding the same key
                // again would throw, so the check comes first.
                if (_cvt.Nodes.ContainsKey(node.Id))
                {
                    _cvt.Nodes[node.Id] = node;
                    continue;
                }

                _cvt.Nodes.Add(node.Id, node);
            }

            // FirstCreate is cleared before the query is built, so any later call on the same
            // structure issues Save instead of Create.
            if (_cvt.FirstCreate)
            {
                _cvt.FirstCreate = false;
                NetQuery qc = NetQueryCreator.Create(DbName, CollectionNames.CVTreeStructure, _cvt, false);
                _msg.Queries.Add(qc);
            }
            else
            {
                NetQuery qu = NetQueryCreator.Save(DbName, CollectionNames.CVTreeStructure, _cvt, false);
                _msg.Queries.Add(qu);
            }
        }

        public void Remove()
        {
            if (NullChecker) return;
            // An empty structure produces no query at all, not even a Save.
            if (_cvt.Nodes.Count == 0) return;
            foreach (CVTreeNode node in _nodes)
            {
                if (node == null) continue;
                // Ids that are not present are ignored, but the Save below is still queued.
                _cvt.Nodes.Remove(node.Id);
            }
            NetQuery qu = NetQueryCreator.Save(DbName, CollectionNames.CVTreeStructure, _cvt, false);
            _msg.Queries.Add(qu);
        }

        /// <summary>
        /// True when any of the three inputs is missing; Add and Remove use it as their early exit.
        /// </summary>
        public bool NullChecker
        {
            get
            {
                if (_msg == null) return true;
                if (_cvt == null) return true;
                if (_nodes == null) return true;
                return false;
            }
        }
    }
}
