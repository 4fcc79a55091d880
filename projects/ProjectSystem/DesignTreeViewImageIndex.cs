// Written from its callers (037 ProjectTreeBuilder) because no file of the tree holds it: the state
// images of the project tree's nodes. The numbers are those the main trees set directly
// (DevxLogicMainTree, DevxSubMainTree: project 0, folder 1, diagram 2, diagram with item code 3).
namespace ProjectSystem
{
    public enum DesignTreeViewImageIndex
    {
        Project = 0,
        Folder_NotOpen = 1,
        Diagram = 2,
        Check = 3
    }
}
