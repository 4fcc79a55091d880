// Written from its caller because no file of the tree holds it: MainViewModel saves the layout of
// the module it leaves and restores the layout of the module it opens through it.
using System.Collections.Generic;
using System.IO;
using CircuitDesignPresentor.Mvc.ViewModel;

namespace CircuitDesignPresentor.Mvc.Services
{
    /// <summary>
    /// Keeps the main module's layout (ISupportModuleLayout) per workspace name in memory.
    /// </summary>
    public class WorkspaceService : IWorkspaceService
    {
        const string DefaultWorkspace = "Default";
        readonly IMainModule _mainModule;
        readonly Dictionary<string, byte[]> _layouts = new Dictionary<string, byte[]>();

        public WorkspaceService(IMainModule mainModule)
        {
            _mainModule = mainModule;
        }

        public void SetupDefaultWorkspace()
        {
            SaveWorkspace(DefaultWorkspace);
        }

        public void SaveWorkspace(string workspaceName)
        {
            var layout = _mainModule as ISupportModuleLayout;
            if (layout == null || workspaceName == null) return;
            using (var ms = new MemoryStream())
            {
                layout.SaveLayoutToStream(ms);
                _layouts[workspaceName] = ms.ToArray();
            }
        }

        /// <summary>
        /// Restores the layout saved under the name, or the default one when none was saved.
        /// </summary>
        public void RestoreWorkspace(string workspaceName)
        {
            var layout = _mainModule as ISupportModuleLayout;
            if (layout == null || workspaceName == null) return;
            byte[] data;
            if (!_layouts.TryGetValue(workspaceName, out data) && !_layouts.TryGetValue(DefaultWorkspace, out data)) return;
            using (var ms = new MemoryStream(data))
                layout.RestoreLayoutFromStream(ms);
        }

        /// <summary>
        /// Forgets the layout saved under the name and puts the default one back.
        /// </summary>
        public void ResetWorkspace(string workspaceName)
        {
            if (workspaceName == null) return;
            _layouts.Remove(workspaceName);
            RestoreWorkspace(workspaceName);
        }
    }
}
