using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPresentor.Network;
using ProjectSystem.UI;
using LocalizationPackage;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ProjectSystem.Action
{   
    /// <summary>
    /// Renames a top-level symbol project node and sends the updated symbol tree to the server.
    /// </summary>
#if DUPLICATE_COPY // SymbolProjectEditor builds from 037_ProjectSystem/src/Action/PContextSymbolProject.cs
    public class SymbolProjectEditor
    {
        private readonly IApp _app;
        public SymbolProjectEditor(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Symbol.ToString());
            NetQuery q = new NetQuery(Operations.Update);

            DevxSymbolMainTree mainTree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (mainTree == null) return false;

            var node = mainTree.HitNode;

            // Only level-0 nodes (projects) can be renamed here.
            if (!mainTree.GetLevel(node).Equals(0)) return false;
            string nodeName = mainTree.GetSplitCountName(node);
            int Category = mainTree.GetCategory(node);


            FrmSymbolProject frm = new FrmSymbolProject();
            frm.Edit(nodeName, Category);
            frm.Text = _app.Localizer.GetCaption(MenuStrings.EditSymbolProjectTitle);
            if (frm.ShowDialog() != DialogResult.OK) return false;
            string newName = frm.GetName;
            // An unchanged name returns false without contacting the server.
            if (nodeName.Equals(newName)) return false;

            string id = mainTree.GetId(node);
            if (string.IsNullOrEmpty(id)) return false;

            CVTreeStructure cvts = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.Misc, "SymbolTree", Apps.Symbol.ToString());
            if (cvts == null) return false;

            // If the id is not in the server tree, nothing is sent and the method still returns
            // true.
            if (cvts.Nodes.ContainsKey(id))
            {
                var nd = cvts.Nodes[id];
                nd.Name = newName;
                // The local tree caption is updated before the send, so it keeps the new name even
                // if the server rejects the update.
                mainTree.SetChildCountName(id, newName);

                NetObjAdder.AddUpdate<CVTreeStructure>(cvts, Tables.Misc, q);
                nm.Queries.Add(q);
                MessageSender sender = new MessageSender(nm);
                NetMessage retNm = sender.Send(true);
                // A missing reply or negative handshake counts as failure.
                if (retNm == null || retNm.Handshake < 0) return false;
            }

            return true;
        }
    }
#endif

    /// <summary>
    /// Deletes a symbol diagram after confirmation, refusing while a tab with the same caption is
    /// open.
    /// </summary>
    public class SymbolDiagramDeletor
    {
        private readonly IApp _app;
        public SymbolDiagramDeletor(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            DevxSymbolMainTree mainTree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (mainTree == null || mainTree.HitNode == null) return false;

            string id = mainTree.SelectedId;
            var node = mainTree.GetNodeById(id);
            if (node == null) return false;
            string caption = mainTree.GetName(node);

            var f1 = _app.Localizer.GetCaption(MenuStrings.SymbolAlarmMassageFirstLine);
            var f2 = _app.Localizer.GetCaption(MenuStrings.DeleteRealy);

            if (XtraMessageBox.Show(f1, "'"+caption + "'" + f2, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }            
               
            // Deletion is refused when an open document's caption matches, so no open view loses
            // its backing document.
            if (ShowErrorMessages(new List<string> { caption })) return false;

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Symbol.ToString());
            CVTreeStructure cvt = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.Misc, "SymbolTree", Apps.Symbol.ToString());
            DeleteDocuments(nm, cvt, new List<string> { id });

            MessageSender sender = new MessageSender(nm);
            NetMessage retNm = sender.Send(true);
            if (retNm == null || retNm.Handshake < 0) return false;

            // The local node is removed only after the server accepts the message.
            mainTree.RemoveCountNode(id);
            mainTree.Refresh();
            return true;
        }

        /// <summary>
        /// Adds to the message the deletes for each symbol document plus one update query carrying
        /// the changed library managers and tree. Ids with no document found add nothing but that
        /// update.
        /// </summary>
        public bool DeleteDocuments(NetMessage nm, CVTreeStructure cvt, IEnumerable<string> designIds)
        {
            var doc = NetObjGetter.FindDocuments<SymbolDocument>(Tables.Library, designIds, Apps.Symbol.ToString());
            if (doc == null) doc = new Dictionary<string, SymbolDocument>();

            // Used as a set: collects each library id once across all symbols, so managers are
            // fetched in a single query.
            Dictionary<string, int> nLibIds = new Dictionary<string, int>();
            foreach (var symbol in doc)
            {
                var d = symbol;
                foreach (var s in d.Value.LibraryIds)
                {
                    if (nLibIds.ContainsKey(s.Key)) continue;
                    nLibIds.Add(s.Key, 0);
                }
            }

            var libMngDict = NetObjGetter.FindDocuments<SymbolManager>(Tables.Assist, nLibIds.Keys, Apps.Symbol.ToString());
            if (libMngDict == null) libMngDict = new Dictionary<string, SymbolManager>();

            foreach (var symbol in doc)
            {
                var d = symbol;
                string symbolId = d.Key;
                SymbolDocument sd = d.Value;

                foreach (var lib in libMngDict)
                {
                    // Every fetched manager is asked to drop the symbol, not only those listed on
                    // this symbol's own document.
                    lib.Value.RemoveMainSymbolId(symbolId);
                }

                if (cvt != null)
                {
                    var mids = sd.LibraryIds.Keys;
                    List<CVTreeNode> nodes = new List<CVTreeNode>();
                    foreach (var mid in mids)
                    {
                        var id = sd.GetLibraryNodeId(mid);
                        if (!cvt.Nodes.ContainsKey(id)) continue;
                        var node = cvt.Nodes[id];
                        // Only library nodes whose parent is this symbol are removed; nodes under
                        // another parent are left in place.
                        if (!node.ParentId.Equals(sd.Id))
                        {
                            continue;
                        }
                        nodes.Add(node);
                    }
                    cvt.RemoveNodes(nodes);
                    // Child library nodes are removed before the symbol's own node.
                    cvt.RemoveNode(symbolId);
                }

                NetObjAdder.AddDeleteDrawingDoc(symbolId, nm);
                NetObjAdder.AddDeleteSmallDoc(symbolId, nm);

            }

            var lmnQuery = new NetQuery(Operations.Update);
            NetObjAdder.AddUpdates(libMngDict.Values, Tables.Assist, lmnQuery);
            // The tree update is added even when cvt is null.
            NetObjAdder.AddUpdate(cvt, Tables.Misc, lmnQuery);

            nm.Queries.Add(lmnQuery);

            return true;
        }

        /// <summary>
        /// Returns true, after showing one warning, on the first name that matches an open docked
        /// or floating document caption. Returns false when there is no app.
        /// </summary>
        public bool ShowErrorMessages(IEnumerable<string> names)
        {
            if (_app == null) return false;

            AppGuis guis = (_app as AboveApp).Guis;
            List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> docs = new List<DevExpress.XtraBars.Docking2010.Views.BaseDocument>();
            docs.AddRange(guis.TabView.Documents);
            docs.AddRange(guis.TabView.FloatDocuments);

            foreach (var name in names) 
            {
                foreach (var doc in docs) 
                {
                    if (doc.Caption.Equals(name)) 
                    {
                        string caption = _app.Localizer.GetCaption(MenuStrings.AlarmMsgChildDiagOpen);

                        DevExpress.XtraEditors.XtraMessageBox.Show(caption);
                        return true;
                    }
                }
            }

            return false;
        }
    }

}
