/*
 * Builds the network message sent before diagrams are closed, which takes them out of their
 * projects' open-diagram lists and releases their locks. Every constructor ends up with a map from
 * project id to diagram ids; the map-taking one keeps the caller's dictionary itself. Create
 * fetches the open-diagram records for those projects in the active module and strips the listed
 * diagram ids from each. It queues the edited records in one update query and adds release-lock
 * entries for every stripped id. Reverse offers no undo message.
 */
using System.Collections.Generic;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramBeforeClose : INetMessageCreator
    {
        private Dictionary<string, List<string>> _releaseLockDiagramIdsPerProject;

        public NMCDiagramBeforeClose(CircuitDesignPackage.Document.ICircuitDesign diagram)
            : this(diagram.Project.PDB.Id, diagram.Id)
        {

        }

        public NMCDiagramBeforeClose(string projectId, string diagramId)
        {
            _releaseLockDiagramIdsPerProject = new Dictionary<string, List<string>>();
            _releaseLockDiagramIdsPerProject.Add(projectId, new List<string> { diagramId });
        }

        public NMCDiagramBeforeClose(Dictionary<string, List<string>> releaseLockDiagramIdsPerProject)
        {
            _releaseLockDiagramIdsPerProject = releaseLockDiagramIdsPerProject;
        }

        public NetDataAccess.NetMessage Create()
        {
            if (_releaseLockDiagramIdsPerProject == null || _releaseLockDiagramIdsPerProject.Count == 0)
                return null;

            string moduleId = AccessConfigService.AccessConfiguration.ActiveModule;
            List<NetDataPkg.OpenDiagramList> records = NetObjGetter.FindOpenDiagramLists(_releaseLockDiagramIdsPerProject.Keys, moduleId);
            // No records means no message at all; callers get null here, as with an empty or null
            // map.
            if (records == null) return null;

            NetDataAccess.NetMessage message = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User, moduleId);
            NetDataAccess.NetQuery query = NetDataAccess.NetQuery.UpdateQuery();
            List<string> allRelDiaIds = new List<string>();
            foreach (NetDataPkg.OpenDiagramList dl in records)
            {
                string prjId = dl.Id;
                // A record's Id is matched against the project ids; records for other projects are
                // left out of the query.
                if (_releaseLockDiagramIdsPerProject.ContainsKey(prjId))
                {
                    List<string> relDiaIds = _releaseLockDiagramIdsPerProject[prjId];
                    foreach (string dId in relDiaIds)
                    {
                        dl.DiagramIDs.Remove(dId);
                    }

                    allRelDiaIds.AddRange(relDiaIds);

                    query.OpenDiagramLists.Add(dl);
                }
            }

            message.Queries.Add(query);
            
            NetObjUtil.AddReleaseLocks(allRelDiaIds, message);

            return message;
        }

        public NetDataAccess.NetMessage Reverse()
        {
            return null;
        }
    }
}
