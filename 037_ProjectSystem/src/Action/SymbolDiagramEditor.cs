/*
 * Edits the properties of a symbol diagram, picked from the tree or given by id, and pushes the
 * change to the server and to any open editor. Do loads the symbol document from the live designs
 * or the database, shows the template or design form, and fills a new document with the form's
 * values. When the name, view type or library ids differ, GetChangedLibNodePair works out which
 * library nodes to drop and add, and UpdateCVTreeStructure queues a tree save. The changed
 * document is queued as well, and everything is sent in one NetMessage. After a successful send,
 * Do updates an open editor's caption, frame and guide lines, then other open symbol documents
 * touched by the library link update, and last the tree control.
 */
using CircuitDesignPackage.Document;
using System;
using CircuitDesignPackage.Misc;
using ZenbeNex;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using AccessConfigService;
using NetDataPkg;
using CommPackage;
using System.Drawing;
using LocalizationPackage;
using Lemonade;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ProjectSystem.UI;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPresentor.Update;
using DevExpress.XtraBars.Docking2010.Views;
using ACS = AccessConfigService;

namespace ProjectSystem.Action
{
    public class SymbolDiagramEditor
    {
        private readonly IApp _app;
        /// <summary>
        /// Set by the constructor or, when empty, filled in Do from the hit tree node, so a second
        /// call to Do reuses the first id.
        /// </summary>
        private string _designId;

        public SymbolDiagramEditor(IApp app, string designId = null)
        {
            _app = app;
            _designId = designId;
        }

