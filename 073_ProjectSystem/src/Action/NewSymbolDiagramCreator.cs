/*
 * Creates a new symbol diagram under a chosen symbol-tree node. It asks the user for the diagram
 * settings in a dialog and builds a SymbolDocument from them. It then creates the design and
 * collects the document, drawing, library-link and tree-structure changes as queries in one
 * NetMessage. Local state changes only after that message is sent successfully: open designs are
 * refreshed, tree nodes are appended and the new design's tab is opened. A cancelled dialog, a
 * missing tree or node, or a failed send returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccessConfigService;
using CacheDB;
using CircuitDesignCommands.Update;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using CommPackage;
using ZenbeNex;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem.UI;

namespace ProjectSystem.Action
{
    internal class NewSymbolDiagramCreator
    {
        private readonly IApp _app;
        private string _parentId;

        public NewSymbolDiagramCreator(IApp app, string parentId)
        {
            _app = app;
            _parentId = parentId;
        }

        public ICircuitDesign Create()
        {
            // Only a DevxSymbolMainTree offers the node lookup and category queries used below, so
            // any other tree type ends the creation with null.
            var symTree = _app.SymbolProjectTree as DevxSymbolMainTree;

            if (symTree == null) return null;


            var parent = symTree.GetNodeById(_parentId);
            if (parent == null) return null;

            // This one message gathers every query built below (library links, document and
            // drawing creation, tree structure) so that all of them go out in the single send
            // further down.
            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.SymbolSystem.ToString());

            var category = symTree.GetCategory(parent);

            var symDoc = new SymbolDocument() { ParentId = _parentId };
            // Stays empty in the category 1100 branch and is filled only by the library link
            // updater in the other branch.
            var otherSymDocsToUpdate = new Dictionary<string, SymbolDocument>();

            // Category 1100 uses the template dialog, which supplies no category, view type or
            // library ids, so no library links are updated for it.
            if (category == 1100)
            {
                var frm = new FrmSymbolTemplate(string.Empty, category, null, false);
                frm.Text = _app.Localizer.GetCaption(MenuStrings.NewSchematicSymbol);

                if (frm.ShowDialog() != DialogResult.OK)
                    return null;


                symDoc.Name = frm.GetDesignName;
                symDoc.Sheet = frm.GetSheet;
                symDoc.ViewSize = frm.GetViewSize;
            }
            else
            {
                var frmSize = new FrmSymbolDesign(category);
                frmSize.Text = _app.Localizer.GetCaption(MenuStrings.NewSchematicSymbol);

                if (frmSize.ShowDialog() != DialogResult.OK)
                    return null;

                symDoc.Name = frmSize.GetDesignName;
                symDoc.Sheet = frmSize.GetSheet;
                symDoc.Category = frmSize.GetCategory;
                symDoc.ViewSize = frmSize.GetViewSize;
                symDoc.ViewType = frmSize.GetViewType;

                // Library ids chosen in the dialog must be attached before the updater runs. The
                // updater adds its queries to msg and reports other symbol documents it changed,
                // which are applied to open designs only after the send succeeds.
                symDoc.AddLibraryIds(frmSize.GetLibraryIds.Keys);

                var updator = new SymbolToLibraryLinkUpdator(msg, null, symDoc);
                updator.Do();
                otherSymDocsToUpdate = updator.OtherUpdatedSymbolDocuments;
            }

            var cad = new CadControl();
            var creator = new SymbolDiagramCreator(_app, symDoc, cad, category);
            var design = creator.Create();

            // A WholeReplace query that carries both the small SymbolDocument record and the
            // drawing document of the new design's figure container.
            var item_q = new NetQuery(Operations.WholeReplace);
            var figCont = design.Presentor.FigureContainer as BasicFigureContainer;
            NetObjAdder.AddCreateSmallDoc(symDoc, "SymbolDocument", string.Empty, item_q);
            NetObjAdder.AddCreateDrawingDoc(figCont, design.Id, AppDrawingCatgs.Symbol, item_q);
            msg.Queries.Add(item_q);

            // The stored symbol tree is needed so existing part nodes can be reused. If it is not
            // found, nothing has been sent yet, so returning null leaves the server untouched.
            var dr =NetObjGetter.FindOneDocument<CircuitDesignPackage.Misc.CVTreeStructure>(Tables.SymbolTree, "SymbolTree", Apps.SymbolSystem.ToString());

            if (dr == null)
                return null;

            var addedNodes = new List<CVTreeNode>();
            // The diagram node hangs under the user-selected node and takes the tree category, not
            // symDoc.Category.
            var symbol_node = new CVTreeNode(design.Id, symDoc.ParentId, symDoc.Name, (Byte)NodeType.Diagram) { Catg = (int)category };
            symbol_node.AttributeAdder(CVTreeAttr.ViewType.ToString(), symDoc.ViewType.ToString());
            addedNodes.Add(symbol_node);

            //for part node
            var entityType = TypeUtil.GetEntityTypeFromSymbolType(symDoc.Category);
            // Part rows are looked up by library id in the cached part table for the entity type
            // derived from the symbol's category.
            var dtPart = MemCachedPartLib.LstDt(entityType);

            var libIds = symDoc.LibraryIds.Keys;
            foreach (var libId in libIds)
            {
                var row = dtPart.Rows.Find(libId);
                // A library id with no row in that table gets no part node.
                if (row == null) continue;

                var nodeId = symDoc.GetLibraryNodeId(libId);
                var part_node = dr.FindNode(nodeId);
                // A new part node is named by its serial number. An existing node is only
                // re-parented under the new diagram, and either kind is added to the tree update.
                if (part_node == null)
                {
                    var serialNo = MemCachedPartLib.CellValue<string>(dtPart, row, CommonCol.SerialNo);
                    part_node = new CVTreeNode(nodeId, design.Id, serialNo, (Byte)NodeType.Part) { Catg = (int)category };
                    part_node.AttributeAdder(CVTreeAttr.ViewType.ToString(), symDoc.ViewType.ToString());
                    part_node.AttributeAdder(CVTreeAttr.PartId.ToString(), libId);
                }
                else
                {
                    part_node.ParentId = design.Id;
                }
                addedNodes.Add(part_node);
            }

            var updator = new CVTreeStructureUpdate(msg, dr, addedNodes);
            updator.Add();

            var sender = new MessageSender(msg);

            var result = sender.Send(true);

            // A null result or a negative handshake stops here, before any live design or tree
            // node changes.
            if (result == null || result.Handshake < 0)
                return null;

            foreach (var doc_to_update in otherSymDocsToUpdate)
            {
                // Only documents of designs that are currently open are replaced.
                if (!_app.LiveDesigns.ContainsKey(doc_to_update.Key))
                    continue;
                var des = _app.LiveDesigns[doc_to_update.Key];
                des.SymDocument = doc_to_update.Value;
            }

            foreach (var node in addedNodes)
            {
                if (node.Level == (Byte)NodeType.Diagram)
                {
                    symTree.AppendCountNode(node, (int)NodeType.Diagram);
                }

                if (node.Level == (Byte)NodeType.Part)
                {
                    // The part node is removed first, so that a re-parented existing node is not
                    // shown twice once it is appended again.
                    symTree.RemoveNode(node.Id);
                    symTree.AppendNode(node, 9);
                }
            }

            _app.ActivateTab(design, DiagramActions.Open);
            return design;
        }
    }
}
