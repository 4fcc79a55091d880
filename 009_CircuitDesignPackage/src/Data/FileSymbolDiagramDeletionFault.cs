using MongoRepository;
using System;
using System.Linq;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// This class records fault for deleting FileSymbolDiagram Object.
    /// </summary>
    public class FileSymbolDiagramDeletionFault : IEntity
    {
        /// <summary>
        /// Symbol Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The Id starts empty instead of as a generated ObjectId, so it has to be set to the
        /// symbol Id before storing. All flags start false, meaning no cleanup step is pending
        /// until one is set.
        /// </summary>
        public FileSymbolDiagramDeletionFault()
        {
            this.Id = String.Empty;
            this.SymbolCategory = String.Empty;
            this.UpdateFolderHierarchy = false;
            this.DeleteDocument = false;
            this.DeleteDrawing = false;
        }

        /// <summary>
        /// This is to remove element SymbolCategory from costom toolbox.
        /// </summary>
        public string SymbolCategory { get; set; }

        public bool UpdateFolderHierarchy { get; set; }

        /// <summary>
        /// This is to delete .pdf version of document.
        /// </summary>
        public bool DeleteDocument { get; set; }

        /// <summary>
        /// This is to delete .szd version of diagram.
        /// </summary>
        public bool DeleteDrawing { get; set; }
    }
}
