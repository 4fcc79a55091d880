/*
 * Lists the keys involved in copying a project: the build lists, the managers, the pin managers
 * and one FileDiagramCopyFault per diagram. It is stored through MongoRepository's IEntity. The
 * parameterless constructor starts every key set empty and every string empty.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileProjectCopyFault : IEntity
    {
        public FileProjectCopyFault()
        {
            Id = "";
            Name = "";
            MetaDataId = "";
            ObjectCreationMgrKey = "";

            BuildListKeys = new Dictionary<string, int>();
            ManagerKeys = new Dictionary<string, int>();
            PinManagerKeys = new Dictionary<string, int>();
            DiagramCopyFaults = new Dictionary<string, FileDiagramCopyFault>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string MetaDataId { get; set; }
        public string ObjectCreationMgrKey { get; set; }

        public Dictionary<string, int> BuildListKeys { get; set; }
        public Dictionary<string, int> ManagerKeys { get; set; }
        public Dictionary<string, int> PinManagerKeys { get; set; }
        public Dictionary<string, FileDiagramCopyFault> DiagramCopyFaults { get; set; }

        /// <summary>
        /// Ids already present are skipped, so calling this again with overlapping pin managers
        /// keeps one entry for each. Every value added is 0.
        /// </summary>
        public void RegisterPinManagers(IEnumerable<ICircuitEntity> pms)
        {
            foreach (ICircuitEntity pm in pms)
            {
                if (!PinManagerKeys.ContainsKey(pm.Id))
                    PinManagerKeys.Add(pm.Id, 0);
            }
        }
    }
}
