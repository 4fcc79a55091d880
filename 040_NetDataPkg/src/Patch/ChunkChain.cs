/*
 * Stores a patch file in pieces. Each ChunkChain holds one byte blob with a Number, and a
 * PatchFile lists its chunk ids together with its name, note, date, extension and the names of the
 * files it updates.
 */
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg.Patch
{
    public class ChunkChain : IEntity
    {
        public ChunkChain()
        {
            Id = System.Guid.NewGuid().ToString();
            // Number starts at -1 and Blob at null until a caller fills them.
            Number = -1;
        }

        public string Id { get; set; }
        public int Number { get; set; }
        public byte[] Blob { get; set; }
    }

    public class PatchFile : IEntity
    {
        public PatchFile()
        {
            Id = System.Guid.NewGuid().ToString();
            Date = "";
            Name = "";
            Note = "";
            Extenstion = "";
            Number = -1;
            UpdateFileNames = new List<string>();
            // Both lists start empty, and Number starts at -1 as it does for ChunkChain.
            ChunkChainIds = new List<string>();
        }

        public string Id { get; set; }
        public string Date { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string Extenstion { get; set; }
        public int Number { get; set; }
        public List<string> UpdateFileNames { get; set; }
        public List<string> ChunkChainIds { get; set; }
    }
}
