/*
 * Makes an opened design the active one and shows it in a tab. It registers the design and its CAD
 * control on the app, adds the control as a tab document with caption, tooltip and a tag pair of
 * actions and design id, and swaps the design's object tree and its project's share tree into
 * their containers. Last, it wires events, gives the grid layer the app, applies toolbar snap
 * states and the cursor style, and zooms to the document.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.ExtendLayer;
using Lemonade;
using ZenbeNex;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace ProjectSystem
{
	class TabViewActivator : IProjectAction
    {
		private readonly IApp _app;
		private readonly ICircuitDesign _icd;
		private readonly DiagramActions _diagramActions;

        public TabViewActivator(IApp app, ICircuitDesign icd, DiagramActions das)
		{
			_app = app;
			_icd = icd;
			_diagramActions = das;
		}

		public bool Do()
		{
			if (_icd == null) return false;

			var cad = _icd.Presentor as CadControl;

			if (cad == null) return false;

			// The design becomes both active and live, and the CAD control takes the design id
			// here; the control's Name takes it too, further down.
			_app.ActiveDesign = _icd;
			_app.LiveDesigns.Add(_icd.Id, _icd);
			_app.ActiveCAD = cad;
			_app.ActiveCAD.Id = _icd.Id;

            var gui = (_app as AboveApp).Guis;

            // Tab changes are bracketed by BeginUpdate and EndUpdate so the view refreshes once.
            gui.TabView.BeginUpdate();

            var curTabViewDoc = gui.TabView.AddDocument(cad);

            var newTabDoc = curTabViewDoc as Document;

            var project = _icd.Project;

            if (newTabDoc != null && project != null)
            {
                var projectId = project.Id;
                var projectName = _app.ProjectTree.ProjectName(projectId);
                // The tooltip reads "project name:diagram name".
                newTabDoc.Tooltip = projectName + ":" + _icd.Name;
            }

            curTabViewDoc.Caption = _icd.Name;
            // UpdateUI in DiagramEditor finds this tab later by the design id in this pair.
            curTabViewDoc.Tag = new Pair<DiagramActions, string>(_diagramActions, _icd.Id);
            gui.TabView.ActivateDocument(cad);

            gui.TabView.EndUpdate();

            // 객체 트리 활성화.

            if (_icd.ObjectTree != null)
            {
                gui.ObjectTreeContainer.Controls.Clear();
                gui.ObjectTreeContainer.Controls.Add(_icd.ObjectTree.TreeGui);
            }

            if (_icd.Project != null)
            {
                // 공유 설계 트리 활성화.

                if (_icd.Project.ShareTree != null)
                {
                    gui.ShareTreeContainer.Controls.Clear();
                    gui.ShareTreeContainer.Controls.Add(_icd.Project.ShareTree.TreeGui);
                }
            }

            var cd = _icd.CDocument;
            var appID = AccessConfigService.AccessConfiguration.ActiveModule;

            // The share-tree and request activation run only in the Above module and only when the
            // design has a document.
            if (cd != null && appID.Equals(CommPackage.Apps.Above.ToString()))
            {
                (_app as AboveApp).ActivateShareTree(_icd, null);
                (_app as AboveApp).ActivateRequest(_icd);
            }

            _app.AddEvents(cad);

            SetAppOnGridLayer(cad);
            SetSnaps(cad);

            var options = (_app as AboveApp).Options;

            cad.CrossHairStyle = options.CursorStyle;

            cad.Name = _icd.Id;
            cad.Dock = DockStyle.Fill;

            // 활성화된 도면에 대해 줌 다큐멘트를 하는 순간.
            // AltoControl OnSizeChanged() 에서 
            // SendNotification(NotifySignal.EnterMovingScene); 이 실행되면서
            // 에러가 발생함. 하여,
            // 처음에 윈폼 트리가 생성 될 때도 아닌, 탭 뷰 다큐멘트 활성화 후.

            cad.ZoomDocumentArea();

			return true;
		}

        /// <summary>
        /// Hands the app to the first grid layer found; a control without a grid layer is left
        /// unchanged.
        /// </summary>
        private void SetAppOnGridLayer(CadControl cad)
        {
            CircuitGridLayer layerApp = null;

            foreach (var layer in cad.FigureContainer.Layers)
            {
                var ing = layer as CircuitGridLayer;

                if (ing != null)
                {
                    layerApp = ing;
                    break;
                }
            }

            if (layerApp != null)
            {
                layerApp.App = _app;
            }
        }

        /// <summary>
        /// Mirrors the checked state of the snap toolbar items onto this control. Negative keys are
        /// skipped, and the others are cast to a snap category. For example, a checked key 2 adds
        /// snap category 2 and an unchecked one removes it.
        /// </summary>
        private void SetSnaps(CadControl cad)
        {
            var gui = (_app as AboveApp).Guis;

            if (gui.BarCheckSnapItems == null) return;
            if (gui.BarCheckSnapItems.Count == 0) return;

            foreach (var kvp in gui.BarCheckSnapItems)
            {
                if (kvp.Key < 0)
                    continue;

                var snCate = (SnapPointCategory)kvp.Key;
                var isChecked = kvp.Value.Checked;

                if (isChecked)
                    cad.SnapController.AddSnap(snCate);
                else
                    cad.SnapController.RmvSnap(snCate);
            }
        }
	}
}
