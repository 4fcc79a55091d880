/*
 * Records what a project copy collected: a name, a metadata id, an object creation manager key,
 * three key-to-integer maps and one FileDiagramCopyFault per diagram key. It meets the
 * MongoRepository IEntity<string> contract through Id. The constructor gives every string and map
 * a non-null starting value, and RegisterPinManagers is the only method that fills a map itself.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class FileProjectCopyFault : IEntity<string>
    {
        string id;
        string name;
        string metaDataId;
        string objectCreationMgrKey;
        Dictionary<string, int> buildListKeys;
        Dictionary<string, int> managerKeys;
        Dictionary<string, int> pinManagerKeys;
        Dictionary<string, FileDiagramCopyFault> diagramCopyFaults;

        /// <summary>
        /// Strings start as "" and maps start empty rather than null, so ContainsKey and Add can be
        /// called at once without a null check.
        /// </summary>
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

        public string Id { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string MetaDataId { get => metaDataId; set => metaDataId = value; }
        public string ObjectCreationMgrKey { get => objectCreationMgrKey; set => objectCreationMgrKey = value; }
        public Dictionary<string, int> BuildListKeys { get => buildListKeys; set => buildListKeys = value; }
        public Dictionary<string, int> ManagerKeys { get => managerKeys; set => managerKeys = value; }
        public Dictionary<string, int> PinManagerKeys { get => pinManagerKeys; set => pinManagerKeys = value; }
        public Dictionary<string, FileDiagramCopyFault> DiagramCopyFaults { get => diagramCopyFaults; set => diagramCopyFaults = value; }

        /// <summary>
        /// Adds each entity's Id to PinManagerKeys with the value 0. An Id already present keeps
        /// its current value, so passing the same entities twice changes nothing.
        /// </summary>
        public void RegisterPinManagers(IEnumerable<ICircuitEntity> pms)
        {
            foreach (var pm in pms)
            {
                if (!PinManagerKeys.ContainsKey(pm.Id))
                    PinManagerKeys.Add(pm.Id, 0);
            }
        }
    }
}
