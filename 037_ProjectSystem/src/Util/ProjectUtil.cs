using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CommPackage;

namespace ProjectSystem.Util
{
    public static class ProjectUtil
    {
        /// <summary>
        /// The design is removed from the app and its project first, so the count check below sees
        /// it gone. app must not be null. design may be null, in which case only the workspace
        /// reset runs, and only if no designs remain.
        /// </summary>
        public static void ClearAfterDesignDeleteOrClose(IApp app, ICircuitDesign design)
        {
            IProject prj = null;
            if (design != null)
            {
                app.LiveDesigns.Remove(design.Id);

                prj = design.Project;
                if (prj != null)
                {
                    // When this removes the project's last live design, the project's ActiveDesign
                    // and ShareTree are cleared.
                    prj.RmvLiveDesign(design.Id);

                    // 대표적인 상황은 Design을 Project 내에 추가한 이후에 project를 close해버리는 상황
                    if (prj.EmptyLiveDesign)
                    {
                        // 1. 프로젝트에 active.design이 없다
                        prj.ActiveDesign = null;

                        // 2. 프로젝트에 ShareTree가 없다
                        prj.ShareTree = null;
                    }
                }
            }

            if (app.LiveDesigns.Count == 0)
            {
                // app must be an AboveApp; any other type makes guis null here.
                AppGuis guis = (app as AboveApp).Guis;

                if (guis.PropertiesDockPanel.CanActivate)
                    guis.PropertiesDockPanel.Close();

                // 트리에 있는 노드 모두 삭제 
                guis.ObjectTreeContainer.Controls.Clear();

                // 공유트리 또는 request tree가 있다면 삭제 
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                {
                    // 공유트리가 있다면 삭제 
                    guis.ShareTreeContainer.Controls.Clear();
                    // Only the Logic module clears the share tree and hides the request
                    // panel. Other modules keep them as they are.
                    guis.RequestPanel.Visible = false;
                }
                

                
                app.SetStatus("");
                app.ClearCoordinateGuiStatus();

                // The active design and CAD are cleared last, after the GUI has been reset.
                app.ActiveDesign = null;
                app.ActiveCAD = null;
            }

           
        }

        /// <summary>
        /// Returns the nodes whose ParentNodeId is null or empty, in dictionary enumeration order,
        /// and an empty list for an empty manager. Every entity must be a DesignFolderNode, since
        /// the direct cast throws otherwise.
        /// </summary>
        public static List<DesignFolderNode> RootExtraction(EntityManager em)
        {
            List<DesignFolderNode> rst = new List<DesignFolderNode>();

            foreach (var item in em.Entities.Values)
            {
                DesignFolderNode node = (DesignFolderNode)item;
                if (string.IsNullOrEmpty(node.ParentNodeId))
                {
                    rst.Add(node);
                }
            }

            return rst;
        }
    }
}
