/*
 * Opens the project view/edit action for the project that contains a given tree node. Do resolves
 * the node to its root project id and fetches that project document for the active module. A
 * missing project or a failed fetch is shown in a localized message box. Otherwise it builds the
 * title and hands the project to a Logic or MFG editor action, chosen by the active module name,
 * and returns that action's result.
 */
using System;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CommPackage;
using DevExpress.Utils.Commands;
using DevExpress.XtraBars;
using Lemonade;
using LocalizationPackage;
using NetDataPkg;
using DevExpress.XtraEditors;
using Localization;

namespace ProjectSystem
{
	class ProjectEditor : IProjectAction
	{
		IApp _app;
		string _nodeId;
		bool _canEditProjectSettings;

		public ProjectEditor(IApp app, string folderId, Boolean canEditProjectSettings)
		{
			_app = app;
			_nodeId = folderId;
			_canEditProjectSettings = canEditProjectSettings;
		}

		#region For Circuit
		public bool Do()
		{
			if (string.IsNullOrEmpty(_nodeId))
				return false;

			#region 1. To get Network Object
			string appName = AccessConfigService.AccessConfiguration.ActiveModule;

			string projectId = _app.ProjectTree.RootNodeId(_nodeId);

			bool isFail;
			MenuLocalizer locMan = _app.Localizer;
			ProjectDB networkProject = CircuitDesignPresentor.Network.NetObjGetter.FindOneDocumentWithError<ProjectDB>(Tables.Projects, projectId, appName, out isFail);
			
			// A missing project with no fetch error returns true after the message, while a fetch
			// error returns false.
			if (networkProject == null && !isFail)
			{
				string caption = locMan.GetCaption(MenuStrings.NoSelect_PROJECT);
				string text = locMan.GetCaption(MenuStrings.System_Caption);
				XtraMessageBox.Show(caption, text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}
			else if (isFail)
			{
				string caption = locMan.GetCaption(MenuStrings.FailGetDocument);
				string text = locMan.GetCaption(MenuStrings.Error_Text);
				XtraMessageBox.Show(caption, text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			#endregion

			string title = locMan.GetCaption(MenuStrings.Project_Caption) + " " + locMan.GetCaption(MenuStrings.ViewEdit);

			IProjectAction emptyAction = null;

			// Any module name other than Logic gets the MFG editor.
			if (appName.Equals(Apps.Logic.ToString()))
				emptyAction = new ProjectEditorLogic(_app, networkProject, title, _canEditProjectSettings);
			else
				emptyAction = new ProjectEditorMFG(_app, networkProject, title, _canEditProjectSettings);
			
			bool ret = emptyAction.Do();
			return ret;
		}
		#endregion
	}
}
