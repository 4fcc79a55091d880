/*
 * Dot-prefixed extensions, one each for project, folder, diagram and diagram-symbol deletion cases
 * and for project copy; all five differ.
 */
namespace CircuitDesignPackage.Data
{
    public class FileExtensions
    {
        public const string ProjectDeletionFaultFile = ".pdff";
        public const string FolderDeletionFaultFile = ".fdff";
        public const string DiagramDeletionFaultFile = ".ddff";
        public const string DiagramDeletionSymbolFaultFile = ".ddsff";
        public const string ProjectCopyFaultFile = ".pcff";
    }
}
