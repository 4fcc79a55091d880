/*
 * Edits the properties of an existing symbol design through a dialog and pushes the result to the
 * server and to any open views. Do takes the design Id from the constructor or from the hovered
 * level-2 tree node. It loads the document from the live designs or from the Document table, shows
 * the template or design dialog, and copies the edited fields into a new SymbolDocument. It then
 * sends one Update message holding that document and, when the name, view type or library Ids
 * changed, the rebuilt CVTree. Only after a non-negative handshake does it refresh the live CAD
 * view, the other live designs touched by the library link update, and the tree control. The
 * private helpers compute the library node diff, rewrite the CVTree node and redraw frame and
 * guide line figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Color;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using ProjectSystem.UI;
using ProjectSystem.Util;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using NetDataPkg;
using AccessConfigService;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using System.Data;
using DevExpress.XtraTreeList;
using System.Drawing;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Update;
using CircuitDesignPresentor.Controller;

namespace ProjectSystem.Action
{
    public class SymbolDiagramEditor
    {
        private readonly IApp _app;
        /// <summary>
        /// When empty, Do overwrites this with the hovered node's Id, so a second call on the same
        /// instance edits that same design.
        /// </summary>
        private string _designId;

        public SymbolDiagramEditor(IApp app, String designId = null)
        {
            _app = app;
            _designId = designId;
        }

        public bool Do()
        {
            // Returns false when the symbol project tree is not a DevxSymbolMainTree.
            DevxSymbolMainTree tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (tree == null) return false;

            // 若沒有指定designId則取用滑鼠指向的節點
            TreeListNode node = null;
            if (string.IsNullOrEmpty(_designId))
            {
                node = tree.HitNode;
                // Only level-2 nodes are designs; a root (level 0) or a node at any other level
                // cancels the edit.
                int lvl = tree.GetLevel(node);
                if (!lvl.Equals(2)) return false;
                _designId = tree.GetId(node);
            }
            else
            {
                // With an explicit Id the node is looked up instead; if it is not found, the check
                // below returns false.
                node = tree.GetNodeById(_designId);
            }
            if (String.IsNullOrEmpty(_designId) || node == null) return false;

            // 判斷原理圖是否開啟
            bool isLive = _app.LiveDesigns.ContainsKey(_designId);
            SymbolDocument origSymdoc = null;
            // An open design supplies its in-memory document; otherwise the document is fetched
            // from the Document table.
            if (isLive)
                origSymdoc = _app.LiveDesigns[_designId].SymDocument;
            else
                origSymdoc = NetObjGetter.FindOneDocument<SymbolDocument>(Tables.Document, _designId, Apps.CabinetLayout.ToString());
            if (origSymdoc == null) return false;
            // The category comes from the root node of this node's branch, not from the document,
            // and it chooses which dialog is shown.
            TreeListNode rotNode = tree.GetRootNode(node);
            int category = tree.GetCategory(rotNode);

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.CabinetLayout.ToString());

            // Edits go into a new SymbolDocument built from the original, and origSymdoc stays the
            // before state for every comparison below.
            SymbolDocument symdoc = new SymbolDocument(origSymdoc);
            Dictionary<string, SymbolDocument> otherUptSymDocs = new Dictionary<string, SymbolDocument>();
            if (category == SymbolType.模板)    //模板型態的圖紙
            {
                // The template dialog edits only name, sheet and view size; category, view type
                // and library Ids keep the values built from the original.
                FrmSymbolTemplate f = new FrmSymbolTemplate(origSymdoc.Name, category, origSymdoc.Sheet, isLive);
                f.Text = _app.Localizer.GetCaption(MenuStrings.design_symbol);
                if (f.ShowDialog() != DialogResult.OK) return false;

                symdoc.Name = f.GetDesignName;
                symdoc.Sheet = f.GetSheet;
                symdoc.ViewSize = f.GetViewSize;
            }
            else
            {
                FrmSymbolDesign fsd = new FrmSymbolDesign(category);
                fsd.Edit(origSymdoc);
                fsd.Text = _app.Localizer.GetCaption(MenuStrings.design_symbol);
                if (fsd.ShowDialog() != DialogResult.OK) return false;

                symdoc.Name = fsd.GetDesignName;
                symdoc.Sheet = fsd.GetSheet;
                symdoc.Category = fsd.GetCategory;
                symdoc.ViewSize = fsd.GetViewSize;
                symdoc.ViewType = fsd.GetViewType;
                symdoc.LibraryIds = fsd.GetLibraryIds;

                // Updates the links between the symbol and its libraries. Other symbol documents
                // that this changes are collected so that open designs can be given them after the
                // send.
                SymbolToLibraryLinkUpdator upd = new SymbolToLibraryLinkUpdator(msg, origSymdoc, symdoc);
                upd.Do();
                otherUptSymDocs = upd.OtherUpdatedSymbolDocuments;
            }

            // One Update query collects both the CVTree update and the document update, and both
            // go out in a single message.
            NetQuery uq = new NetQuery(Operations.Update);
            bool isSameName = origSymdoc.Name.Equals(symdoc.Name);
            bool isSameViewType = origSymdoc.ViewType.Equals(symdoc.ViewType);
            bool isSameLibraryIds = IsSameLibraryIds(origSymdoc.LibraryIds, symdoc.LibraryIds);
            Pair<List<CVTreeNode>, List<CVTreeNode>> changeLibNodePair = null;

            // The CVTree is only loaded and rebuilt when the name, view type or library Ids
            // differ; a change to sheet or view size alone skips this. A missing SymbolTree aborts
            // before anything is sent.
            if (!isSameName || !isSameViewType || !isSameLibraryIds)
            {
                CVTreeStructure cvt = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.CVTree, "SymbolTree", Apps.CabinetLayout.ToString());
                if (cvt == null) return false;
                // The diff is computed from the unmodified tree; UpdateCVTreeStructure then
                // applies it to cvt and queues the tree.
                changeLibNodePair = GetChangedLibNodePair(cvt, origSymdoc, symdoc);
                UpdateCVTreeStructure(uq, cvt, symdoc, changeLibNodePair);
            }

            NetObjAdder.AddUpdate<SymbolDocument>(symdoc, Tables.Document, uq);
            msg.Queries.Add(uq);

            MessageSender ms = new MessageSender(msg);
            // A null reply or a negative Handshake returns false before any client-side view or
            // tree is changed.
            NetMessage resMsg = ms.Send(true);
            if (resMsg == null || resMsg.Handshake < 0) return false;

            // 更新客戶端
            if (isLive)
            {
                // Sheet and view size are compared only for an open design, to decide which
                // figures need redrawing.
                bool isSameSheet = origSymdoc.Sheet.Equals(symdoc.Sheet);
                bool isSameViewSize = origSymdoc.ViewSize.Equals(symdoc.ViewSize);
                ICircuitDesign design = _app.LiveDesigns[symdoc.Id];
                // The live design takes the new document before its caption, frame and guide lines
                // are brought in line with it.
                design.SymDocument = symdoc;
                CadControl cad = design.Presentor as CadControl;
                List<AbstractAction> acts = new List<AbstractAction>();
                if (!isSameName) UpdateDocumentCaption(design.Id, symdoc.Name);
                if (!isSameSheet) UpdateTemplateFrame(cad, origSymdoc.Sheet, symdoc.Sheet);
                if (!isSameViewSize) UpdateGuideLine(cad, symdoc.ViewSize);

                // The edited design is saved at once; zooming and rendering come after all the
                // figure changes.
                _app.SaveDiagramsEnforceably(new List<string>() { design.Id }, true);
                cad.ZoomDocumentArea();
                cad.View.RenderAll();
            }

            foreach (KeyValuePair<string, SymbolDocument> pair in otherUptSymDocs)
            {
                // Only designs that are open get the other updated documents.
                if (!_app.LiveDesigns.ContainsKey(pair.Key)) continue;
                ICircuitDesign design = _app.LiveDesigns[pair.Key];
                design.SymDocument = pair.Value;
            }

            //Update here
            tree.SetCountName(_designId, symdoc.Name, symdoc.Holes.Count);
            tree.SetColumnValue(_designId, 3, symdoc.ViewType.ToString());
            // Null when no structural change was found. Otherwise the tree control gets the same
            // diff that was applied to the CVTree: removed nodes first, then appended nodes.
            if (changeLibNodePair != null)
            {
                foreach (CVTreeNode node1 in changeLibNodePair.FirstItem)
                {
                    CVTreeNode cvtNode = node1;
                    tree.RemoveNode(cvtNode.Id);
                }
                foreach (CVTreeNode node2 in changeLibNodePair.SecondItem)
                {
                    CVTreeNode cvtNode = node2;
                    tree.AppendNode(cvtNode, 9);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds nothing to the query when the document's node is not in the tree or nothing
        /// differs. An update is needed when the name differs, when the ViewType or NumberOfPins
        /// attribute is missing or different, or when the library diff is non-empty. For example, a
        /// node with NumberOfPins "4" and a document with 6 holes triggers an update.
        /// </summary>
        private void UpdateCVTreeStructure(NetQuery uq, CVTreeStructure cvt, SymbolDocument updatedSymdoc,
            Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair)
        {
            // 更新CVTreeStructure
            if (!cvt.Nodes.ContainsKey(updatedSymdoc.Id)) return;
            CVTreeNode node = cvt.Nodes[updatedSymdoc.Id];
            bool isUpdated = false;
            if (!node.Name.Equals(updatedSymdoc.Name)) isUpdated = true;

            string attr1 = CVTreeAttr.ViewType.ToString();
            string viewType = node.FindAttribute(attr1);
            if (viewType != null)
            {
                if (!viewType.Equals(updatedSymdoc.ViewType.ToString())) isUpdated = true;
            }
            else
            {
                isUpdated = true;
            }

            string attr2 = CVTreeAttr.NumberOfPins.ToString();
            string noOfPins = node.FindAttribute(attr2);
            int cnt = updatedSymdoc.Holes.Count;
            if (noOfPins != null)
            {
                if (!noOfPins.Equals(cnt.ToString())) isUpdated = true;
            }
            else
            {
                isUpdated = true;
            }

            if (changedLibNodePair.FirstItem.Count != 0 || changedLibNodePair.SecondItem.Count != 0)
                isUpdated = true;

            if (!isUpdated) return;

            // The node takes the new name and attributes; deleted library nodes are removed before
            // new ones are added, so a replaced node Id ends up present once.
            node.Name = updatedSymdoc.Name;
            node.AttributeAdder(attr1, updatedSymdoc.ViewType.ToString());
            node.AttributeAdder(attr2, cnt.ToString());
            cvt.RemoveNodes(changedLibNodePair.FirstItem);
            cvt.AddNodes(changedLibNodePair.SecondItem);
            NetObjAdder.AddUpdate<CVTreeStructure>(cvt, Tables.CVTree, uq);
        }

        private bool UpdateTemplateFrame(CadControl cad, CircuitSheet oldSheet, CircuitSheet uptSheet)
        {
            // Returns false without changes when there is no CAD control.
            if (cad == null) return false;
            // The old frame is drawn again from the old sheet, and the figure of the same geometry
            // is taken out for each of its figures.
            foreach (IFigure oldFig in new SheetFrameCreator(cad, oldSheet).Create())
            {
                // Only the default figures are searched, and only the first figure matching each
                // old frame figure is deleted; a frame figure with no match deletes nothing.
                IFigure same = cad.FigureContainer.DefaultFigures.FirstOrDefault(f => f.IsSameGeometry(oldFig));
                if (same != null) cad.FigureContainer.DeleteFigure(same);
            }
            SheetFrameCreator sfc = new SheetFrameCreator(cad, uptSheet);
            List<IFigure> figs = sfc.Create();
            // The new frame figures are added in place of the old ones.
            foreach (IFigure fig in figs)
            {
                cad.FigureContainer.AddFigure(fig);
            }
            // Returns true whenever a CAD control was given, whether or not old frame figures were
            // found.
            return true;
        }

        private bool UpdateGuideLine(CadControl cad, Size viewSize)
        {
            if (cad == null) return false;
            // A missing Guidelines layer is created as non-editable, so redrawing also works for a
            // document that never had one.
            ILayer layer = cad.FigureContainer.GetLayer(SymbolLayerCategory.Guidelines.ToString());
            if (layer == null)
            {
                layer = new DefaultLayer(cad, SymbolLayerCategory.Guidelines.ToString());
                layer.CanEditFigure = false;
                cad.FigureContainer.AddLayer(layer);
            }

            // 刪除原Layer的元件
            List<string> delFigIds = new List<string>();
            // Ids are gathered first and deleted in a second loop, so the layer's figure
            // collection is not changed while it is being enumerated.
            foreach (IFigure fig in layer.Figures)
            {
                delFigIds.Add(fig.UniqueName);
            }
            foreach (string id in delFigIds)
            {
                layer.DeleteFigure(id);
            }

            // 產生新的元件
            GuideLineCreator glc = new GuideLineCreator(cad, viewSize.Width, viewSize.Height, "mm");
            var cpdFig = glc.Create();
            // If no guide line figure is made, the method returns false and leaves the layer
            // empty.
            if (cpdFig == null) return false;
            layer.AddFigure(cpdFig);
            return true;
        }

        /// <summary>
        /// 更新Guis TabView上的Documents Caption
        /// </summary>
        /// <param name="diagramId">參考項目的專案圖Id</param>
        /// <param name="name">欲更新的名稱</param>
        /// <returns></returns>
        private bool UpdateDocumentCaption(string diagramId, string name)
        {
            if (string.IsNullOrEmpty(diagramId)) return false;
            if (string.IsNullOrEmpty(name)) return false;

            // Docked and floating documents are both searched; a document's Tag holds a Pair whose
            // second item is the diagram Id.
            AppGuis appGuis = (_app as AboveApp).Guis;
            List<BaseDocument> baseDocs = new List<BaseDocument>();
            baseDocs.AddRange(appGuis.TabView.Documents);
            baseDocs.AddRange(appGuis.TabView.FloatDocuments);

            foreach (BaseDocument bDoc in baseDocs)
            {
                Pair<DiagramActions, string> diaPair = bDoc.Tag as Pair<DiagramActions, string>;
                if (diaPair == null) continue;
                // Only the first matching document is renamed; the method returns false when none
                // matches.
                if (diaPair.SecondItem.Equals(diagramId))
                {
                    bDoc.Caption = name;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 透過比對原先的SymbolDocument和修改後的SymbolDocument來得到兩個CVTreeNode的List。前者是要刪掉的Node，後者是要新增的Node。
        /// </summary>
        /// <param name="cvt">取得原先的CVTreeNode</param>
        /// <param name="symDoc">原先的SymbolDocument</param>
        /// <param name="updatedSymDoc">修改後的SymbolDocument</param>
        /// <returns></returns>
        private Pair<List<CVTreeNode>, List<CVTreeNode>> GetChangedLibNodePair(
            CVTreeStructure cvt, SymbolDocument symDoc, SymbolDocument updatedSymDoc)
        {
            List<CVTreeNode> delCVTNodes = new List<CVTreeNode>();
            List<CVTreeNode> addCVTNodes = new List<CVTreeNode>();
            Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair =
                new Pair<List<CVTreeNode>, List<CVTreeNode>>(delCVTNodes, addCVTNodes);
            Dictionary<string, CVTreeNode> origLibDict = new Dictionary<string, CVTreeNode>();
            // The original library nodes are keyed by CVTree node Id. Libraries whose node is not
            // in the tree are dropped, and a repeated node Id keeps its first node.
            foreach (string libId in symDoc.LibraryIds.Keys)
            {
                string cvtNodeId = symDoc.GetLibraryNodeId(libId);
                CVTreeNode cvtNode = cvt.FindNode(cvtNodeId);
                if (cvtNode == null) continue;
                if (origLibDict.ContainsKey(cvtNodeId)) continue;
                origLibDict.Add(cvtNodeId, cvtNode);
            }

            Dictionary<string, CVTreeNode> uptLibDict = new Dictionary<string, CVTreeNode>();
            // Serial numbers come from the cached part library table for the entity type derived
            // from the edited category, with each row found by its library Id.
            int entType = TypeUtil.GetEntityTypeFromSymbolType(updatedSymDoc.Category);
            DataTable dt = MemCachedPartLib.LstDt(entType);
            foreach (string libId in updatedSymDoc.LibraryIds.Keys)
            {
                string cvtNodeId = updatedSymDoc.GetLibraryNodeId(libId);
                DataRow row = dt.Rows.Find(libId);
                string serialNo = MemCachedPartLib.CellValue<string>(dt, row, CommonCol.SerialNo);
                // Each new node is named by the serial number and carries the category, view type
                // and library Id, to be compared by node Id below.
                CVTreeNode cvtNode = new CVTreeNode(cvtNodeId, updatedSymDoc.Id, serialNo, 4)
                {
                    Catg = (int)updatedSymDoc.Category
                };
                cvtNode.AttributeAdder(CVTreeAttr.ViewType.ToString(), updatedSymDoc.ViewType.ToString());
                cvtNode.AttributeAdder(CVTreeAttr.LibId.ToString(), libId);
                uptLibDict.Add(cvtNodeId, cvtNode);
            }

            // The delete list is every original node whose Id is no longer among the updated ones.
            foreach (KeyValuePair<string, CVTreeNode> pair in origLibDict)
            {
                string cvtNodeId = pair.Key;
                CVTreeNode cvtNode = pair.Value;
                if (uptLibDict.ContainsKey(cvtNodeId)) continue;
                delCVTNodes.Add(cvtNode);
            }

            // The add list is every updated node that was not an original one. If the tree already
            // holds a node with that Id elsewhere, that node is deleted as well, so the addition
            // replaces it. For example, original {A} and updated {A, B} gives add [B], and delete
            // [B's old node] only if the tree has one. Nodes present on both sides are neither
            // removed nor re-added.
            foreach (KeyValuePair<string, CVTreeNode> pair in uptLibDict)
            {
                string cvtNodeId = pair.Key;
                CVTreeNode cvtNode = pair.Value;
                if (origLibDict.ContainsKey(cvtNodeId)) continue;
                CVTreeNode origCVTNode = cvt.FindNode(cvtNodeId);
                if (origCVTNode != null) delCVTNodes.Add(origCVTNode);
                addCVTNodes.Add(cvtNode);
            }
            return changedLibNodePair;
        }

        /// <summary>
        /// 檢查兩個LibraryIds是否擁有相同的值
        /// </summary>
        /// <param name="dict1">Dictionary一</param>
        /// <param name="dict2">Dictionary二</param>
        /// <returns>是否相同</returns>
        private bool IsSameLibraryIds(Dictionary<string, string> dict1, Dictionary<string, string> dict2)
        {
            // Different counts give false at once. With equal counts, the maps are the same only
            // if every key of dict1 has an equal value in dict2: {a:1} against {a:2} gives false,
            // and two empty maps give true.
            bool isSame = false;
            if (dict1.Count == dict2.Count)
            {
                isSame = true;
                string libid2;
                foreach (KeyValuePair<string, string> pair1 in dict1)
                {
                    if (dict2.TryGetValue(pair1.Key, out libid2))
                    {
                        if (libid2 != pair1.Value)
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
    }
}
