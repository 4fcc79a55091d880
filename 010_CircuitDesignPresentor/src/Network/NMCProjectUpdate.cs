/*
 * Builds one network update message that saves a project's metadata and, depending on the module
 * active when the creator was constructed, also refreshes one related cached structure. Create
 * puts the project row update into a single update query. CircuitEdit then adds the
 * attribute-table entry when the name or revision changed, and CircuitValidator adds the tree with
 * a renamed node. Each helper returns early for the other module.
 */
using System;
using AccessConfigService;
// using CircuitDesignPackage.Basic; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectUpdate : INetMessageCreator
    {
        #region FIEDLS

        private readonly ProjectDB _projectMeta;
        private readonly AttrTable _pat;

        /// <summary>
        /// Read once in the constructor, so switching modules later does not change which extra
        /// update Create adds.
        /// </summary>
        private readonly string _am;

        private CVTreeStructure _cvt;

        #endregion

        public NMCProjectUpdate(ProjectDB project, AttrTable pat, CVTreeStructure cvt)
        {
            _projectMeta = project;
            _pat = pat;
            _am = AccessConfiguration.ActiveModule;
            _cvt = cvt;
        }

        public NetMessage Create()
        {
            NetMessage message = new NetMessage(AccessConfiguration.User, _am);

            NetQuery uq = NetQuery.UpdateQuery();

            NetObjAdder.AddUpdate(_projectMeta, Tables.ProjectDB, uq);
            UpdateProjectCacheTable(uq);
            UpdateCVTreeStructure(uq);

            message.Queries.Add(uq);

            return message;
        }

        private void UpdateProjectCacheTable(NetQuery uq)
        {
            if (_am != Apps.CircuitEdit.ToString()) return;

            if (_pat == null) return;

            string id = _projectMeta.Id;
            if (_pat.Records.ContainsKey(id))
            {
                AttrRecord rec = _pat.Records[id];
                // Column 0 holds the name and column 1 the revision; when both already match, the
                // table is left out of the query.
                if (_projectMeta.Name.Equals(rec.ColDatas[0]) && _projectMeta.Revision.Equals(rec.ColDatas[1]))
                    return;

                // The shared table is edited in place, so the caller's table shows the new values
                // even before the message is sent.
                rec.ColDatas[0] = _projectMeta.Name;
                rec.ColDatas[1] = _projectMeta.Revision;
            }
            else
            {
                AttrRecord rec = new AttrRecord();
                rec.ColDatas.Add(_projectMeta.Name);
                rec.ColDatas.Add(_projectMeta.Revision);
                _pat.Records.Add(_projectMeta.Id, rec);
            }

            NetObjAdder.AddUpdate(_pat, Tables.AttrTable, uq);
        }

        private void UpdateCVTreeStructure(NetQuery uq)
        {
            if (_am != Apps.CircuitValidator.ToString()) return;

            if (_cvt == null) return;

            string id = _projectMeta.Id;
            string name = _projectMeta.Name;
            // Only the node keyed by the project id is renamed before the whole tree is queued.
            _cvt.Nodes[id].Name = name;

            NetObjAdder.AddUpdate(_cvt, Tables.AttrTable, uq);

        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
