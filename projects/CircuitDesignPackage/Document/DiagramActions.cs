// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, in the order the callers first name them.
namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// Why a diagram tab is being activated (IApp.ActivateTab); kept in the tab's Tag with the
    /// design id.
    /// </summary>
    public enum DiagramActions
    {
        EditTabActivated,
        CREATED,
        Create,
        Open,
        FromDB,
        NEW_DIAGRAM,
        Activate,
        OpenDiagram,
        NewDiagram,
        LoadOn,
        SYM_MODIFY,
    }
}
