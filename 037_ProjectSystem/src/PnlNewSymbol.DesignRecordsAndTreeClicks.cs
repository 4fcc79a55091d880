/*
 * Drives the symbol project panel's record flows: editing an existing symbol design's properties,
 * creating a new design, deleting one, renaming its diagram, opening diagrams from tree
 * double-clicks and previewing the focused node. Edit and create follow one path: a dialog gathers
 * values (a template dialog for the SelfTemplate category, a design dialog otherwise), and the
 * document save and tree-structure updates are queued on a single NetMessage. That message is sent
 * once, and open designs and the visible tree change only after the result is non-null with a
 * non-negative handshake. Shared state is _symbolLiveDesigns, keyed by design id, and the tabbed
 * view, whose documents carry the diagram id in Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using Localization;
using LocalizationPackage;

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Gui.PropertyM;

using ProjectSystem.Action;
using ProjectSystem.UI;

namespace ProjectSystem
{
    public partial class PnlNewSymbol : XtraUserControl
    {
        #region Record
        // 심볼 디자인 편집
        private void SymbolDiagramEditor(string designId = default(string))
        {
            var tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            // This method builds its database name from the configured domain and the SymbolEditor
            // app name, while the other methods below use the _dbName field.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            if (tree == null)
                return;

            // 새로운 심볼의 경우 TreeView 를 넘기지만 기존의 심볼을 수정하는 경우 tag 의 Id 로 수정되도록 로직 변경 20190819
            TreeListNode targetNode = null;
            // With no id passed in, the target is the node under the mouse, and it is accepted
            // only at SymbolDocument level. With an id, the node is looked up by that id instead.
            if (string.IsNullOrEmpty(designId))
            {
                targetNode = tree.HitNode;
                if (tree.GetLevel(targetNode) != (int)MainTreeLevel.SymbolDocument)
                    return;

                designId = tree.GetId(targetNode);
            }
            else
            {
                targetNode = tree.GetNodeById(designId);
            }

            // An empty id or a node not found in the tree ends the edit with nothing changed.
            if (string.IsNullOrEmpty(designId) || targetNode == null)
                return;

            SymbolDocument prevDoc = null;
            // When the design is open in a tab, its in-memory document is the base for the edit;
            // otherwise the stored document is loaded from the database.
            bool isExistLiveDesign = _symbolLiveDesigns.ContainsKey(designId);
            if (isExistLiveDesign)
                prevDoc = _symbolLiveDesigns[designId].SymDocument;
            else
                prevDoc = NetObjGetter.FindDocument<SymbolDocument>(dbName, CollectionNames.SymbolDocument, designId);

            if (prevDoc == null)
                return;

            // The category is read from the root of the target node's branch, and it decides which
            // dialog is shown below.
            TreeListNode categoryNode = tree.GetRootNode(targetNode);
            int category = tree.GetCategory(categoryNode);

            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // newDoc starts from prevDoc and then takes the dialog values, so prevDoc remains the
            // baseline for every comparison that follows.
            SymbolDocument newDoc = new SymbolDocument(prevDoc);
            Dictionary<string, SymbolDocument> otherUpdatedSymbolDocuments = new Dictionary<string, SymbolDocument>();
            // The SelfTemplate category edits only name, sheet and view size; its view type and
            // library ids stay as copied from prevDoc.
            if (category == (int)SymbolType.SelfTemplate)
            {
                FrmSymbolTemplate pageTemplateDlg = new FrmSymbolTemplate(prevDoc.Name, category, prevDoc.Sheet, isExistLiveDesign);
                pageTemplateDlg.Text = _app.Localizer.GetCaption(MenuStrings.ToolBoxDiagramEdit);
                if (pageTemplateDlg.ShowDialog() != DialogResult.OK)
                    return;

                newDoc.Name = pageTemplateDlg.GetDesignName;
                newDoc.Sheet = pageTemplateDlg.GetSheet;
                newDoc.ViewSize = pageTemplateDlg.GetViewSize;
            }
            else
            {
                FrmSymbolDesign symbolDesignDlg = new FrmSymbolDesign(category);
                symbolDesignDlg.Edit(prevDoc);
                symbolDesignDlg.Text = _app.Localizer.GetCaption(MenuStrings.ToolBoxDiagramEdit);
                if (symbolDesignDlg.ShowDialog() != DialogResult.OK)
                    return;

                // A renamed diagram is updated as soon as the dialog closes, before the message
                // below is sent, so the title figure in the drawing matches the new name.
                if (newDoc.Name != symbolDesignDlg.GetDesignName)
                {
                    updateDiagramName(newDoc.Id, newDoc.Name, symbolDesignDlg.GetDesignName);
                }

                newDoc.Name = symbolDesignDlg.GetDesignName;
                newDoc.Sheet = symbolDesignDlg.GetSheet;
                newDoc.Category = symbolDesignDlg.GetCategory;

                newDoc.ViewSize = symbolDesignDlg.GetViewSize;
                newDoc.ViewType = symbolDesignDlg.GetViewType;

                newDoc.LibraryIds = symbolDesignDlg.GetLibraryIds;

                // The link updater works from the shared message and the previous and new
                // documents. The other symbol documents it reports as changed are applied to open
                // designs only after the send succeeds.
                var symbol2LibLinkupdator = new SymbolToLibraryLinkUpdator(message, prevDoc, newDoc);
                symbol2LibLinkupdator.Do();
                otherUpdatedSymbolDocuments = symbol2LibLinkupdator.OtherUpdatedSymbolDocuments;
            }

            // 변경된 내용이 없을 경우
            bool isSameName = prevDoc.Name.Equals(newDoc.Name);
            // Name, view type and library ids decide whether the stored tree structure must be
            // rewritten. Sheet and view size matter only for an open design, further below.
            bool isSameViewType = prevDoc.ViewType.Equals(newDoc.ViewType);
            bool isSameLibraryIds = IsSameLibraryIds(prevDoc.LibraryIds, newDoc.LibraryIds);

            Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair = null;
            if (isSameName == false || isSameViewType == false || isSameLibraryIds == false)
            {
                // If the stored "SymbolTree" structure is missing, the method returns before the
                // message is sent, so the queued document save is not sent either.
                CVTreeStructure cvt = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "SymbolTree");
                if (cvt == null)
                    return;

                // FirstItem holds tree nodes to remove and SecondItem holds nodes to append; both
                // are applied to the visible tree at the end.
                changedLibNodePair = GetChangedLibNodePair(cvt, prevDoc, newDoc);
                UpdateCVTreeStructure(message, dbName, cvt, newDoc, changedLibNodePair);
            }

            //변경
            NetObjAdder.AddSaveSzDoc<SymbolDocument>(message, dbName, CollectionNames.SymbolDocument, newDoc, "SymbolDocument", "");

            // One send carries the document save plus any tree and link updates. A null result or
            // a negative handshake stops the method before any local state is touched.
            var sender = new MessageSender(message);
            var result = sender.Send(true);
            if (result == null || result.Handshake < 0)
                return;

            // For an open design, its document is swapped and only what changed is redrawn:
            // caption, template frame and guide line. The design is then saved at once.
            if (isExistLiveDesign)
            {
                var isSameSheet = prevDoc.Sheet.Equals(newDoc.Sheet);
                var isSameViewSize = prevDoc.ViewSize.Equals(newDoc.ViewSize);
                var design = _symbolLiveDesigns[newDoc.Id];
                design.SymDocument = newDoc;

                // 라이브 다이어그램과 다시 연결
                var cad = design.Presentor as CadControl;
                var actions = new List<AbstractAction>();

                if (isSameName == false)
                    UpdateDocumentCaption(design.Id, newDoc.Name);
                if (isSameSheet == false)
                    UpdateTemplateFrame(cad, prevDoc.Sheet, newDoc.Sheet);
                if (isSameViewSize == false)
                    UpdateGuideLine(cad, newDoc.ViewSize);

                // Forcing a save of the open design keeps its stored drawing in step with the
                // frame and guide line just changed on the canvas.
                SaveDiagramsEnforceably(new List<string> { design.Id }, true);

                cad.ZoomDocumentArea();
                // Only the mouse handlers are attached here, with no key handler. Any existing
                // subscription is removed first so each handler runs once per event.
                cad.MouseDown -= CAD_MouseDown;
                cad.MouseDown += CAD_MouseDown;
                cad.MouseUp -= Cad_MouseUp;
                cad.MouseUp += Cad_MouseUp;
                cad.View.RenderAll();
            }

            // Entries here replace the SymDocument of designs that are open, so those designs
            // match what the link updater saved.
            foreach (var updatedDoc in otherUpdatedSymbolDocuments)
            {
                if (_symbolLiveDesigns.ContainsKey(updatedDoc.Key) == false)
                {
                    // _symbolLiveDesigns는 unloaded된 라이브러리가 딕셔너리의 key로 남아있어 key가 현재 로드되지 않은 doc를 함부로 다루지 말것
                    continue;
                }

                var design = _symbolLiveDesigns[updatedDoc.Key];
                design.SymDocument = updatedDoc.Value;
            }

            // Update :
            //	문서이름	
            //	연결된 라이브러리 갯수
            tree.SetCountName(designId, newDoc.Name, newDoc.Holes.Count);
            // Column 3 of the tree row shows the view type. The line above refreshes the name and
            // the count, which is taken from newDoc.Holes.
            tree.SetColumnValue(designId, 3, newDoc.ViewType.ToString());

            // changedLibNodePair stays null when name, view type and library ids all matched, and
            // then the library nodes in the tree are left as they are.
            if (changedLibNodePair != null)
            {
                foreach (var node in changedLibNodePair.FirstItem)
                {
                    tree.RemoveNode(node.Id);
                }

                foreach (var node in changedLibNodePair.SecondItem)
                {
                    tree.AppendNode(node, (int)MainTreeImageIndex.SymbolPartItem);
                }
            }
        }

        //다이어그램 삭제
        private void DeleteDesign_Click(object sender, EventArgs e)
        {
            // Deletion is refused while the selected diagram has an entry in _symbolLiveDesigns.
            // Otherwise SymbolDiagramDeletor acts on the app's current selection.
            var selectedId = _app.SymbolProjectTree.SelectedId;

            if (_symbolLiveDesigns.ContainsKey(selectedId))
            {
                var warning = _app.Localizer.GetCaption(MenuStrings.AlertDelDiagramEditing);
                XtraMessageBox.Show(warning);
            }
            else
            {
                var deleteDesignAction = new SymbolDiagramDeletor(_app);
                var success = deleteDesignAction.Do();
            }
        }
        #endregion Record

        // 새로운 심볼 만들기
        private void NewSymbolDesignCreator(string rootId)
        {
            // rootId must name a node in the tree; that node's category chooses the dialog and
            // becomes the new document's ParentId.
            var tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (tree == null)
                return;

            var rootNode = tree.GetNodeById(rootId);
            if (rootNode == null)
                return;

            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);

            int category = tree.GetCategory(rootNode);

            var doc = new SymbolDocument() { ParentId = rootId };
            var otherUpdatedSymbolDocuments = new Dictionary<string, SymbolDocument>();
            if (category == (int)SymbolType.SelfTemplate)
            {
                // A new template has no name, no sheet and no open design yet, so it passes empty
                // string, null and false.
                var pageTemplateDlg = new FrmSymbolTemplate(string.Empty, category, null, false);
                pageTemplateDlg.Text = _app.Localizer.GetCaption(MenuStrings.NewSymbolDiagramCreate);
                if (pageTemplateDlg.ShowDialog() != DialogResult.OK)
                    return;

                doc.Name = pageTemplateDlg.GetDesignName;
                doc.Sheet = pageTemplateDlg.GetSheet;
                doc.ViewSize = pageTemplateDlg.GetViewSize;
            }
            else
            {
                var symbolDesignDlg = new FrmSymbolDesign(category);
                symbolDesignDlg.Text = _app.Localizer.GetCaption(MenuStrings.NewSymbolDiagramCreate);
                if (symbolDesignDlg.ShowDialog() != DialogResult.OK)
                    return;

                doc.Name = symbolDesignDlg.GetDesignName;
                doc.Sheet = symbolDesignDlg.GetSheet;
                doc.Category = symbolDesignDlg.GetCategory;
                doc.ViewSize = symbolDesignDlg.GetViewSize;
                doc.ViewType = symbolDesignDlg.GetViewType;

                // Only the keys of the dialog's library map are added to the document.
                doc.AddLibraryIds(symbolDesignDlg.GetLibraryIds.Keys);

                // The previous document is null because nothing existed before, so every selected
                // library counts as newly linked.
                var symbol2LibLinkupdator = new SymbolToLibraryLinkUpdator(message, null, doc);
                symbol2LibLinkupdator.Do();
                otherUpdatedSymbolDocuments = symbol2LibLinkupdator.OtherUpdatedSymbolDocuments;
            }

            // The new canvas gets its key handler as well as the mouse handlers before the creator
            // builds the design on it.
            var cad = new CadControl();

            cad.KeyDown += Cad_KeyDown;
            cad.MouseDown += CAD_MouseDown;
            cad.MouseUp += Cad_MouseUp;

            // The created design's Id serves as the tree node id, the drawing key and the parent
            // of the library nodes.
            var creator = new SymbolDiagramCreator(_app, doc, cad, category);
            var design = creator.Create();

            var container = design.Presentor.FigureContainer as BasicFigureContainer;

            // 생성된 문서 저장해준다.
            NetObjAdder.AddSaveSzDoc<SymbolDocument>(message, _dbName, CollectionNames.SymbolDocument, doc, "SymbolDocument", "");
            // The symbol document and the drawing's figure container are both queued on the same
            // message, and so reach the server together with the tree update.
            NetObjAdder.AddSaveSzDrawingDoc(message, _dbName, CollectionNames.Drawing, container, design.Id, "Symbol");

            // Without the stored tree structure the method returns before the send, so neither
            // queued save is sent.
            var cvt = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree");
            if (cvt == null)
                return;

            var insertNodes = new List<CVTreeNode>();
            // insertNodes gets one document-level node, then one library-level node for each
            // library id present in the part library table.
            var node2 = new CVTreeNode(design.Id, doc.ParentId, doc.Name, (int)MainTreeLevel.SymbolDocument);
            node2.Catg = category;
            node2.AttributeAdder(CVTreeAttr.SYMBOL_VIEW_TYPE.ToString(), doc.ViewType.ToString());
            insertNodes.Add(node2);

            // The symbol category maps to an entity type that selects the cached part library
            // table; ids not found in that table get no node.
            int entityType = TypeUtil.GetEntityTypeFromSymbolType(doc.Category);
            var dt = MemCachedPartLib.LstDt(entityType);

            var keys = doc.LibraryIds.Keys;
            foreach (var key in keys)
            {
                var row = dt.Rows.Find(key);
                if (row == null)
                    continue;

                // A library node that already exists in the stored structure is reparented to the
                // new design. Otherwise a new node is made with the part number as caption and the
                // library id as an attribute.
                var nodeId = doc.GetLibraryNodeId(key);
                var node = cvt.FindNode(nodeId);
                if (node == null)
                {
                    var partNumber = MemCachedPartLib.CellValue<string>(dt, row, CommonCol.PartNumber);
                    node = new CVTreeNode(nodeId, design.Id, partNumber, (int)MainTreeLevel.LibraryDocument);
                    node.Catg = category;
                    node.AttributeAdder(CVTreeAttr.SYMBOL_LIBRARY_ID.ToString(), key);
                }
                else
                {
                    node.ParentId = design.Id;
                }

                insertNodes.Add(node);
            }

            // The structure update adds insertNodes to the same message, so it is sent together
            // with the document and drawing saves.
            var cvtUpdator = new CVTreeStructureUpdate(message, cvt, insertNodes, _dbName);
            cvtUpdator.Add();

            var sender = new MessageSender(message);
            var result = sender.Send(true);
            if (result == null || result.Handshake < 0)
                return;

            // Applied only after a successful send, matching the edit path; ids without an open
            // design are skipped.
            foreach (var updatedDoc in otherUpdatedSymbolDocuments)
            {
                if (_symbolLiveDesigns.ContainsKey(updatedDoc.Key) == false)
                {
                    // _symbolLiveDesigns는 unloaded된 라이브러리가 딕셔너리의 key로 남아있어 key가 현재 로드되지 않은 doc를 함부로 다루지 말것
                    continue;
                }

                var design2 = _symbolLiveDesigns[updatedDoc.Key];
                design2.SymDocument = updatedDoc.Value;
            }

            // add tree
            foreach (var node in insertNodes)
            {
                // Example: a design with two found library ids gives three nodes. The document
                // node is appended as a counted folder, and each library node is removed by id and
                // then appended, so a reparented node moves rather than appears twice.
                if (node.Level == (int)MainTreeLevel.SymbolDocument)
                    tree.AppendCountNode(node, (int)MainTreeImageIndex.SymbolDocumentFolder);

                if (node.Level == (int)MainTreeLevel.LibraryDocument)
                {
                    tree.RemoveNode(node.Id);
                    tree.AppendNode(node, (int)MainTreeImageIndex.SymbolPartItem);
                }
            }

            // The tab shows a design freshly loaded from doc, not the one returned by the creator.
            var loader = new DiagramMsgPackLoaderSymbol<SymbolDocument>(_app, doc);
            var newDesign = loader.Load();
            TabViewActivator(newDesign);
        }

        #region DoubleClick
        //다이어그램의 이름 변경시 사용되기 때문에 분리만 함
        private void updateDiagramName(string libraryId, string prevName, string updateName)
        {
            // The id is used both as the key into _symbolLiveDesigns and as the tab Tag. An open
            // design gets its property panel, Name, docked and floating tab captions, and title
            // figure updated in memory only. A closed one is loaded, edited and saved here.
            if (_symbolLiveDesigns.ContainsKey(libraryId))
            {
                var doc = _symbolLiveDesigns[libraryId];
                _pnlProperty.updatePropertyName(updateName);
                doc.Name = updateName;
                // The caption of the tab that shows this diagram is updated.
                var tabDocs = new List<BaseDocument>();
                tabDocs.AddRange(tabbedView1.Documents);
                tabDocs.AddRange(tabbedView1.FloatDocuments);
                foreach (var tabDoc in tabDocs)
                {
                    if (libraryId.Equals(tabDoc.Tag as string))
                        tabDoc.Caption = updateName;
                }

                var cadControl = doc.Presentor as CadControl;
                var allFig = cadControl.FigureContainer.AllFigures;
                foreach (var fig in allFig)
                {
                    // The title figure is recognized by its runtime type name and its Tag text.
                    // Only the first match is changed because of the break.
                    if (fig.GetType().Name == "BackFillTextFigure" && fig.Tag != null && fig.Tag.ToString() == "SymbolDiagramAttributes")
                    {
                        var txtfig = fig as ZenbeNex.BackFillTextFigure;
                        txtfig.Text = updateName;
                        break;
                    }
                }
            }
            else
            {
                var document = NetObjGetter.FindDocument<SymbolDocument>(_dbName, CollectionNames.SymbolDocument, libraryId);
                var loader = new DiagramMsgPackLoaderSymbol<SymbolDocument>(_app, document);
                var design = loader.Load();

                var cadControl = design.Presentor as CadControl;
                var allFig = cadControl.FigureContainer.AllFigures;
                foreach (var fig in allFig)
                {
                    if (fig.GetType().Name == "BackFillTextFigure" && fig.Tag != null && fig.Tag.ToString() == "SymbolDiagramAttributes")
                    {
                        var txtfig = fig as ZenbeNex.BackFillTextFigure;
                        txtfig.Text = updateName;

                        // 저장
                        var saver = new SymbolDiagramSaver(null, design, false);
                        saver.Do();
                        break;
                    }
                }
            }
        }

        //다이어그램 라이브러리 편집
        private void SymbolMainTree_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click on a library node opens its parent symbol diagram. A double-click on
            // a symbol node opens that diagram. An existing tab is activated instead of loading a
            // second copy.
            var node = _app.SymbolProjectTree.HitNode;
            if (node == null)
                return;
            if (_app.SymbolProjectTree.GetLevel(node) == (int)EditMainTreeLevel.SymbolPart) //심볼 라이브러리면
            {
                // The parent id of a library node comes from the stored tree structure, not from
                // the visible tree. A library node with no parent opens nothing.
                var cvt = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree");
                var snode = cvt.FindNode(_app.SymbolProjectTree.SelectedId);
                if (string.IsNullOrEmpty(snode.ParentId))
                    return;

                if (!LiveTabViewCheck(snode.ParentId))
                {
                    var document = NetObjGetter.FindDocument<SymbolDocument>(_dbName, CollectionNames.SymbolDocument, snode.ParentId);
                    //심볼 도큐먼트를 찾지 못하면 return
                    if (document == null)
                        return;
                    var loader = new DiagramMsgPackLoaderSymbol<SymbolDocument>(_app, document);
                    var design = loader.Load();
                    // Symbol images are set on the loaded design before its tab is activated.
                    IOHelper.SetImagesForSymbol(design);
                    TabViewActivator(design);
                }
            }
            else if (_app.SymbolProjectTree.GetLevel(node) == (int)EditMainTreeLevel.Symbol)   //심볼 다이어그램 문서 리스트
            {
                //다이어그램이 이미 열려있으면
                var selected = _app.SymbolProjectTree.SelectedId;
                if (string.IsNullOrEmpty(selected))
                    return;

                // The diagram is loaded only when no tab shows it yet. Root-level nodes, and
                // selections whose level is not Symbol, open nothing.
                if (!LiveTabViewCheck(selected))
                {
                    if (node.Level == (int)EditMainTreeLevel.Root)
                        return;
                    if (_app.SymbolProjectTree.SelectedLevel == (int)EditMainTreeLevel.Symbol)
                    {
                        var document = NetObjGetter.FindDocument<SymbolDocument>(_dbName, CollectionNames.SymbolDocument, selected);
                        //심볼 도큐먼트를 찾지 못하면 return
                        if (document == null)
                            return;
                        var loader = new DiagramMsgPackLoaderSymbol<SymbolDocument>(_app, document);
                        var design = loader.Load();
                        IOHelper.SetImagesForSymbol(design);
                        TabViewActivator(design);
                    }
                }
            }
        }

        //이름으로 태그 검색
        private bool LiveTabViewCheck(string diagramId)
        {
            // Docked and floating tabs are both searched for a Tag equal to the id, and tags that
            // are not non-empty strings are skipped. A match is activated, and true tells the
            // caller to skip loading.
            if (string.IsNullOrEmpty(diagramId))
                return false;

            var docs = new List<BaseDocument>();

            docs.AddRange(tabbedView1.Documents);
            docs.AddRange(tabbedView1.FloatDocuments);

            foreach (var item in docs)
            {
                if (string.IsNullOrEmpty(item.Tag as string))
                    continue;

                if (item.Tag.ToString().Equals(diagramId))
                {
                    tabbedView1.Controller.Activate(item as DevExpress.XtraBars.Docking2010.Views.Tabbed.Document);
                    return true;
                }
            }
            return false;
        }

        //프리뷰
        private void SymbolMainTree_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            ShowPreview();
        }

        private void ShowPreview()
        {
            // The preview draws on the panel's own CadControl, replacing whatever it showed
            // before.
            var cad = CadControl;
            if (_app.SymbolProjectTree == null)
                return;

            var node = _app.SymbolProjectTree.HitNode;
            if (node == null)
                return;
            if (node.Level == (int)EditMainTreeLevel.Root)
                return;

            // is_preview is set only for Symbol and SymbolPart selections. For any other level the
            // canvas is cleared below and left empty.
            var container = new BasicFigureContainer();
            var is_preview = false;
            if (_app.SymbolProjectTree.SelectedLevel == (int)EditMainTreeLevel.Symbol)   //다이어그램
            {
                container = NetObjGetter.GetSymbolFcBySymbolId(_app.SymbolProjectTree.SelectedId);
                is_preview = true;
            }
            else if (_app.SymbolProjectTree.SelectedLevel == (int)EditMainTreeLevel.SymbolPart)  //부품 라이브러리
            {
                // _cvt is a cached tree structure. When the selected id is not found in it, the
                // structure is fetched once more from the database and the lookup is retried,
                // which covers nodes added after the cache was filled.
                var snode = _cvt.FindNode(_app.SymbolProjectTree.SelectedId);
                if (snode == null)
                {
                    _cvt = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree");
                    snode = _cvt.FindNode(_app.SymbolProjectTree.SelectedId);
                }
                container = NetObjGetter.GetSymbolFcBySymbolId(snode.ParentId);
                is_preview = true;
            }

            // Clearing first means a selection that cannot be previewed still removes the previous
            // preview.
            cad.FigureContainer.Clear();
            if (!is_preview)
                return;

            if (container == null)
                return;

            // The preview container is bound to this canvas and gets its own list of default
            // figures. It shares the layer objects, except the Handle, TerminalName and
            // TerminalNumber layers, which are left out of the preview.
            var previewContainer = new BasicFigureContainer(cad);
            previewContainer.SaveFigures = new List<ZenbeNex.IFigure>(container.DefaultFigures);

            foreach (var layer in container.Layers)
            {
                if (layer.Name == CircuitLayerCategory.Handle.ToString())
                    continue;
                if (layer.Name == SymbolLayerCategory.TerminalName.ToString())
                    continue;
                if (layer.Name == SymbolLayerCategory.TerminalNumber.ToString())
                    continue;
                previewContainer.Layers.Add(layer);
            }

            cad.FigureContainer = previewContainer;
            // Layers are initialized only after the container is assigned. Images, zoom and
            // rendering follow in that order so the preview fits the view.
            ZenbeNex.Helper.FigureLoaderHelper.InitLayers(cad, cad.FigureContainer as ZenbeNex.BasicFigureContainer);
            IOHelper.SetImagesForSymbol(cad);
            cad.ZoomDocumentArea();
            cad.View.RenderAll();
        }
        #endregion DoubleClick
    }
}
