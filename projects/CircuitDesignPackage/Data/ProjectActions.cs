// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name (IOHelper.WriteProjectCopyFault), in the order they name them.
namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// The project action during which a FileProjectCopyFault was written: a copy, a revision or
    /// an import of a project.
    /// </summary>
    public enum ProjectActions
    {
        Copy,
        Revise,
        Import,
    }
}
