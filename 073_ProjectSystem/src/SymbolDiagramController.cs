using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using LocalizationPackage;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using Lemonade;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Data;

namespace ProjectSystem
{
    /// <summary>
    /// Saves a symbol diagram by sending one UPDATE query for the symbol document and tree node,
    /// followed by the queries built by NMCUpdateDrawing, in a single message.
    /// </summary>
    class SymbolDiagramSaver : IProjectAction
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly bool _closeDiagramNonSave;
        private readonly bool _enforceSave;

        public SymbolDiagramSaver(IApp app, ICircuitDesign diagram, bool closeDiagramNonSave, bool enforceSave = false)
        {
            _app = app;
            _diagram = diagram;
            _closeDiagramNonSave = closeDiagramNonSave;
            _enforceSave = enforceSave;
        }

        /// <summary>
        /// Returns true when the caller chose to close without saving or when nothing changed;
        /// returns false when there is no document, nothing could be built, or sending failed.
        /// </summary>
        public bool Do()
        {
            // A close-without-save request skips every check and reports success, so the caller
            // can close the diagram.
            if (_closeDiagramNonSave) return true;
            if (_diagram == null || _diagram.SymDocument == null) return false;
            // An empty undo history means no edits since the last save, unless the caller forces
            // the save.
            if (!_diagram.ActionManager.CanUndo && !_enforceSave)
            {
                _app.AppendOutputTxt(MenuStrings.CanUndo_Later_Draw);
                return true;
            }

            NetDataAccess.NetMessage message = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User, ((CommPackage.Apps)App.AppInstance.Apps).ToString());
            // Order of Queries !! must be
            //  1. SymbolDocument
            //  2. Diagram Msgpack <= Find Wire to know its symbol document id
            //  3. ...
            NetDataAccess.NetQuery uq = new NetDataAccess.NetQuery(NetDataAccess.Operations.UPDATE);

            // The symbol document update must come first in the query list, before the drawing
            // queries that rely on its id.
            AddSymbolDocumentUpdator(uq);
            AddTreeNodeUpdator(uq);

            message.Queries.Add(uq);
            // A null result here means no drawing queries could be built; the diagram is marked to
            // force a save next time.
            CircuitDesignPresentor.Network.NMCUpdateDrawing nmc_d = new CircuitDesignPresentor.Network.NMCUpdateDrawing(_app, _diagram, ((CommPackage.Apps)App.AppInstance.Apps).ToString());
            NetDataAccess.NetMessage msg = nmc_d.Create();
            if (msg != null)
            {
                message.Queries.AddRange(msg.Queries);
            }
            else
            {
                _diagram.EnforceSaveDirty = true;
                _app.AppendOutputTxt(MenuStrings.Without_Save_No_Change);
                return false;
            }
            CircuitDesignPresentor.Network.MessageSender wfp = new CircuitDesignPresentor.Network.MessageSender(message);
            NetDataAccess.NetMessage netmsg = wfp.Send(true);
            // A null reply or a negative handshake is reported as a message-size failure, and the
            // undo history is kept so the edits still count as unsaved.
            if (netmsg == null || netmsg.Handshake < 0)
            {
                _app.AppendOutputTxt("'" + _diagram.Name + "' " + _app.Localizer.GetCaption(MenuStrings.Saving_Circuit_Fail) + " " + _app.Localizer.GetCaption(MenuStrings.Exceed_Msgpack_Size));
                return false;
            }
            // The undo history is cleared only after the server accepts the message, so CanUndo
            // stays true until a save succeeds.
            _diagram.ActionManager.Clear();
            _app.AppendOutputTxt("'" + _diagram.Name + "' " + _app.Localizer.GetCaption(MenuStrings.Done_Saving_Drawing));

            if(_diagram.EnableSaveDirty) _diagram.EnableSaveDirty = false;
            
            return true;
        }

        private void AddSymbolDocumentUpdator(NetDataAccess.NetQuery uq)
        {
            SymbolDocument sdoc = _diagram.SymDocument;
            NetObjAdder.AddUpdate(sdoc, NetDataPkg.Tables.SYMBOLDOCUMENTS, uq);
        }

        /// <summary>
        /// Adds the tree update only when the node's Holes attribute differs from the document's
        /// current hole count, or is missing; otherwise the tree is not resent.
        /// </summary>
        private void AddTreeNodeUpdator(NetDataAccess.NetQuery uq)
        {
            SymbolDocument sdoc = _diagram.SymDocument;
            CVTreeStructure cvt_symbol = NetObjGetter.FindOneDocument<CVTreeStructure>(NetDataPkg.Tables.TREES_DRAWING, Trees.SymbolTree.ToString(), ((CommPackage.Apps)App.AppInstance.Apps).ToString());
            if (cvt_symbol == null) return;
            CVTreeNode selected1 = cvt_symbol.FindNode(sdoc.Id);
            if (selected1 == null) return;

            string attrName = CVTreeAttr.Holes.ToString();
            string value = selected1.FindAttribute(attrName);//Holes
            int aint = sdoc.Holes.Count;
            bool anew = false;
            if (value != null)
            {
                if (!value.Equals(aint.ToString()))    anew = true;
            }
            else
            {
                anew = true;
            }
            if (!anew) return;
            selected1.AttributeAdder(attrName, aint.ToString());

            NetObjAdder.AddUpdate(cvt_symbol, NetDataPkg.Tables.TREES_DRAWING, uq);
        }
    }

    /// <summary>
    /// Loads a symbol document by id, rebuilds its diagram and images, and opens it in a tab for
    /// symbol editing.
    /// </summary>
#if DUPLICATE_COPY // SymbolDiagramLoader builds from 037_ProjectSystem/src/SymbolDiagramLoader.cs
    class SymbolDiagramLoader<T> : IProjectAction where T : class, MongoRepository.IEntity, ISymbolNode
    {
        private readonly IApp _app;
        private readonly String _loadingId;

        public SymbolDiagramLoader(IApp app, String loadingId)
        {
            _app = app;
            _loadingId = loadingId;
        }

        public bool Do()
        {
            if (String.IsNullOrEmpty(_loadingId)) return false;

            T symDoc = NetObjGetter.FindOneDocument<T>(NetDataPkg.Tables.SYMBOLDOCUMENTS, _loadingId, 
                ((CommPackage.Apps)App.AppInstance.Apps).ToString());
            if (symDoc == null)
            {
                _app.AppendOutputTxt(MenuStrings.Not_Exist_In_DB);                
                return false;
            }

            DiagramMsgPackLoaderSymbol<T> dmploader = new DiagramMsgPackLoaderSymbol<T>(_app, symDoc);
            ICircuitDesign circuitDesign = dmploader.Load(false, true);
            if (circuitDesign != null)
            {
                DiagramImageLoader dimloader = new DiagramImageLoader(_app, circuitDesign);
                // A failed image load is only reported; the diagram still opens.
                if (!dimloader.Load())
                {
                    _app.AppendOutputTxt(MenuStrings.Failed_Loading_Images_CircuitDesignDiagram);
                }
            }
            else
            {
                _app.AppendOutputTxt(MenuStrings.Failed_Loading_Circuit_Design);
                return false;
            }

            _app.ActivateTab(circuitDesign, DiagramActions.SYM_MODIFY);

            return circuitDesign != null;
        }
    }
#endif
}
