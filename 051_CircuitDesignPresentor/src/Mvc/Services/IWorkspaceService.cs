/*
 * Workspace management: sets up the default workspace, and saves, restores or resets a workspace
 * by name.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IWorkspaceService
    {
        void SetupDefaultWorkspace();

        void SaveWorkspace(string workspaceName);

        void RestoreWorkspace(string workspaceName);

        void ResetWorkspace(string workspaceName);
    }
}