        public bool Do()
        {
            //{main tree check}
            var tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (tree == null) return false;

            //{node check}
            TreeListNode node = null;

            //{option : not richclick event (project member modfiy event  with terminal region ) }
            if (string.IsNullOrEmpty(_designId))
            {
                node = tree.HitNode;
                // Only a hit node at level 2 is accepted; project nodes are created at level 0.
                if (!tree.GetLevel(node).Equals(2)) return false;
                _designId = tree.GetId(node);
            }
            else
            {
                node = tree.GetNodeById(_designId);
            }

            //{  is design and project id valid?}
            if (string.IsNullOrEmpty(_designId) || node == null) return false;

            var db = DatabaseNames.GetName(ACS.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // For an open diagram, the in-memory symbol document is used, so the form starts from
            // what the open editor holds.
            var isLiveDiagram = _app.LiveDesigns.ContainsKey(_designId);

            SymbolDocument symDoc = null;
            if (isLiveDiagram)
            {
                symDoc = _app.LiveDesigns[_designId].SymDocument;
            }
            else
            {
                symDoc = NetObjGetter.FindDocument<SymbolDocument>(db, CollectionNames.SymbolDocument, _designId);
            }

            if (symDoc == null) return false;

            //{attribute edit setting}
            var rootNode = tree.GetRootNode(node);
            // The category is read from the root node, not from the symbol document, and it
            // decides which form is shown.
            var category = tree.GetCategory(rootNode);

            var nm = new NetMessage(ACS.AccessConfiguration.User);
            // The form's values go into a new document built from symDoc, while symDoc itself is
            // read for the comparisons below.
            var changedSymDoc = new SymbolDocument(symDoc);
            Dictionary<string,SymbolDocument> additionalUpdatedSymDocs = new Dictionary<string, SymbolDocument>();

            if (category == ((int) SymbolType.SelfTemplate))
            {
                // The template form supplies only the name, sheet and view size; no category, view
                // type or library ids are taken from it.
                var frm = new FrmSymbolTemplate(symDoc.Name,category, symDoc.Sheet, isLiveDiagram);
                frm.Text = _app.Localizer.GetCaption(MenuStrings.Edit);
                if (frm.ShowDialog() != DialogResult.OK) return false;

                changedSymDoc.Name = frm.GetDesignName;
                changedSymDoc.Sheet = frm.GetSheet;
                changedSymDoc.ViewSize = frm.GetViewSize;
            }
            else
            {
                var frm = new FrmSymbolDesign(category);
                frm.Edit(symDoc);
                frm.Text = _app.Localizer.GetCaption(MenuStrings.Edit);
                if (frm.ShowDialog() != DialogResult.OK) return false;

                changedSymDoc.Name = frm.GetDesignName;
                changedSymDoc.Sheet = frm.GetSheet;
                changedSymDoc.Category = frm.GetCategory;
                changedSymDoc.ViewSize = frm.GetViewSize;
                changedSymDoc.ViewType = frm.GetViewType;
                changedSymDoc.LibraryIds = frm.GetLibraryIds;

                // Updated Symbol Docuemnt
                SymbolToLibraryLinkUpdator symChecker = new SymbolToLibraryLinkUpdator(nm, symDoc, changedSymDoc);
                symChecker.Do();
                additionalUpdatedSymDocs = symChecker.OtherUpdatedSymbolDocuments;
            }

            // Each of these three flags is true when the value is unchanged; for example, an
            // identical name gives isChangedName true.
            var isChangedName = symDoc.Name.Equals(changedSymDoc.Name);
            var isChangedViewType = symDoc.ViewType.Equals(changedSymDoc.ViewType);
            var isChangedLibraryIds = IsSameLibraryIds(symDoc.LibraryIds,changedSymDoc.LibraryIds);
            Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair = null;

            // The tree structure is loaded only when the name, view type or library ids differ,
            // and a missing tree structure then aborts before anything is sent.
            if (!isChangedName || !isChangedViewType || !isChangedLibraryIds)
            {
                var cvt = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
                if (cvt == null) return false;

                changedLibNodePair = GetChangedLibNodePair(cvt, symDoc, changedSymDoc);
                UpdateCVTreeStructure(nm, cvt, changedSymDoc, changedLibNodePair);
            }

            // The changed document joins the tree save and the link updates already in the
            // message, and all are sent together.
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.SymbolDocument, changedSymDoc);

            //{send data}
            var ms = new MessageSender(nm);
            var retNm = ms.Send(true);
            if (retNm == null || retNm.Handshake < 0) return false;

            //{tree update}
            if (isLiveDiagram)
            {
                //{cad update}
                var isChangedSheet = symDoc.Sheet.Equals(changedSymDoc.Sheet);
                var isChangedViewSize = symDoc.ViewSize.Equals(changedSymDoc.ViewSize);

                var designDocument = _app.LiveDesigns[changedSymDoc.Id];
                designDocument.SymDocument = changedSymDoc;

                var cad = designDocument.Presentor as CadControl;
                var actions = new List<GuiLabs.Undo.AbstractAction>();

                if (!isChangedName) UpdateDocumentCaption(designDocument.Id, changedSymDoc.Name);
                if (!isChangedSheet) UpdateTemplateFrame(cad, symDoc.Sheet, changedSymDoc.Sheet);
                if (!isChangedViewSize) UpdateGuideLine(cad, changedSymDoc.ViewSize);

                // The open diagram is saved right after its new symbol document and figures are in
                // place.
                _app.SaveDiagramsEnforceably(new List<string>() {designDocument.Id}, true);

                cad.ZoomDocumentArea();
                cad.View.RenderAll(true);
            }

            foreach (var updatedSymDoc in additionalUpdatedSymDocs)
            {
                // Only documents open as live designs get the updated symbol document; any others
                // are skipped.
                if (!_app.LiveDesigns.ContainsKey(updatedSymDoc.Key)) continue;
                var designDocument = _app.LiveDesigns[updatedSymDoc.Key];
                designDocument.SymDocument = updatedSymDoc.Value;
            }

            // The tree row shows the new name together with the document's hole count.
            tree.SetCountName(_designId, changedSymDoc.Name, changedSymDoc.Holes.Count);
            tree.SetColumnValue(_designId, DevxSymbolMainTree.IDX_VIEWTYPE, changedSymDoc.ViewType.ToString());

            // The pair stays null when the name, view type and library ids are all unchanged, and
            // the tree's library nodes are then left alone. Removals run first, so an id found in
            // both lists ends up as the new node.
            if (changedLibNodePair != null)
            {
                foreach (var lib in changedLibNodePair.FirstItem)
                {
                    tree.RemoveNode(lib.Id);
                }

                foreach (var lib in changedLibNodePair.SecondItem)
                {
                    tree.AppendNode(lib, 9);
                }
            }

            return true;
        }

