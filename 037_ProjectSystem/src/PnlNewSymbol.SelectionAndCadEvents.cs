/*
 * Part of a symbol editor panel: it builds style summaries for selected figures, maintains the
 * guide-line layer and sheet frame, renames and opens editor tabs, keeps the CV tree in step with
 * an updated symbol document, and routes CAD mouse and key events. The _activeDesign field ties
 * the parts together: TabViewActivator sets it, and the selection, mouse, key and property-panel
 * code reads it. GetGraphicInfos flattens figures into GraphicInfo entries that IsSameGraphic can
 * merge into one summary. GetChangedLibNodePair computes the library nodes to drop and add, and
 * UpdateCVTreeStructure applies that pair and saves the tree.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Gui.PropertyM;
// using CircuitDesignPresentor.Gui.PropertyP; (no file declares this namespace)
// using CircuitDesignPresentor.Manager; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraUserTab.ViewInfo;
using Digitalis.Drawing;
using Digitalis.GUI.Controls;
using Digitalis.Logging8;
// using DrawingTools; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Core; (no file declares this namespace)
// using ZenbeNex.Events; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.View.UndoService; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Pcb; (no file declares this namespace)
// using Lemonade.Resource; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Forms; (no file declares this namespace)
using MsgPack;
using NetDataAccess;
using NetDataPkg;
using ProjectSystem.Controller;
// using ProjectSystem.Data; (no file declares this namespace)
using ProjectSystem.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WW.Cad.Model.Tables;
// using static ProjectSystem.Data.FolderData; (no file declares this namespace)
// using Node = CircuitDesignPackage.Misc.Node; (no file declares this type)

namespace ProjectSystem
{
    /* 2016.08.30
     * 심볼 편집기 (합성 및 분리 심볼 공용)
     * */
    public partial class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        #region Methods

        /// <summary>
        /// 그래픽 정보 + 폰트 정보 생성
        /// </summary>
        /// <param name="figGraphicInfos"></param>
        /// <returns></returns>
        GraphicInfo IsSameGraphic(List<GraphicInfo> figGraphicInfos)
        {
            // Expects a non-empty list, since the first entry is the reference for each comparison
            // and is read through First.
            List<GraphicInfo> gInfos = figGraphicInfos;

            // Colors are compared channel by channel on R, G and B only, so two colors that differ
            // only in alpha count as the same.
            var isSameColorR = gInfos.All(f => f.Color.R == gInfos.First().Color.R);
            var isSameColorG = gInfos.All(f => f.Color.G == gInfos.First().Color.G);
            var isSameColorB = gInfos.All(f => f.Color.B == gInfos.First().Color.B);

            var isSameFColorR = gInfos.All(f => f.FillColor.R == gInfos.First().FillColor.R);
            var isSameFColorG = gInfos.All(f => f.FillColor.G == gInfos.First().FillColor.G);
            var isSameFColorB = gInfos.All(f => f.FillColor.B == gInfos.First().FillColor.B);

            var isSameSize = gInfos.All(f => f.Size == gInfos.First().Size);
            var isSameFontFamily = gInfos.All(f => f.Font.FontFamily == gInfos.First().Font.FontFamily);
            var isSameFontStyle = gInfos.All(f => f.Font.FontStyle == gInfos.First().Font.FontStyle);
            var isSameDashstyle = gInfos.All(f => f.Dashstyle == gInfos.First().Dashstyle);

            // Type is true for text entries, so this holds only when every entry is text.
            var isHaveText = gInfos.All(f => f.Type);

            // Each property starts at the GraphicInfo default and is copied from the first entry
            // only when all entries agree. For example, two figures with thickness 1 and 2 leave
            // Size at its default while a shared red color is kept.
            GraphicInfo gInfo = new GraphicInfo();

            if (isSameColorR && isSameColorG && isSameColorB)
                gInfo.Color = gInfos.First().Color;

            if (isSameFColorR && isSameFColorG && isSameFColorB)
                gInfo.FillColor = gInfos.First().FillColor;

            if (isSameSize)
                gInfo.Size = gInfos.First().Size;

            if (isSameFontFamily)
                gInfo.Font.FontFamily = gInfos.First().Font.FontFamily;

            if (isSameFontStyle)
                gInfo.Font.FontStyle = gInfos.First().Font.FontStyle;

            if (isSameDashstyle)
                gInfo.Dashstyle = gInfos.First().Dashstyle;

            if (isHaveText)
                gInfo.Type = true;

            return gInfo;
        }

        /// <summary>
        /// GraphicInfo 생성
        /// </summary>
        /// <param name="figs"></param>
        /// <returns></returns>
        List<GraphicInfo> GetGraphicInfos(List<IFigure> figs)
        {
            // Stays null on the two early exits, so callers get null rather than an empty list for
            // null or empty input.
            List<GraphicInfo> graphicInfos = null;

            if (figs == null) return null;
            if (figs.Count == 0) return null;

            graphicInfos = new List<GraphicInfo>();

            foreach (IFigure fig in figs)
            {
                GraphicInfo gif = new GraphicInfo();

                // Compound figures are flattened by recursion, so their children produce entries
                // of their own and the compound adds none.
                if (fig is CompoundFigure)
                {
                    CompoundFigure cpd = fig as CompoundFigure;

                    graphicInfos.AddRange(GetGraphicInfos(cpd.Figures));
                }
                else if (fig is BackFillTextFigure || fig is TextFigure)
                {
                    IText txt = fig as IText;

                    // A figure that passes the type test but does not expose IText makes the whole
                    // call return null, discarding entries already collected.
                    if (txt == null) return null;

                    gif.UniqueName = fig.UniqueName;
                    gif.Color = txt.FillColor;
                    // For text, Size holds the text height and Color holds the text fill color, so
                    // the same fields mean different things for text and other figures.
                    gif.Size = (float)txt.Height;
                    gif.Font.FontFamily = txt.FontFamilyName;
                    gif.Font.FontStyle = txt.FontStyle;
                    gif.Type = true;

                    gif.Figure = fig;

                    graphicInfos.Add(gif);
                }
                else
                {
                    gif.UniqueName = fig.UniqueName;
                    gif.Color = fig.StrokeColor;
                    // Shape entries take stroke color, fill color, thickness and dash style. Text
                    // entries never set FillColor or Dashstyle.
                    gif.FillColor = GetFillColor(fig);
                    gif.Size = fig.StrokeThickness;
                    gif.Dashstyle = fig.StrokeDashStyle;
                    gif.Figure = fig;

                    graphicInfos.Add(gif);
                }
            }

            // True when at least one entry is a non-text figure.
            bool haveText = graphicInfos.Any(i => !i.Type);

            // In a mixed selection the text entries are dropped and only shapes remain. For
            // example, one rectangle plus one label leaves just the rectangle entry. Text entries
            // survive only when every figure is text.
            if (haveText)
                graphicInfos.RemoveAll(x => x.Type == true);

            return graphicInfos;
        }

        /// <summary>
        /// 도형의 채우기 색상 생성
        /// </summary>
        /// <param name="fig"></param>
        /// <returns></returns>
        Color GetFillColor(IFigure fig)
        {
            // Color.Empty is the result for any figure that is not one of the four filled shape
            // types checked below.
            Color fillColor = Color.Empty;

            if (fig is FillRectFigure)
                fillColor = ((FillRectFigure)fig).FillColor;

            if (fig is FillCircleFigure)
                fillColor = ((FillCircleFigure)fig).FillColor;

            if (fig is FillEllipseFigure)
                fillColor = ((FillEllipseFigure)fig).FillColor;

            if (fig is FillPolylineFigure)
                fillColor = ((FillPolylineFigure)fig).FillColor;

            return fillColor;
        }

        /// <summary>
        /// 컨텍스트 메뉴 보여주기
        /// </summary>
        /// <param name="location"></param>
        void CxtMenuShower(System.Drawing.Point location)
        {
        }

        /// <summary>
        /// 편집기 실행 가능 여부
        /// </summary>
        /// <returns></returns>
        bool CanShow()
        {
            // Returns true only when there is an active design, its presentor is a
            // ZenbeNex.CadControl, and that control is in selection mode.
            if (_activeDesign == null)
                return false;
            ZenbeNex.CadControl cad = _activeDesign.Presentor as ZenbeNex.CadControl;
            if (cad == null)
                return false;

            return cad.IsSelectionMode;
        }

        /// <summary>
        /// 선택 영역 초기화
        /// </summary>
        /// <param name="ActiveCad"></param>
        public bool ClearSelControllerDo(CadControl ActiveCad)
        {
            // Returns false when no control is given or no design is active. Otherwise it clears
            // the design's per-wire minimum-distance segment map and any object-tree selection.
            CadControl cad = ActiveCad;
            if (cad == null)
                return false;

            ICircuitDesign diagram = _activeDesign;
            if (diagram == null)
                return false;

            List<IFigure> selFigs = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);

            diagram.MinDistSegmentIdPerWireSchm.Clear();

            if (diagram.ObjectTree != null)
                diagram.ObjectTree.ClearSelect();

            return true;
        }

        /// <summary>
        /// 특정 도형을 선택
        /// </summary>
        /// <param name="figure"></param>
        public bool SelectControllerDo(IFigure figure)
        {
            // With more than one figure selected, the tree is asked to select in multi-select
            // mode.
            CadControl cad = _activeDesign.Presentor as CadControl;
            if (cad == null || figure == null)
                return false;

            bool multiSelMode = false;

            if (cad.SelectionService.SelectionFigures.Count > 1)
                multiSelMode = true;

            List<IFigure> selFigs = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);

            // The toolbar is refreshed from the current selection before the object tree is
            // updated.
            _app.UpdateToolbarUIs(selFigs);

            ICircuitDesign diagram = _activeDesign;
            if (diagram == null)
                return false;

            string findNodeId = string.Empty;
            if (diagram.ObjectTree != null)
                diagram.ObjectTree.SelectNodeBySchemId(figure.UniqueName, multiSelMode, out findNodeId);

            return true;
        }

        /// <summary>
        /// 가이드 라인 업데이트
        /// </summary>
        /// <param name="cad"></param>
        /// <param name="viewSize"></param>
        /// <returns></returns>
        bool UpdateGuideLine(CadControl cad, Size viewSize)
        {
            if (cad == null)
                return false;

            // The guide layer is looked up by the name of SymbolLayerCategory.Guide. If it is
            // absent, it is created with figure editing turned off, so guide lines cannot be
            // edited like symbol figures.
            ILayer lr = cad.FigureContainer.GetLayer(SymbolLayerCategory.Guide.ToString());
            if (lr == null)
            {
                lr = new DefaultLayer(cad, SymbolLayerCategory.Guide.ToString(), true);
                lr.CanEditFigure = false;
                cad.FigureContainer.AddLayer(lr);
            }

            // Ids are gathered first and deleted in a second loop, so the layer's figure
            // collection is not changed while it is being enumerated.
            List<string> figIds = new List<string>();
            foreach (var fig in lr.Figures)
            {
                figIds.Add(fig.UniqueName);
            }
            foreach (var figId in figIds)
            {
                lr.DeleteFigure(figId);
            }

            // The guide grid is rebuilt at the view's width and height in "mm". If the creator
            // returns null, the method returns false with the layer already emptied.
            GuideLineCreator glc = new GuideLineCreator(cad, viewSize.Width, viewSize.Height, "mm");
            CompoundFigure gdlFigs = glc.Create();
            if (gdlFigs == null)
                return false;

            lr.AddFigure(gdlFigs);

            return true;
        }

        /// <summary>
        /// 시트 프레임 도형 추가
        /// </summary>
        /// <param name="cad"></param>
        /// <param name="oldSheet"></param>
        /// <param name="uptSheet"></param>
        /// <returns></returns>
        bool UpdateTemplateFrame(CadControl cad, CircuitSheet oldSheet, CircuitSheet uptSheet)
        {
            // Returns false only when there is no control. Otherwise it returns true, whether or
            // not any old frame figure was found.
            if (cad == null)
                return false;

            // The old frame is drawn again from the old sheet, and the figure of the same geometry
            // is taken out for each of its figures, so the new frame takes its place.
            foreach (var oldFig in new SheetFrameCreator(cad, oldSheet).Create())
            {
                var same = cad.FigureContainer.DefaultFigures.FirstOrDefault(f => f.IsSameGeometry(oldFig));
                if (same != null)
                    cad.FigureContainer.DeleteFigure(same);
            }

            // The new frame figures go to the container's default target through AddFigure, the
            // same place the removed ones were searched in.
            SheetFrameCreator sfc = new SheetFrameCreator(cad, uptSheet);
            List<IFigure> ldSybFigs = sfc.Create();

            foreach (var ldSynFig in ldSybFigs)
            {
                cad.FigureContainer.AddFigure(ldSynFig);
            }

            return true;
        }

        /// <summary>
        /// 편집기 이름 변경
        /// </summary>
        /// <param name="diagramId"></param>
        /// <param name="name"></param>
        bool UpdateDocumentCaption(string diagramId, string name)
        {
            // Fails on an empty id or name, so a tab can never be given an empty caption here.
            if (string.IsNullOrEmpty(diagramId))
                return false;
            if (string.IsNullOrEmpty(name))
                return false;

            AppGuis guis = _app.Guis;
            // Docked and floating documents are searched together, so a document torn off into a
            // floating window is still found.
            List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> docs = new List<DevExpress.XtraBars.Docking2010.Views.BaseDocument>();
            docs.AddRange(guis.TabView.Documents);
            docs.AddRange(guis.TabView.FloatDocuments);
            foreach (DevExpress.XtraBars.Docking2010.Views.BaseDocument doc in docs)
            {
                // Only documents tagged with a Pair whose second item is the diagram id qualify.
                // The first match is renamed and the search stops, and false means no such
                // document exists.
                Pair<DiagramActions, string> tag = doc.Tag as Pair<DiagramActions, string>;
                if (tag != null)
                {
                    if (tag.SecondItem.Equals(diagramId))
                    {
                        doc.Caption = name;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// CV 트리 구조 갱신
        /// 없는 부분 추가, 있는 부분 변경, 라이브러리 부품 정보 변경 부분 모두 체크해서 수정해주어야 한다.
        /// </summary>
        void UpdateCVTreeStructure(NetMessage nm, string dbName, CVTreeStructure cvt, SymbolDocument updatedSymdoc, Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair)
        {
            // Symbols with no node in the tree are left alone. Nothing is added for them here.
            if (!cvt.Nodes.ContainsKey(updatedSymdoc.Id))
                return;

            CVTreeNode olderSymNode = cvt.Nodes[updatedSymdoc.Id];

            // The node is stale if any of these hold: the name differs; the ViewType attribute is
            // missing or differs; the HoleCount attribute is missing or differs; or library nodes
            // changed. For example, a stored HoleCount of "4" against a document with 6 holes
            // gives "6" versus "4", so the node is refreshed.
            bool isOlder = false;
            if (!olderSymNode.Name.Equals(updatedSymdoc.Name))
                isOlder = true;
            string attr_view = CVTreeAttr.ViewType.ToString();
            string attrValue_view = olderSymNode.FindAttribute(attr_view);
            if (attrValue_view != null)
            {
                if (!attrValue_view.Equals(updatedSymdoc.ViewType.ToString()))
                    isOlder = true;
            }
            else
            {
                isOlder = true;
            }
            string attr_holeCount = CVTreeAttr.HoleCount.ToString();
            string attrValue_holeCount = olderSymNode.FindAttribute(attr_holeCount);
            int holeCount = updatedSymdoc.Holes.Count;
            if (attrValue_holeCount != null)
            {
                if (!attrValue_holeCount.Equals(holeCount.ToString()))
                    isOlder = true;
            }
            else
            {
                isOlder = true;
            }

            if (changedLibNodePair.FirstItem.Count != 0 || changedLibNodePair.SecondItem.Count != 0)
                isOlder = true;

            // When nothing differs the tree is not saved, which avoids a write for an unchanged
            // symbol.
            if (!isOlder)
                return;

            olderSymNode.Name = updatedSymdoc.Name;
            olderSymNode.AttributeAdder(attr_view, updatedSymdoc.ViewType.ToString());
            olderSymNode.AttributeAdder(attr_holeCount, holeCount.ToString());

            // The delete list can hold an existing node under the same id as a node in the add
            // list, so removal runs before the new nodes are added.
            cvt.RemoveNodes(changedLibNodePair.FirstItem);
            cvt.AddNodes(changedLibNodePair.SecondItem);

            // The whole CVTreeStructure document is saved through the net message, not just the
            // changed node.
            NetObjAdder.AddSaveSzDoc<CVTreeStructure>(nm, dbName, CollectionNames.C_CVTreeStructure, cvt, "CVTreeStructure", "SymbolTree");
        }

        /// <summary>
        /// 라이브러리 키값에 해당하는 부품정보 노드의 변동 부분을 비교함
        /// 기존에는 부품 테이블에서 검색을 하였으나
        /// 노드로만 변경하면 갱신된 경우에 변경된 부분이 보여지는 것을 알 수 있었음
        /// id값으로 들고 있는지 체크하고 attr 체크하면 되어서
        /// 원래 있던 CVTreeNode (필터 적용된) 비교해서 변경된 부분만 삭제, 생성하도록 변경
        /// </summary>
        Pair<List<CVTreeNode>, List<CVTreeNode>> GetChangedLibNodePair(CVTreeStructure cvt, SymbolDocument symDoc, SymbolDocument updatedSymDoc)
        {
            // Returns a pair whose first list holds nodes to remove and whose second list holds
            // nodes to add. UpdateCVTreeStructure consumes the pair in that order.
            List<CVTreeNode> delNodes = new List<CVTreeNode>();
            List<CVTreeNode> addNodes = new List<CVTreeNode>();
            Pair<List<CVTreeNode>, List<CVTreeNode>> nodePair = new Pair<List<CVTreeNode>, List<CVTreeNode>>(delNodes, addNodes);

            Dictionary<string, CVTreeNode> oldLibNodeDict = new Dictionary<string, CVTreeNode>();
            // Old library nodes come from the tree itself, found through the ids of the previous
            // document. Ids with no node in the tree, and duplicate node ids, are skipped.
            foreach (string partLibId in symDoc.LibraryIds.Keys)
            {
                string libNodeId = symDoc.GetLibraryNodeId(partLibId);
                CVTreeNode oldLibNode = cvt.FindNode(libNodeId);
                if (oldLibNode == null)
                    continue;

                if (oldLibNodeDict.ContainsKey(libNodeId))
                    continue;

                oldLibNodeDict.Add(libNodeId, oldLibNode);
            }

            Dictionary<string, CVTreeNode> updatedLibNodeDict = new Dictionary<string, CVTreeNode>();
            var symType = TypeUtil.GetEntityTypeFromSymbolType(updatedSymDoc.Category);
            // New nodes are built from the cached part table for the symbol's entity type, which
            // gives each library node its part number as its name.
            DataTable partDt = MemCachedPartLib.LstDt(symType);

            foreach (string partLibId in updatedSymDoc.LibraryIds.Keys)
            {
                string libNodeId = updatedSymDoc.GetLibraryNodeId(partLibId);
                if (updatedLibNodeDict.ContainsKey(libNodeId))
                    continue;

                // Rows.Find looks the part id up by the table's primary key, so the cached table
                // must have one.
                DataRow dr = partDt.Rows.Find(partLibId);
                var partNum = MemCachedPartLib.CellValue<string>(partDt, dr, CircuitDesignPackage.Data.CommonCol.PartNumber);

                // Each new node is created at the LibraryDocument level with the symbol id, and
                // carries the category, view type and part id as attributes.
                CVTreeNode updatedNode = new CVTreeNode(libNodeId, updatedSymDoc.Id, partNum, (int)MainTreeLevel.LibraryDocument);
                updatedNode.Catg = (int)updatedSymDoc.Category;

                updatedNode.AttributeAdder(CVTreeAttr.ViewType.ToString(), updatedSymDoc.ViewType.ToString());
                updatedNode.AttributeAdder(CVTreeAttr.PartId.ToString(), partLibId);

                updatedLibNodeDict.Add(libNodeId, updatedNode);
            }

            // Diffing is by node id only. For example, old {A, B} and new {B, C} give A to delete
            // and C to add, while B stays untouched even if its part number changed.
            foreach (var old in oldLibNodeDict)
            {
                string libNodeId = old.Key;
                CVTreeNode oldNode = old.Value;

                if (updatedLibNodeDict.ContainsKey(libNodeId))
                    continue;
                delNodes.Add(oldNode);
            }

            foreach (var updated in updatedLibNodeDict)
            {
                string libNodeId = updated.Key;
                CVTreeNode updatedNode = updated.Value;

                if (oldLibNodeDict.ContainsKey(libNodeId))
                    continue;

                // A node with this id may already be in the tree even though the old document did
                // not reference it. Such a node is queued for deletion so the new node replaces it
                // rather than duplicating it.
                CVTreeNode realNode = cvt.FindNode(libNodeId);
                if (realNode != null)
                    delNodes.Add(realNode);
                addNodes.Add(updatedNode);
            }

            return nodePair;
        }

        /// <summary>
        /// 두 라이브러리 딕셔너리 같은지 검사
        /// </summary>
        /// <param name="dict1"></param>
        /// <param name="dict2"></param>
        /// <returns></returns>
        bool IsSameLibraryIds(Dictionary<string, string> dict1, Dictionary<string, string> dict2)
        {
            // Equal counts plus every key of dict1 found in dict2 imply the same key set. For
            // example, {a:1, b:2} against {b:2, a:1} is true, and {a:1} against {a:2} is false.
            bool isSame = false;

            if (dict1.Count == dict2.Count)
            {
                isSame = true;

                foreach (var kvp in dict1)
                {
                    string val;

                    if (dict2.TryGetValue(kvp.Key, out val))
                    {
                        // Values are compared with string equality, which is case-sensitive.
                        if (val != kvp.Value)
                        {
                            isSame = false;
                            break;
                        }
                    }
                    else
                    {
                        isSame = false;
                        break;
                    }
                }
            }

            return isSame;
        }

        /// <summary>
        /// 탭뷰에 편집기 창 띄우기
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="init"></param>
        /// <param name="zoom"></param>
        void TabViewActivator(ICircuitDesign diagram, bool init = false, bool zoom = false)
        {
            if (diagram == null)
                return;

            // The design becomes the active one before anything else, because the handlers and
            // ActivateProperty read _activeDesign. It is also registered once in
            // _symbolLiveDesigns.
            _activeDesign = diagram;
            if (!_symbolLiveDesigns.ContainsKey(diagram.Id))
                _symbolLiveDesigns.Add(diagram.Id, diagram);
            CadControl Cad = diagram.Presentor as CadControl;

            // The mouse and key handlers are attached on each call with init set, so init belongs
            // only to the first time a design is shown; otherwise events would be handled twice.
            if (init)
            {
                Cad.MouseDown += new MouseEventHandler(CAD_MouseDown); // 마우스 input
                Cad.MouseUp += new MouseEventHandler(Cad_MouseUp);
                Cad.KeyDown += Cad_KeyDown;
            }

            // The document is added, captioned and tagged with the diagram id inside one update
            // batch.
            tabbedView1.BeginUpdate();
            DevExpress.XtraBars.Docking2010.Views.BaseDocument doc = tabbedView1.AddDocument(Cad);
            doc.Caption = diagram.Name;
            doc.Tag = diagram.Id;
            tabbedView1.ActivateDocument(Cad); // 여기서 SelectedPageChangedEx Event 발생
            tabbedView1.EndUpdate();

            // Zoom fits the view to the document area and is optional, for example when reopening
            // a tab that should keep its view.
            if (zoom)
                Cad.ZoomDocumentArea();

            // While the find form is open, the control behind the CAD property has its selection
            // mode restored and is fully redrawn.
            if (_frmSymbolFind != null && CAD != null)
            {
                CAD.View.RestoreSelectionMode();
                CAD.View.RenderAll(true);
            }

            // The property panel always ends in its non-pin state after a tab is shown.
            ActivateProperty(false);
        }

        /// <summary>
        /// 편집기에서 마우스다운 이벤트 체크
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CAD_MouseDown(object sender, MouseEventArgs e)
        {
            // Any tooltip shown with the R key is closed on the next click and released.
            if (toolTip != null)
            {
                toolTip.Hide();
                toolTip = null;
            }

            // The controller runs first, so the clicked figure read below is whatever the
            // selection service holds after the press.
            MouseDownControllerDo(e);

            CadControl cad = sender as CadControl;
            if (cad.SelectionService.ClickFigure == null)
            {
                ActivateProperty(false);
                return;
            }

            IFigure clickFigure = cad.SelectionService.ClickFigure;
            // An exact PinFigure type enables pin properties. Subclasses do not match this test
            // and fall through to the connection lookup.
            if (clickFigure.GetType() == typeof(PinFigure))
            {
                ActivateProperty(true);
                return;
            }

            SymbolDocument schSym = _activeDesign.SymDocument;
            if (schSym == null)
            {
                ActivateProperty(false);
                return;
            }

            // Otherwise the figure is treated as a schematic connection, matched by unique name,
            // whose parent id leads to a pin entity.
            SchmConn conn = schSym.SchematicConnMgr.Find<SchmConn>(clickFigure.UniqueName);
            if (conn == null)
            {
                ActivateProperty(false);
                return;
            }

            PinEntity pin = schSym.EntityMgr.Find<PinEntity>(conn.ParentId);
            // Pin properties are shown only when that parent exists and its runtime type name is
            // "PinFigure" or "PinEntity". Every other path turns them off.
            if (pin != null && (pin.GetType().Name == typeof(PinFigure).Name || pin.GetType().Name == "PinEntity"))
                ActivateProperty(true);
            else
                ActivateProperty(false);
        }

        /// <summary>
        /// 마우스 다운 컨트롤러 호출
        /// </summary>
        /// <param name="e"></param>
        void MouseDownControllerDo(MouseEventArgs e)
        {
            ICircuitDesign diagram = _activeDesign;
            if (diagram == null)
                return;

            // A right click while the property dock is hidden only shows a one-item menu that can
            // reopen the dock. Every other press, including a right click with the dock visible,
            // goes to the mouse controller.
            if (e.Button == MouseButtons.Right && !dock_pnl_property.Visible)
            {
                ContextMenuStrip menuStrip = new ContextMenuStrip();
                ToolStripMenuItem item1 = new ToolStripMenuItem("Show Properties");
                item1.Click += new EventHandler(ShowPropertyPanel_Click);
                menuStrip.Items.Add(item1);
                Control owner = this;
                // The menu is placed at the cursor position converted into this panel's
                // coordinates, because the menu is owned by the panel rather than by the CAD
                // control.
                System.Drawing.Point location = this.PointToClient(Cursor.Position);
                menuStrip.Show(owner, location);
            }
            else
                _sdmc.DownEvent(e, diagram);
        }

        /// <summary>
        /// 속성 패널 보이기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ShowPropertyPanel_Click(object sender, EventArgs e)
        {
            // Does nothing when the dock is missing or already visible. Otherwise it shows the
            // dock and resets it to non-pin properties.
            if (dock_pnl_property != null && !dock_pnl_property.Visible)
            {
                dock_pnl_property.Show();
                ActivateProperty(false);
            }
        }

        /// <summary>
        /// Forwards mouse-up to the same controller that handles mouse-down, but only while a
        /// design is active.
        /// </summary>
        void Cad_MouseUp(object sender, MouseEventArgs e)
        {
            ICircuitDesign diagram = _activeDesign;
            if (diagram == null)
                return;

            _sdmc.UpEvent(e, diagram);
        }

        private void Cad_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift combinations run none of these
            // commands.
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.Z)
                    this.Undo();
                if (e.KeyCode == Keys.Y)
                    this.Redo();
                if (e.KeyCode == Keys.S)
                    this.SaveDiagram();
                if (e.KeyCode == Keys.C)
                    this.CopyFigure();
                if (e.KeyCode == Keys.V)
                    this.PasteFigure();
                if (e.KeyCode == Keys.A)
                    this.SelectAllFigure();
            }
            else if (e.Modifiers == Keys.Alt)
            {
            }
            else if (e.KeyCode == Keys.R)
            {
                // Without Control or Alt held, R shows a tooltip for each selected figure. The
                // loop stops at the first null entry.
                IDictionary<string, ZenbeNex.IFigure> figs = _activeDesign.Presentor.SelectionService.SelectionFigures;

                if (figs.Count == 0) return;

                foreach (ZenbeNex.IFigure fig in figs.Values)
                {
                    if (fig == null)
                        return;
                    ShowToolTip(fig);
                }
            }
            else if (e.KeyCode == Keys.C)
            {
                // Plain C runs the hole number check, while Ctrl+C copies figures.
                CheckHoleNumber();
            }

            // Delete is checked outside the modifier chain, so it deletes figures with any
            // modifier held, including Ctrl+Delete.
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteFigure();
            }
        }
        #endregion Methods 
    }
}
