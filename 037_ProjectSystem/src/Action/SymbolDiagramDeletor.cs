/*
 * Deletes the symbol diagram selected in the symbol tree after the user confirms. Do checks the
 * selection, asks for confirmation, and refuses while an editor tab with the same caption is open.
 * It then lets DeleteDocuments queue every change into one NetMessage, which is sent once, and
 * only a successful handshake removes the node from the tree control. DeleteDocuments detaches
 * each design from the symbol managers of its libraries, removes the design and its own library
 * nodes from the tree structure, and queues deletion of the drawing and the symbol document along
 * with saves of the managers and the tree structure.
 */
using CircuitDesignPackage.Document;
using NetDataAccess;
using System;
using System.Collections.Generic;
using LocalizationPackage;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using NetDataPkg;
using CommPackage;
using CircuitDesignPresentor;
using Lemonade;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Manager;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Views;
using System.Windows.Forms.VisualStyles;
using ACS = AccessConfigService;

namespace ProjectSystem.Action
{
    public class SymbolDiagramDeletor
    {
        private readonly IApp _app;

        public SymbolDiagramDeletor(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            var tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            // Fails when no node was hit, even though the id used below comes from the current
            // selection.
            if (tree == null || tree.HitNode == null) return false;

            var id = tree.SelectedId;
            var node = tree.GetNodeById(id);
            if (node == null) return false;

            var name = tree.GetName(node);

            string caption = _app.Localizer.GetCaption(MenuStrings.MsgDeleteObject);
            string postfix = _app.Localizer.GetCaption(MenuStrings.DeleteObject);

            // The localized question is the box's text, and the quoted name followed by the
            // localized postfix is its caption.
            if (XtraMessageBox.Show(caption, "'" + name + "'" + postfix, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            var nameLst = new List<string>(){name};
            // An open tab captioned with this name stops the deletion after the user has been told
            // to close it.
            if (ShowErrorMessages(nameLst)) return false;

            var nm = new NetMessage(ACS.AccessConfiguration.User);
            var db = DatabaseNames.GetName(ACS.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // The tree structure is fetched by the fixed id "SymbolTree"; when it is null,
            // DeleteDocuments skips the tree node edits.
            var cvt = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");

            DeleteDocuments(nm, cvt, new List<string>(){id});

            var ms = new MessageSender(nm);
            var retNm = ms.Send(true);
            // A null reply or a negative handshake counts as failure, and the tree control is then
            // left as it was.
            if (retNm == null || retNm.Handshake < 0) return false;

            tree.RemoveCountNode(id);
            tree.Refresh();

            return true;
        }

        /// <summary>
        /// Returns true in every case, so the caller's result rests on the later send; several ids
        /// can be given, and all their changes go into the same message.
        /// </summary>
        public bool DeleteDocuments(NetMessage nm, CVTreeStructure cvt, IEnumerable<string> designIds)
        {
            var db = DatabaseNames.GetName(ACS.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            var symDocs = NetObjGetter.FindDocuments<SymbolDocument>(db, CollectionNames.SymbolDocument, designIds);
            // Used as a set of library ids: the value is unused, and an id shared by several
            // documents is added once, so each symbol manager is fetched a single time.
            var libIds = new Dictionary<string, int>();

            foreach (var kvp in symDocs)
            {
                foreach (var libId in kvp.Value.LibraryIds)
                {
                    if (libIds.ContainsKey(libId.Key)) continue;
                    libIds.Add(libId.Key, 0);
                }
            }

            // Symbol managers are looked up by library id in the symbol-and-library pair
            // collection.
            var symMgrs = NetObjGetter.FindDocuments<SymbolManager>(db, CollectionNames.SymbolAndLibraryPair, libIds.Keys);

            foreach (var kvp in symDocs)
            {
                var designId = kvp.Key;
                var symDoc = kvp.Value;

                foreach (var symMgr in symMgrs)
                {
                    // Every fetched manager is asked to drop this design, not only the managers of
                    // this design's own libraries.
                    symMgr.Value.RemoveMainSymbolId(designId);
                }

                if (cvt != null)
                {
                    var libNodeIds = symDoc.LibraryIds.Keys;
                    var removeLibNodeLst = new List<CVTreeNode>();
                    foreach (var libId in libNodeIds)
                    {
                        var libNodeId = symDoc.GetLibraryNodeId(libId);
                        if (!cvt.Nodes.ContainsKey(libNodeId)) continue;
                        var libNode = cvt.Nodes[libNodeId];
                        // A library node is removed only when its parent is this symbol, so a node
                        // with the same id under another parent stays.
                        if (!libNode.ParentId.Equals(symDoc.Id)) continue;
                        removeLibNodeLst.Add(libNode);
                    }

                    cvt.RemoveNodes(removeLibNodeLst);
                    cvt.RemoveNode(designId);
                }

                NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.Drawing, designId);
                NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.SymbolDocument, designId);
            }

            // The managers are queued once after the loop, carrying the removals made for every
            // design.
            NetObjAdder.AddUpdateContent(nm, db, CollectionNames.SymbolAndLibraryPair, symMgrs.Values);
            nm.Queries.Add(NetQueryCreator.Save(db, CollectionNames.CVTreeStructure, cvt, false));

            return true;
        }

        /// <summary>
        /// Returns true after showing one message as soon as any docked or floating tab's caption
        /// equals one of the names; with no app, or with no match, it returns false.
        /// </summary>
        public bool ShowErrorMessages(IEnumerable<string> names)
        {
            if (_app == null) return false;
            // The app is cast to AboveApp to reach its tab view, which holds both the docked and
            // the floating documents.
            var guis = (_app as AboveApp).Guis;

            var baseDocs = new List<BaseDocument>();

            baseDocs.AddRange(guis.TabView.Documents);
            baseDocs.AddRange(guis.TabView.FloatDocuments);

            foreach (var name in names)
            {
                foreach (var doc in baseDocs)
                {
                    if (doc.Caption.Equals(name))
                    {
                        var caption = _app.Localizer.GetCaption(MenuStrings.MsgPlzCloseSchematicEditor);
                        XtraMessageBox.Show(caption);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
