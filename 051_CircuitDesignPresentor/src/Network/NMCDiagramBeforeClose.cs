/*
 * Builds the network message sent before diagrams close: it removes those diagrams from each
 * project's stored open-diagram list and releases their locks. Every constructor ends up with a
 * map from project id to diagram ids. Create fetches the open-diagram lists for those project ids
 * in the active module, strips the diagram ids from each list, queues the changed lists for saving
 * and adds lock releases for the same ids.
 */
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPackage.Document;
using AccessConfigService;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramBeforeClose : INetMessageCreator
    {
        /// <summary>
        /// Keyed by project id; the dictionary constructor keeps the caller's instance, so changes
        /// the caller makes before Create are seen by it.
        /// </summary>
        private Dictionary<string, List<string>> _releaseLockDiagramIdsPerProject;

        /// <summary>
        /// The project's PDB must be a CircuitDocument, or the cast throws before any message
        /// exists.
        /// </summary>
        public NMCDiagramBeforeClose(ICircuitDesign diagram)
            : this(((CircuitDocument)diagram.Project.PDB).Id, diagram.Id)
        { }

        public NMCDiagramBeforeClose(string projectId, string diagramId)
        {
            _releaseLockDiagramIdsPerProject = new Dictionary<string, List<string>>();
            _releaseLockDiagramIdsPerProject.Add(projectId, new List<string>() { diagramId });
        }

        public NMCDiagramBeforeClose(Dictionary<string, List<string>> releaseLockDiagramIdsPerProject)
        {
            _releaseLockDiagramIdsPerProject = releaseLockDiagramIdsPerProject;
        }

        public NetMessage Create()
        {
            // Callers get null rather than an empty message when there is nothing to release or
            // the lists cannot be fetched.
            if (_releaseLockDiagramIdsPerProject == null || _releaseLockDiagramIdsPerProject.Count == 0)
                return null;

            var module = AccessConfiguration.ActiveModule;
            var picList = NetObjGetter.GetOpenDiagramLists(_releaseLockDiagramIdsPerProject.Keys, module);
            if (picList == null)
                return null;

            var objsForSave = new List<OpenDiagramList>();
            var removeDiagramIds = new List<string>();
            foreach (var pic in picList)
            {
                var projectId = pic.Id;
                if (_releaseLockDiagramIdsPerProject.ContainsKey(projectId))
                {
                    var diagramIds = _releaseLockDiagramIdsPerProject[projectId];
                    foreach (var diaId in diagramIds)
                    {
                        pic.DiagramIDs.Remove(diaId);
                    }
                    // Each returned project releases every requested id, even ids that were not in
                    // its stored list. A requested project with no returned list gets neither a
                    // save nor a release.
                    removeDiagramIds.AddRange(diagramIds);
                    objsForSave.Add(pic);
                }
            }

            var msg = new NetMessage(AccessConfiguration.User);
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, module);
            NetObjAdder.AddSaveDoc(msg, dbName, CollectionNames.OpenDiagramList, objsForSave);
            NetObjUtil.AddReleaseLocks(msg, removeDiagramIds);
            return msg;
        }

        public NetMessage Reverse() { return null; }

    }
}