        /// <summary>
        /// Compares the design's tree node with the changed document. Only when something differs
        /// does it rewrite the name and the view type and pin count attributes, swap the library
        /// nodes, and queue a save of the whole tree structure. A missing attribute counts as a
        /// difference. For example, a node with NumPins "4" and a document with 5 holes leads to a
        /// save with NumPins "5".
        /// </summary>
        private void UpdateCVTreeStructure(NetMessage nm, CVTreeStructure cvt, SymbolDocument updatedSymdoc,
            Pair<List<CVTreeNode>, List<CVTreeNode>> changedLibNodePair)
        {
            if (!cvt.Nodes.ContainsKey(updatedSymdoc.Id)) return;
            var node = cvt.Nodes[updatedSymdoc.Id];

            var isChanged = false;

            if (!node.Name.Equals(updatedSymdoc.Name)) isChanged = true;

            string attrKey = CVTreeAttr.ViewType.ToString();
            var findType = node.FindAttribute(attrKey);
            if (findType != null)
            {
                if (!findType.Equals(updatedSymdoc.ViewType.ToString())) isChanged = true;
            }
            else
            {
                isChanged = true;
            }

            string attrKey2 = CVTreeAttr.NumPins.ToString();
            var findNumPins = node.FindAttribute(attrKey2);
            // The pin count is the number of holes in the changed document.
            var updPins = updatedSymdoc.Holes.Count;
            if (findNumPins != null)
            {
                if (!findNumPins.Equals(updPins.ToString())) isChanged = true;
            }
            else
            {
                isChanged = true;
            }

            if (changedLibNodePair.FirstItem.Count != 0 || changedLibNodePair.SecondItem.Count != 0)
            {
                isChanged = true;
            }

            if (!isChanged) return;

            node.Name = updatedSymdoc.Name;
            node.AttributeAdder(attrKey, updatedSymdoc.ViewType.ToString());
            node.AttributeAdder(attrKey2, updPins.ToString());

            // Removing before adding lets a node whose id is in both lists be replaced by the new
            // node.
            cvt.RemoveNodes(changedLibNodePair.FirstItem);
            cvt.AddNodes(changedLibNodePair.SecondItem);

            var db = DatabaseNames.GetName(ACS.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            nm.Queries.Add(NetQueryCreator.Save(db, CollectionNames.CVTreeStructure, cvt, false));
        }

        /// <summary>
        /// Replaces the frame figures of the old sheet in the figure container with those of the
        /// new sheet. The old frame is drawn again from the old sheet, and the figure of the same
        /// geometry is taken out for each of its figures.
        /// </summary>
        private bool UpdateTemplateFrame(CadControl cad, CircuitSheet oldSheet, CircuitSheet uptSheet)
        {
            if (cad == null) return false;

            foreach (var oldFigure in new SheetFrameCreator(cad, oldSheet).Create())
            {
                var figure = cad.FigureContainer.DefaultFigures.FirstOrDefault(f => f.IsSameGeometry(oldFigure));
                if (figure != null) cad.FigureContainer.DeleteFigure(figure);
            }

            var sheetFrameCreator = new SheetFrameCreator(cad, uptSheet);
            var frameFigures = sheetFrameCreator.Create();
            foreach (var figure in frameFigures)
            {
                cad.FigureContainer.AddFigure(figure);
            }

            return true;
        }

        /// <summary>
        /// Clears the guide line layer, creating it if it is missing, and adds guide lines for the
        /// new view size. Returns false only when there is no control or no guide figure is made.
        /// </summary>
        private bool UpdateGuideLine(CadControl cad, Size viewSize)
        {
            if (cad == null) return false;

            var layer = cad.FigureContainer.GetLayer(SymbolLayerCategory.GuideLine.ToString());
            if (layer == null)
            {
                layer = new DefaultLayer(cad, SymbolLayerCategory.GuideLine.ToString(), true);
                layer.CanEditFigure = false;
                cad.FigureContainer.AddLayer(layer);
            }

            var deleteFigureIdLst = new List<string>();

            // The ids are collected first, so the layer's figure collection is not changed while
            // it is being enumerated.
            foreach (var fig in layer.Figures)
            {
                deleteFigureIdLst.Add(fig.UniqueName);
            }

            foreach (var id in deleteFigureIdLst)
            {
                layer.DeleteFigure(id);
            }

            var guideLineCreator = new GuideLineCreator(cad, viewSize.Width,viewSize.Height, "mm");
            var compoundFigure = guideLineCreator.Create();
            if (compoundFigure == null) return false;

            layer.AddFigure(compoundFigure);
            return true;
        }

        /// <summary>
        /// Renames the tab whose tag pair holds this diagram id as its second item. Returns false
        /// when either argument is empty or when no tab matches.
        /// </summary>
        private bool UpdateDocumentCaption(string diagramId, string name)
        {
            if (string.IsNullOrEmpty(diagramId)) return false;
            if (string.IsNullOrEmpty(name)) return false;

            var guis = (_app as AboveApp).Guis;
            var baseDocs = new List<BaseDocument>();

            baseDocs.AddRange(guis.TabView.Documents);
            baseDocs.AddRange(guis.TabView.FloatDocuments);

            foreach (var doc in baseDocs)
            {

                var tag = doc.Tag as Pair<DiagramActions, string>;     //(type,design or project id)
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
        /// Returns the pair (nodes to remove, nodes to add). Old nodes are looked up in the tree
        /// structure for each old library id. New nodes are built fresh and named by the part
        /// number from the cached part library of the document's entity type. For example, with old
        /// library node ids {a, b} and new ones {b, c}, the node for a is removed, the node for c
        /// is added, and b is left as it is.
        /// </summary>
        private Pair<List<CVTreeNode>, List<CVTreeNode>> GetChangedLibNodePair(CVTreeStructure cvt, SymbolDocument symDoc, SymbolDocument updatedSymDoc)
        {
            //remove cvt node list, add cvt node list
            var removeLibNodeLst = new List<CVTreeNode>();
            var addLibNodeLst = new List<CVTreeNode>();

            var reval = new Pair<List<CVTreeNode>, List<CVTreeNode>>(removeLibNodeLst, addLibNodeLst);

            //find to delete cvt node and add cvt node lists
            var oldCvtNodeDict = new Dictionary<string, CVTreeNode>();
            var libIds = symDoc.LibraryIds.Keys; // old
            foreach (var libId in libIds)
            {
                var libNodeId = symDoc.GetLibraryNodeId(libId);
                var libNode = cvt.FindNode(libNodeId);
                // Old library ids with no node in the tree are left out, so nothing is removed for
                // them.
                if (libNode == null) continue;

                if (oldCvtNodeDict.ContainsKey(libNodeId))
                {
                    continue;
                }

                oldCvtNodeDict.Add(libNodeId, libNode);
            }

            // the latest cvt node collection
            var newCvtNodeDict = new Dictionary<string, CVTreeNode>();
            var entityType = TypeUtil.GetEntityTypeFromSymbolType((SymbolType) updatedSymDoc.Category);
            var libDt = MemCachedPartLib.LstDt(entityType);
            var libIds2 = updatedSymDoc.LibraryIds.Keys;
            foreach (var libId in libIds2)
            {
                var libNodeId = updatedSymDoc.GetLibraryNodeId(libId);
                var partRow = libDt.Rows.Find(libId);
                var partName = MemCachedPartLib.CellValue<string>(libDt, partRow, CommonCol.PartNumber);
                var symLibCvtNode = new CVTreeNode(libNodeId, updatedSymDoc.Id, partName, (int)Apps.Library) { Catg = (int)updatedSymDoc.Category };
                symLibCvtNode.AttributeAdder(CVTreeAttr.ViewType.ToString(),updatedSymDoc.ViewType.ToString());
                symLibCvtNode.AttributeAdder(CVTreeAttr.LibId.ToString(), libId);

                newCvtNodeDict.Add(libNodeId,symLibCvtNode);
            }

            foreach (var oldNode in oldCvtNodeDict)
            {
                var oldNodeId = oldNode.Key;
                var oldCvtNode = oldNode.Value;

                if (newCvtNodeDict.ContainsKey(oldNodeId)) continue;        //same

                reval.FirstItem.Add(oldCvtNode);
            }

            foreach (var newNode in newCvtNodeDict)
            {
                var newNodeId = newNode.Key;
                var newCvtNode = newNode.Value;

                if (oldCvtNodeDict.ContainsKey(newNodeId)) continue;        //same

                // A tree node that already has this id but was not reached through the old library
                // ids is also removed, so the new node replaces it.
                var findNode = cvt.FindNode(newNodeId);
                if (findNode != null) reval.FirstItem.Add(findNode);
                reval.SecondItem.Add(newCvtNode);
            }

            return reval;
        }

        /// <summary>
        /// Returns true only when both maps have the same count and every key of dict1 is in dict2
        /// with an equal string value. For example, {x:"1"} against {x:"2"} gives false.
        /// </summary>
        private bool IsSameLibraryIds(Dictionary<string,string> dict1, Dictionary<string,string> dict2)
        {
            bool isMatch = false;
            if(dict1.Count == dict2.Count)
            {
                isMatch = true;
                foreach (var elem in dict1)
                {
                    string value;
                    if (dict2.TryGetValue(elem.Key,out value))
                    {
                        if(value != elem.Value)
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    else
                    {
                        isMatch = false;
                        break;
                    }
                }
            }
            return isMatch;
        }
    }
}
