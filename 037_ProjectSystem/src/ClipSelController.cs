/*
 * Spreads a given set of figures from the canvas to the other views. Toolbars are refreshed from
 * the figures, then the object tree selects nodes by the figures' UniqueName values. In the import
 * module, the share tree selects the object tree's resulting selected node ids and the app selects
 * matching request rows for the same ids.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using System.Windows.Forms;
using CommPackage;

namespace ProjectSystem
{
    class ClipSelController : ProjectAction, IProjectAction
    {
        #region field & prop
        List<IFigure> _figures = null;
        #endregion

        #region 생성
        public ClipSelController(IApp app, List<IFigure> figures) : base(app)
        {
            _figures = figures;
        }
        #endregion

        #region IProjectAction 멤버

        /// <summary>
        /// SetTxtUi runs before the checks, so toolbars are updated even when there is no active
        /// CAD or live design and the method returns false.
        /// </summary>
        public bool Do()
        {
            SetTxtUi();
            CadControl activeCAD = _app.ActiveCAD;
            if (activeCAD == null) return false;

            ICircuitDesign design = _app.FindLiveDesign(activeCAD.Name);
            if (design == null) return false;

            List<string> schmIds = SchmIds();

            /*1. objectTree와 연동 */
            if (design.ObjectTree != null)
                design.ObjectTree.SelectNodeBySchemIds(schmIds);

            /*2. 공유기와 연동 */
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (activeModule.Equals(Apps.ImportApp.ToString()))
            {
                // The share tree takes the object tree's selected node ids, so it depends on
                // SelectNodeBySchemIds having run above.
                if (design.Project != null && design.Project.ShareTree != null)
                    design.Project.ShareTree.SelectNodesByEntityIds(design.ObjectTree.SelectedNodeIds());

                _app.SelectRequestRowByFigureIds(design, schmIds);
            }                       
           
            return true;
        }

        /// <summary>
        /// Collects each figure's UniqueName in list order, keeping duplicates; these strings are
        /// what both trees and the request rows are matched against.
        /// </summary>
        private List<string> SchmIds()
        {
            List<string> ids = new List<string>();
            foreach (var fig in _figures)
            {
                ids.Add(fig.UniqueName);
            }

            return ids;
        }

        private void SetTxtUi()
        {
            _app.UpdateToolbarUIs(_figures);
        }
        #endregion
    }
}
