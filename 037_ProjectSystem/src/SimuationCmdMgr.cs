/*
 * Opens the simulation windows for a project chosen in the project panel tree. Each entry point
 * resolves the project id and loads that project's ProjectDB record and its DesignDB records from
 * the database named for the current domain and the ProjectSystem app. It then fills an FrmInfo
 * with them. The form's analysis method returns a string: an empty string means success and the
 * form is shown, owned by the project panel, while anything else returns false without showing it.
 * A missing project record also returns false.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;

using CommPackage;
using NetDataPkg;
using AccessConfigService;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignCommands;

using WW.Cad.Drawing;
using WW.Cad.Util;
using WW.CodeDom;
using WW.Math.Geometry;

using Lemonade;
using Lemonade.Core;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Cad; (no file declares this namespace)

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Insert; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Actions.FollowText; (no file declares this namespace)

// using Helper = CircuitDesignPresentor.Action.Helper; (no file declares this type)
using Simulation.UI;
using ProjectSystem;

namespace ProjectSystem
{
    public class SimuationCmdMgr
    {
        private AppGuis _guis;
        private CircuitDesignPackage.Document.IApp _app;

        public SimuationCmdMgr(CircuitDesignPackage.Document.IApp app)
        {
            // app must be an AboveApp; any other IApp makes the as-cast null, and this line then
            // throws a NullReferenceException.
            _guis = (app as AboveApp).Guis;
            _app = app;
        }

         public bool CircuitConnectionAnaylsis()
        {
            var id = GetTreeProjectId();            

            string databaseName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.ProjectSystem.ToString());
            var project = NetObjGetter.FindDocument<ProjectDB>(databaseName, CollectionNames.Project, id);
            // An empty or unknown id finds no project, and the method returns false before any
            // form is made.
            if (project == null) return false;

            var designs = NetObjGetter.FindDocuments<DesignDB>(databaseName, CollectionNames.Project, id, "DesignDB");

            // The form is built with the "Connection" mode string and its caption; a non-empty
            // result from its analysis cancels showing it.
            var frm = new FrmInfo("Connection");
            frm.Text = SimulationCol.SimulationRoutingInformation;
            frm._app = _app; frm._project = project; frm._designs = designs;
            var result = frm.CircuitConnectionAnaylsis();
            if (result != "")
            {
                frm = null;
                return false;
            }
            frm.Show(_guis.ProjectPanel);
            return true;
        }
        public bool CircuitSimulation()
        {
            var id = GetTreeProjectId();         

            string databaseName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.ProjectSystem.ToString());
            var project = NetObjGetter.FindDocument<ProjectDB>(databaseName, CollectionNames.Project, id);
            if (project == null) return false;

            var designs = NetObjGetter.FindDocuments<DesignDB>(databaseName, CollectionNames.Project, id, "DesignDB");

            // This follows the same flow as the connection analysis, with the "VoltageCurrent"
            // mode string.
            var frm = new FrmInfo("VoltageCurrent");
            frm.Text = SimulationCol.SimulationVoltageDrop_WiringProtecion;
            frm._app = _app; frm._project = project; frm._designs = designs;
            var result = frm.CircuitSimulation();
            if (result != "")
            {
                frm = null;
                return false;
            }
            frm.Show(_guis.ProjectPanel);
            return true;

        }

        private string GetTreeProjectId()
        {
            var tree = _guis.ProjectPanel.ProjectMainTree;
            int i = 0;
            string retId = "";
            if (tree == null) return "";
            if (tree.Nodes.Count() == 0) return "";
            // Counts the level-0 nodes among the tree's top nodes to tell a single-project tree
            // from a project list.
            foreach (TreeListNode subnode in tree.Nodes)
            {
                if (subnode.Level == 0)
                {
                    i++;
                }
            }
            // With exactly one root, its Tag must be a Project and its Id is returned; a null Tag
            // gives "". With any other count, for example 3 roots, the tree's SelectedProjectId is
            // used, and "" is returned when none is selected.
            if (i == 1)  //one project (only tree root)
            {
                if (tree.Nodes.First().Tag == null) return "";
                var project = (Project)tree.Nodes.First().Tag;
                retId = project.Id;
            }
            else        //projectlist
            {
                if (tree.SelectedProjectId != "")
                    retId = tree.SelectedProjectId;
                else
                    return "";
            }
            return retId;
        }
    }
}
