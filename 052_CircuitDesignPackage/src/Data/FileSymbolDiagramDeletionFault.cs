/*
 * Marks what to do when a symbol diagram is deleted: update the folder hierarchy, delete the
 * document and delete the drawing. Every step starts off and must be switched on by the caller.
 */
using MongoRepository;

namespace CircuitDesignPackage.Data
{
    public class FileSymbolDiagramDeletionFault : IEntity
    {
        public FileSymbolDiagramDeletionFault()
        {
            Id = string.Empty; //symbol diagram id
            SymbolCategory = string.Empty;
            UpdateFolderHierarchy = false;
            DeleteDocument = false;
            DeleteDrawing = false;
        }

        public string Id { get; set; }
        public string SymbolCategory { get; set; }
        public bool UpdateFolderHierarchy { get; set; }
        public bool DeleteDocument { get; set; }
        public bool DeleteDrawing { get; set; }
    }
}
