using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Document;
using Simulation.UI;
using CommPackage;
using AccessConfigService;
using NetDataPkg;
using CircuitDesignPackage.Data;
using LocalizationPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Interface;

namespace ProjectSystem
{
    public class SimuationCmdMgr
    {
        private AppGuis _guis;
        private IApp _app;
        public SimuationCmdMgr(IApp app)
        {
            _guis = (app as AboveApp).Guis;
            _app = app;
        }
        
        public bool CircuitConnectionAnaylsis()
        {
            string text = GetTreeProjectId();
            // Projects and designs are read through the Simul module regardless of the active
            // module.
            ProjectDB projectPg = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDESC, text, CommPackage.Apps.Simul.ToString());
            if (projectPg == null) return false;

            Dictionary<string, DesignDB> dictionary = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.ProjectDESC, text, "DesignDB", CommPackage.Apps.Simul.ToString()); 
            if (dictionary == null) return false;

            FrmInfo frmInfo = new FrmInfo("Connection");
            frmInfo.Text = SimulationCol.SimulationRoutingInformation;
            frmInfo._app = _app;
            frmInfo._project = projectPg;
            frmInfo._designs = dictionary;
            string errmsg = frmInfo.CircuitConnectionAnaylsis();
            // Any non-empty error message means the analysis failed and the form is not shown.
            if (errmsg != "")
            {
                frmInfo = null; return false;
            }
            else
            {
                frmInfo.Show(_guis.ProjectPanel);
                return true;
            }
            
        }

        public bool CircuitSimulation()
        {
            string text = GetTreeProjectId();
            ProjectDB projectPg = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDESC, text, CommPackage.Apps.Simul.ToString());
            if (projectPg == null) return false;

            Dictionary<string, DesignDB> dictionary = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.ProjectDESC, text, "DesignDB", CommPackage.Apps.Simul.ToString()); 
            if (dictionary == null) return false;

            FrmInfo frmInfo = new FrmInfo("VoltageCurrent");
            frmInfo.Text = SimulationCol.SimulationVoltageDrop_WiringProtecion;
            frmInfo._app = _app; 
            frmInfo._project = projectPg;
            frmInfo._designs = dictionary; 
            string errmsg = frmInfo.CircuitSimulation();
            // Same rule as the connection analysis: the form is shown only when no error text
            // comes back.
            if (errmsg != "")
            {
                frmInfo = null; return false;
            }
            else
            {
                frmInfo.Show(_guis.ProjectPanel);
                return true;
            }
        }

        private string GetTreeProjectId()
        {
            int idx = 0;
            string tempProjectId = "";

            if (_guis.ProjectPanel.ProjectMainTree == null) return "";

            // An empty tree gives an empty id, and the later project lookup then finds nothing.
            if(_guis.ProjectPanel.ProjectMainTree.Nodes.Count() == 0) return "";

            foreach (TreeListNode temp in _guis.ProjectPanel.ProjectMainTree.Nodes)
            {
                if (temp.Level == 0)
                {
                    idx++;
                }
            }
            // When exactly one root project exists it is used directly, without needing a
            // selection.
            if(idx == 1)
            {
                if (_guis.ProjectPanel.ProjectMainTree.Nodes.First().Tag == null) return "";
                // The first node's tag must be a Project; any other type throws here.
                Project projectPg = (Project)_guis.ProjectPanel.ProjectMainTree.Nodes.First().Tag;
                tempProjectId = projectPg.Id;
            }
            else
            {
                // With several roots, the tree's selected project id is used, and empty means no
                // project is chosen.
                if (!("" == _guis.ProjectPanel.ProjectMainTree.SelectedProjectId))
                    tempProjectId = _guis.ProjectPanel.ProjectMainTree.SelectedProjectId;
                else
                    return "";

            }               
            return tempProjectId;
        }
    }

}
