/*
 * Closes a project by removing its node from the app's project tree, and refuses while the project
 * still has live designs open.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using CacheDB;
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Log;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Gui;
using CommPackage;
using CommPackage.Basic.UserInfo;
using LocalizationPackage;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Gui.LeftTree;
using CircuitDesignPresentor.APIProcess;

namespace ProjectSystem
{
    class ProjectUnloader : IProjectAction
    {
        readonly IApp _app;
        readonly string _projectId;

        public ProjectUnloader(IApp app, string projectId)
        {
            _app = app;
            _projectId = projectId;
        }

        /// <summary>
        /// Returns false for an empty id or an unknown project. Returns true after the tree node is
        /// removed.
        /// </summary>
        public bool Do()
        {
            string access = AccessConfigService.AccessConfiguration.ActiveModule;

            if (string.IsNullOrEmpty(_projectId)) return false;
            // The project is found through _projectId, the same id as the node removed.
            IProject prj = _app.ProjectTree.FindProject(_projectId);


            if (prj == null) return false;
            // With designs still open, a localized message goes to the output and the tree stays
            // unchanged.
            if (!prj.EmptyLiveDesign)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.Please_Close_Live_Design_before_Project_Close);
                return false;
            }


            _app.ProjectTree.RemoveNode(_projectId);

            return true;
        }
    }
}
