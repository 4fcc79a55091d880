/*
 * Shared helpers for project state: clearing the app and the project after a design is closed or
 * deleted, and picking root folder nodes out of an entity manager.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using CircuitDesignCommands.ProjCommand;
using CircuitDesignPackage;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;

using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;

using DialogUI;
using LocalizationPackage;
using CommPackage;
using CircuitDesignPackage.Data;
using ProjectSystem.UI;
using PanelUI;
using CircuitDesignPackage.Entity.Request;

namespace ProjectSystem.Util
{
    public static class ProjectUtil
    {
        public static void ClearAfterDesignDeleteOrClose(
            IApp app, ICircuitDesign design)
        {
            IProject project = null;
            // A null design skips the removal steps, but the global clean-up below still runs if
            // no live designs remain.
            if (design != null)
            {
                app.LiveDesigns.Remove(design.Id);

                project = design.Project;

                if (project != null)
                {
                    project.RmvLiveDesign(design.Id);

                    //if empty project
                    if (project.EmptyLiveDesign)
                    {
                        // Once the project's last live design is gone, its active design and share
                        // tree are dropped.
                        project.ActiveDesign = null;

                        project.ShareTree = null;
                    }
                }
            }
            
            if(app.LiveDesigns.Count == 0)
            {
                // The app must be an AboveApp, or this cast throws.
                AppGuis cont = ((AboveApp)app).Guis;
                if(cont.PropertiesDockPanel.CanActivate)
                    cont.PropertiesDockPanel.Close();

                cont.ObjectTreeContainer.Controls.Clear();

                // The share tree container and the request panel are touched only under the
                // CircuitDesign module.
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CircuitDesign.ToString()) {
                    cont.ShareTreeContainer.Controls.Clear();
                    cont.RequestPanel.Visible = false;
                }

                app.SetStatus("");
                app.ClearCoordinateGuiStatus();

                app.ActiveDesign = null;
                app.ActiveCAD = null;
            }
        }

        /// <summary>
        /// Manager의 entitiy에서 부모가 없는 엔터티목록을 추출하는 함수.
        /// </summary>
        public static List<DesignFolderNode> RootExtraction(EntityManager em)
        {
            var result = new List<DesignFolderNode>();
            DesignFolderNode folderNode;

            foreach (var e in em.Entities.Values)
            {
                // Every entity in the manager must be a DesignFolderNode, or the cast throws.
                // Roots are the nodes with a null or empty ParentNodeId.
                folderNode = (DesignFolderNode)e;
                if (string.IsNullOrEmpty(folderNode.ParentNodeId))
                {
                    result.Add(folderNode);
                }
            }

            return result;
        }
    }
}
