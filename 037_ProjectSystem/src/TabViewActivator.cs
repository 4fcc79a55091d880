/*
 * Makes a circuit design the active, visible document. Do registers the design as active and live,
 * then adds its CadControl as a tabbed document with a caption, tooltip and tag. It swaps the
 * design's object tree and the project's share tree into their containers, and in the Logic module
 * activates the share tree and request panels. It then wires app events, hands the grid layer the
 * app, applies the ribbon's snap toggles and cursor style, names and docks the control, and zooms
 * to the document area.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CommPackage;
using Lemonade;
using ZenbeNex;
using System;
using ExtendLayer = CircuitDesignPresentor.ExtendLayer;

namespace ProjectSystem
{
    class TabViewActivator : IProjectAction
    {
        private readonly IApp _app = null;
        private readonly ICircuitDesign _icd = null;
        private readonly DiagramActions _diagramActions;

        public TabViewActivator(IApp app, ICircuitDesign icd, DiagramActions das)
        {
            _app = app;
            _icd = icd;
            _diagramActions = das;
        }

        #region IProjectAction 멤버

        ////    1. IDiagram 정보 와 CAD 설정
        ////       - ActiveDesign
        ////       - LiveDesigns에 추가
        ////    2. AppGuis.TabView에 추가
        ////       - 내용: _icd.Presentor (:CircuitPresentor) 가 CadControl 이어야함
        ////       - 설명: Caption = _icd.Name, Tag = Pair<DiagramActions, string>(_diagramActions, _icd.Id)
        ////    3. _icd.ObjectTree 가 있으면
        ////       - AppGuis.ObjectTreeContainer 를 비우고 (_icd.ObjectTree).TreeGui 추가 (ShareTree 도 같음)
        ////    4. _icd.CDocument 가 있고 ImportApp 모듈이면
        ////       - ShareTree, Request 활성화
        ////    5. App 에서 CadControl 이벤트 구독
        ////    6. SetAppOnGridLayer(cd); // 격자에 그림직접 배치하기 금지 시키는 부분
        ////    7. 스냅, CrossHairStyle 설정
        ////    8. Name, Dock 설정 : CadControl.Name = _icd.ID
        public bool Do()
        {
            if(_icd==null) return false;
            CadControl cd = _icd.Presentor as CadControl;
            if (cd == null) return false;

            _app.ActiveDesign = _icd;
            _app.LiveDesigns.Add(_icd.Id, _icd);
            _app.ActiveCAD = cd;
            _app.ActiveCAD.Id = _icd.Id;

            // The cast relies on the app being an AboveApp; Guis, Options and the activation calls
            // below all go through it.
            AppGuis guis = (_app as AboveApp).Guis;
            // BeginUpdate and EndUpdate bracket the add, caption, tag and activation, so the
            // tabbed view applies them as one batch.
            guis.TabView.BeginUpdate();

            DevExpress.XtraBars.Docking2010.Views.BaseDocument doc =
                guis.TabView.AddDocument(cd);

            DevExpress.XtraBars.Docking2010.Views.Tabbed.Document document = doc as DevExpress.XtraBars.Docking2010.Views.Tabbed.Document;
            var pj = _icd.Project;
            // The tooltip is set only for a tabbed Document whose design has a project, as the
            // project name from the project tree, a colon, and the design name.
            if (document != null && pj != null)
            {
                string projId = pj.Id;
                string projName = _app.ProjectTree.ProjectName(projId);
                document.Tooltip = projName + ":" + _icd.Name;                
            }

            doc.Caption = _icd.Name;
            doc.Tag = new Pair<DiagramActions, string>(
                _diagramActions, _icd.Id);

            guis.TabView.ActivateDocument(cd);
            guis.TabView.EndUpdate();

            if (_icd.ObjectTree != null)
            {
                // The container is cleared first so it holds only this design's tree GUI; a design
                // without an object tree leaves the previous tree in place.
                guis.ObjectTreeContainer.Controls.Clear();
                guis.ObjectTreeContainer.Controls.Add((_icd.ObjectTree).TreeGui);
            }

            if (_icd.Project != null)
            {
                if (_icd.Project.ShareTree != null)
                {
                    guis.ShareTreeContainer.Controls.Clear();
                    guis.ShareTreeContainer.Controls.Add((_icd.Project.ShareTree).TreeGui);
                }
            }
            

            var doc2 = _icd.CDocument;
            var moudle = AccessConfigService.AccessConfiguration.ActiveModule;
            // The share tree and request panels are activated only in the Logic module and only
            // when the design has a document.
            if (doc2 != null && moudle.Equals(Apps.Logic.ToString()))
            {
                (_app as AboveApp).ActivateShareTree(_icd, null);
                (_app as AboveApp).ActivateRequest(_icd); 
            }            

            _app.AddEvents(cd);
            SetAppOnGridLayer(cd);
            SetSnaps(cd);

            Options options = (_app as AboveApp).Options;
            cd.CrossHairStyle = options.CursorStyle;

            (cd as System.Windows.Forms.Control).Name = _icd.Id;
            (cd as System.Windows.Forms.Control).Dock = System.Windows.Forms.DockStyle.Fill;

            cd.ZoomDocumentArea();

            return true;
        }
        #endregion

        private void SetAppOnGridLayer(CadControl cad)
        {
            // Only the first CircuitGridLayer among the CAD's layers receives the app; if there is
            // none, nothing is set.
            ExtendLayer.CircuitGridLayer gridLayer = null;
            foreach (ILayer lay in cad.FigureContainer.Layers)
            {
                ExtendLayer.CircuitGridLayer cgLayer = lay as ExtendLayer.CircuitGridLayer;
                if (cgLayer != null)
                {
                    gridLayer = cgLayer;
                    break;
                }
            }

            if (gridLayer != null)
            {
                gridLayer.App = _app;
            }
        }

        private void SetSnaps(CadControl cad)  // 활성화된 다이어그램에서 스냅 점을 표시하는 함수
        {
            AppGuis guis = (_app as AboveApp).Guis;
            // A null or empty snap map leaves the CAD's snaps as they are.
            if (guis.BarCheckSnapItems == null) return;
            if (guis.BarCheckSnapItems.Count == 0) return;
                
            foreach (var iter in guis.BarCheckSnapItems)
            {
                // Negative keys are skipped. Every other key updates the CAD: checked items add
                // the snap and unchecked ones remove it, so the CAD follows each toggle and not
                // only the checked ones.
                if (iter.Key < 0) continue;

                SnapPointCategory category = (SnapPointCategory)iter.Key;

                bool setVal = iter.Value.Checked;
                if (setVal) cad.SnapController.AddSnap(category);
                else cad.SnapController.RmvSnap(category);
            }
        }
    }
}
