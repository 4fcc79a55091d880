// using CircuitDesignCommands.Document; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;
using System;
using System.Collections.Generic;

namespace ProjectSystem.Action
{
    /// <summary>
    /// Creates a new symbol design under a symbol-tree node. It asks the user for the symbol's
    /// properties and builds the diagram. It queues the document, drawing and tree-structure saves
    /// on one NetMessage and sends them once. Only after a good reply does it update open designs,
    /// the local tree and the tabs.
    /// </summary>
    internal class NewSymbolDiagramCreator
    {
        readonly IApp _app;
        /// <summary>
        /// Id of the tree node that gets the new symbol; it is used to find that node and becomes
        /// the new document's ParentId.
        /// </summary>
        string _parentId;

        public NewSymbolDiagramCreator(IApp app, string parentId)
        {
            _app = app;
            _parentId = parentId;
        }

        /// <summary>
        /// Returns null in these cases: the tree is not a DevxSymbolMainTree, the parent node is
        /// missing, the dialog is cancelled, the SymbolTree structure is not found, or the send
        /// fails. In every case no tab is opened and the local tree is unchanged.
        /// </summary>
        public ICircuitDesign Create()
        {
            DevxSymbolMainTree dsmt = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (dsmt == null)
                return null;

            TreeListNode parNode = dsmt.GetNodeById(_parentId);
            if (parNode == null)
                return null;

            // Every save and tree update below is added to this one message, and the single Send
            // call further down delivers them together.
            NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);
            int category = dsmt.GetCategory(parNode);
            SymbolDocument symDoc = new SymbolDocument() { ParentId = _parentId };
            Dictionary<string, SymbolDocument> updatedSymDocs = new Dictionary<string, SymbolDocument>();

            // For category 1100 the template dialog fills only name, sheet and view size.
            // Category, ViewType and library ids keep their defaults, no library link update runs,
            // and updatedSymDocs stays empty.
            if (category == 1100)
            {
                UI.FrmSymbolTemplate dlg = new UI.FrmSymbolTemplate(string.Empty, category, null, false);
                dlg.Text = _app.Localizer.GetCaption(MenuStrings.ctx_SymbolTreeNew);

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;

                symDoc.Name = dlg.GetDesignName;
                symDoc.Sheet = dlg.GetSheet;
                symDoc.ViewSize = dlg.GetViewSize;
            }
            else
            {
                UI.FrmSymbolDesign dlg = new UI.FrmSymbolDesign(category);
                dlg.Text = _app.Localizer.GetCaption(MenuStrings.ctx_SymbolTreeNew);

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;

                symDoc.Name = dlg.GetDesignName;
                symDoc.Sheet = dlg.GetSheet;
                symDoc.Category = dlg.GetCategory;
                symDoc.ViewSize = dlg.GetViewSize;
                symDoc.ViewType = dlg.GetViewType;
                symDoc.AddLibraryIds(dlg.GetLibraryIds.Keys);

                // The updator links the new document to the libraries chosen in the dialog. Other
                // symbol documents it changes are kept so that open designs can be given them
                // after a good send.
                SymbolToLibraryLinkUpdator updator = new SymbolToLibraryLinkUpdator(nm, null, symDoc);
                updator.Do();
                updatedSymDocs = updator.OtherUpdatedSymbolDocuments;
            }

            ZenbeNex.CadControl cadControl = new ZenbeNex.CadControl();
            SymbolDiagramCreator sdc = new SymbolDiagramCreator(_app, symDoc, cadControl, category);
            ICircuitDesign newDesign = sdc.Create();
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            // The figure container of the new design is saved below as its drawing under
            // newDesign.Id.
            ZenbeNex.BasicFigureContainer bfc = newDesign.Presentor.FigureContainer as ZenbeNex.BasicFigureContainer;

            NetObjAdder.AddSaveSzDoc<SymbolDocument>(nm, dbName, NetDataPkg.CollectionNames.SymbolDocument, symDoc, "SymbolDocument", "");
            NetObjAdder.AddSaveSzDrawingDoc(nm, dbName, NetDataPkg.CollectionNames.Drawing, bfc, newDesign.Id, CommPackage.Apps.Symbol.ToString());

