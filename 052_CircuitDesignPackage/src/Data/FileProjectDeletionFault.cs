/*
 * Builds the full deletion record for a project from its ProjectDB, its diagrams and its pin
 * managers. The constructor gathers the build list ids, six project-level manager ids and the pin
 * manager ids into key sets. It then creates a FileDiagramDeletionFault for each diagram with
 * project deletion turned on. DeleteProjectMetaData starts false. Callers can add more pin keys
 * later through the public RegisterPinManagerKeys.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileProjectDeletionFault : IEntity
    {
        public FileProjectDeletionFault(ProjectDB prj, IEnumerable<DesignDB> diagrams, IEnumerable<ICircuitEntity> pinManagers)
        {
            Id = prj.Id;
            Name = prj.Name;
            ObjectCreationMgrKey = prj.ObjectCreationMgrId;
            DeleteProjectMetaData = false;

            BuildListKeys = ConvertBuildListKeys(prj);

            ManagerKeys = new Dictionary<string, int>();

            // These six ids must be non-null and distinct, because Dictionary.Add throws on a null
            // or repeated key.
            ManagerKeys.Add(prj.HarnessCodeMgrId, 0);
            ManagerKeys.Add(prj.OptionMgrId, 0);
            ManagerKeys.Add(prj.FolderMgrId, 0);
            ManagerKeys.Add(prj.PinCountMgrId, 0);
            ManagerKeys.Add(prj.ShareConnMgrId, 0);
            ManagerKeys.Add(prj.EntityMgrId, 0);
            
            PinManagerKeys = new Dictionary<string, int>();
            // A null pinManagers is accepted here, and a repeated pin manager id is kept once.
            RegisterPinManagerKeys(pinManagers);

            DiagramDeletionFaults = new Dictionary<string, FileDiagramDeletionFault>();

            foreach (DesignDB dia in diagrams)
            {
                // Passing true turns on the diagram's sequence and folder update flags. Two
                // diagrams with the same Id would throw here.
                DiagramDeletionFaults.Add(dia.Id, new FileDiagramDeletionFault(dia, true));
            }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string ObjectCreationMgrKey { get; set; }
        public bool DeleteProjectMetaData { get; set; }

        public Dictionary<string, int> BuildListKeys { get; set; }
        public Dictionary<string, int> ManagerKeys { get; set; }
        public Dictionary<string, int> PinManagerKeys { get; set; }
        public Dictionary<string, FileDiagramDeletionFault> DiagramDeletionFaults { get; set; }

        /// <summary>
        /// Only entities that implement IPinContainer are registered, and a null manager adds
        /// nothing. Unlike the private overload, Add is called without a ContainsKey check, so an
        /// id already in PinManagerKeys throws.
        /// </summary>
        public void RegisterPinManagerKeys(EntityManager sharedEntMgr)
        {
            if (sharedEntMgr == null)
                return;

            foreach (ICircuitEntity en in sharedEntMgr.Entities.Values)
            {
                IPinContainer ipc = en as IPinContainer;

                if (ipc == null)
                    continue;

                PinManagerKeys.Add(ipc.Id, 0);
            }
        }

        private void RegisterPinManagerKeys(IEnumerable<ICircuitEntity> pms)
        {
            if (pms == null)
                return;

            foreach (ICircuitEntity pm in pms)
            {
                if (!PinManagerKeys.ContainsKey(pm.Id))
                    PinManagerKeys.Add(pm.Id, 0);
            }
        }

        private Dictionary<string, int> ConvertBuildListKeys(ProjectDB prj)
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();

            foreach (string id in prj.BuildListIds)
            {
                ret.Add(id, 0);
            }

            return ret;
        }
    }
}
