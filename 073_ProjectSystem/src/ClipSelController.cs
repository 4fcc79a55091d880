/*
 * Pushes a set of selected figures out to the rest of the UI. The toolbar is refreshed from the
 * figures first. Then the object tree of the live design behind the active CAD control is selected
 * by the figures' unique names. In the Chief module, the share tree and request rows follow that
 * selection.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using NetDataPkg;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CircuitDesignPackage;

namespace ProjectSystem
{
    internal class ClipSelController : ProjectAction, IProjectAction
    {
        private readonly List<IFigure> _figures;

        public ClipSelController(IApp app, List<IFigure> figures) : base(app)
        {
            _figures = figures;
        }

        /// <summary>
        /// Returns false when there is no active CAD control or no live design registered under its
        /// name. The toolbar is updated before these checks, so it changes even when false is
        /// returned.
        /// </summary>
        public bool Do()
        {
            SetTxtUi();

            CadControl cc = _app.ActiveCAD;
            if (cc == null)
                return false;
            ICircuitDesign design = _app.FindLiveDesign( cc.Name );
            if (design == null)
                return false;

            //트리의 스키매틱 개체 선택
            List<string> ids = SchmIds();
            if (design.ObjectTree != null)
                design.ObjectTree.SelectNodeBySchemIds(ids);

            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            // The share tree selection reads the object tree's currently selected node ids, so it
            // must run after the object tree selection above.
            if (module.Equals(CommPackage.Apps.Chief.ToString()))
            {
                // 트리의 요구사항&릴레이션 개체 선택
                if (design.Project != null && design.Project.ShareTree != null && design.ObjectTree != null)
                    design.Project.ShareTree.SelectNodesByEntityIds(design.ObjectTree.SelectedNodeIds());

                //작화도면의 커넥터 선택, 작화도면에서 트리로 이벤트를 다시 보내고 있어서 문제 발생
                _app.SelectRequestRowByFigureIds(design, ids);
            }

            return true;
        }
        private List<string> SchmIds()
        {
            List<string> schmIds = new List<string>();
            foreach (IFigure f in _figures)
            {
                schmIds.Add(f.UniqueName);
            }
            return schmIds;
        }

        private void SetTxtUi()
        {
            _app.UpdateToolbarUIs(_figures);
        }
    }
}
