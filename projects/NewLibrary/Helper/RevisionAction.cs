// Written from its caller (033 ConnectorPanel.SetPair: libraryRevision.Action = RevisionAction.Modify
// .ToString()) because no file of the tree declares it: the kind of change a library revision entry
// records. The names are the action strings the other revision entries of the tree write (Add,
// Modify, Delete, Create).
namespace NewLibrary.Helper
{
    public enum RevisionAction { Add, Modify, Delete, Create }
}