            // Returns before Send is called, so the saves queued on nm above are never passed to
            // MessageSender.
            CVTreeStructure cvt = NetObjGetter.FindDocument<CVTreeStructure>(dbName, NetDataPkg.CollectionNames.CVTreeStructure, "SymbolTree", null);
            if (cvt == null)
                return null;

            List<CVTreeNode> cvtNodes = new List<CVTreeNode>();
            // The new symbol node hangs under the parent node and stores its view type as text in
            // the SymbolIsShown attribute.
            CVTreeNode cvtNode = new CVTreeNode(newDesign.Id, symDoc.ParentId, symDoc.Name, 2) { Catg = category };
            cvtNode.AttributeAdder(CVTreeAttr.SymbolIsShown.ToString(), symDoc.ViewType.ToString());
            cvtNodes.Add(cvtNode);

            int docType = CircuitDesignPackage.TypeUtil.GetEntityTypeFromSymbolType(symDoc.Category);

            // The cached part-library table picked by the document's entity type is where each
            // library id is looked up. Ids with no row in it are skipped and get no tree node.
            System.Data.DataTable dt = CircuitDesignPresentor.MemCachedPartLib.LstDt(docType);

            Dictionary<string, string>.KeyCollection keyCol = symDoc.LibraryIds.Keys;
            foreach (string id in keyCol)
            {
                System.Data.DataRow dr = dt.Rows.Find(id);
                if (dr == null)
                    continue;

                string nodeId = symDoc.GetLibraryNodeId(id);
                CVTreeNode libNode = cvt.FindNode(nodeId);

                // A library node not yet in the structure is created under the new symbol, with
                // the part number as its text. An existing one is moved by setting its ParentId,
                // and either kind is sent with the update.
                if (libNode == null)
                {
                    string text = CircuitDesignPresentor.MemCachedPartLib.CellValue<string>(dt, dr, CircuitDesignPackage.Data.CommonCol.PartNumber);
                    libNode = new CVTreeNode(nodeId, newDesign.Id, text, 4) { Catg = category };
                    libNode.AttributeAdder(CVTreeAttr.SymbolIsShown.ToString(), symDoc.ViewType.ToString());
                    libNode.AttributeAdder(CVTreeAttr.SymbolLibraryId.ToString(), id);
                }
                else
                {
                    libNode.ParentId = newDesign.Id;
                }
                cvtNodes.Add(libNode);
            }

            CVTreeStructureUpdate cvtUpdate = new CVTreeStructureUpdate(nm, cvt, cvtNodes, dbName);
            cvtUpdate.Add();

            CircuitDesignPresentor.Network.MessageSender messageSender = new CircuitDesignPresentor.Network.MessageSender(nm);
            NetDataAccess.NetMessage rnm = messageSender.Send(true);
            // A null reply or a negative handshake counts as failure, and nothing local is
            // changed.
            if (rnm == null || rnm.Handshake < 0)
                return null;

            // 호환문서 업데이트
            foreach (KeyValuePair<string, SymbolDocument> kv in updatedSymDocs)
            {
                // Only designs open in LiveDesigns receive their updated symbol document; the
                // others are skipped.
                if (!_app.LiveDesigns.ContainsKey(kv.Key))
                    continue;
                CircuitDesignPackage.Document.ICircuitDesign design = _app.LiveDesigns[kv.Key];
                design.SymDocument = kv.Value;
            }

            foreach (CVTreeNode node in cvtNodes)
            {
                // SymbolLibrary컨테이너의 count값 갱신
                if (node.Level == 2)
                {
                    dsmt.AppendCountNode(node, 2);
                }

                // 라이브러리 밑으로 들어갔을 경우 트리구조 변경
                if (node.Level == 4)
                {
                    // Level-4 nodes are removed by id before they are appended, so a library node
                    // already in the tree is not left at its old place.
                    dsmt.RemoveNode(node.Id);
                    dsmt.AppendNode(node, 9);
                }
            }

            _app.ActivateTab(newDesign, DiagramActions.CREATED);
            return newDesign;
        }
    }
}
