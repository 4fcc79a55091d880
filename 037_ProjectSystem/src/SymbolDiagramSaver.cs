/*
 * Saves a symbol design by putting every update into one network message and sending it once. The
 * message holds the document update, a tree-structure save when the hole count changed, and the
 * drawing queries from NMCUpdateDrawing. Close-without-save returns true and writes nothing. An
 * unchanged design returns true unless the constructor's enforceSave flag is set. A successful
 * save clears the undo history, so the next call sees no change.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Network;
using CommPackage;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using AccessConfigService;
using MongoDB.Driver;
using System.IO;
using CircuitDesignPackage.Manager;
using MongoDB.Bson;
using MongoRepository;
using System.Windows.Forms;

namespace ProjectSystem
{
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
        /// _app may be null; each output line is guarded, so the save also runs without an app.
        /// </summary>
        public bool Do()
        {
            if (_closeDiagramNonSave)
                return true;

            if (_diagram == null || _diagram.SymDocument == null)
                return false;

            // Nothing to undo and no enforced save counts as unchanged and as success. This check
            // reads only the constructor flag, not the design's EnforceSaveDirty.
            if (!_diagram.ActionManager.CanUndo && !_enforceSave)
            {
                if (_app != null)
                    _app.AppendOutputTxt(MenuStrings.도면_변경전);
                return true;
            }

            // 다이어그램 저장        
            NetMessage nmN = new NetMessage(AccessConfiguration.User);
            AddSymbolDocumentUpdator(nmN);
            AddTreeNodeUpdator(nmN);
            NMCUpdateDrawing nmc = new NMCUpdateDrawing(_app, _diagram, Apps.SymbolEditor.ToString());
            NetMessage nmN1 = nmc.Create();
            if (nmN1 != null)
            {
                nmN.Queries.AddRange(nmN1.Queries);
            }
            else
            {
                // If the drawing queries cannot be built, nothing is sent and the design is marked
                // for a forced save.
                _diagram.EnforceSaveDirty = true;
                if (_app != null)
                    _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                return false;
            }

            //send all
            MessageSender sender = new MessageSender(nmN);
            NetMessage msgResp = sender.Send(true);

            // A missing response or a negative handshake counts as a failed save.
            if (msgResp == null || msgResp.Handshake < 0)
            {
                if (_app != null)
                {
                    _app.AppendOutputTxt("'" + _diagram.Name + "' " + _app.Localizer.GetCaption(MenuStrings.작업_면저장실패) + " " +
                    _app.Localizer.GetCaption(MenuStrings.작업_실패));
                }
                return false;
            }

            // Clearing the undo history makes CanUndo false, so a repeated Do with nothing changed
            // takes the unchanged path.
            _diagram.ActionManager.Clear();
            if (_app != null)
                _app.AppendOutputTxt("'" + _diagram.Name + "' " + _app.Localizer.GetCaption(MenuStrings.도면_저장완료));

			if (_diagram.EnableSaveDirty)
				_diagram.EnableSaveDirty = false;

			return true;
        }

        private void AddSymbolDocumentUpdator(NetMessage nm)
        {
            SymbolDocument symbolDoc = _diagram.SymDocument;
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            NetObjAdder.AddUpdateContent(nm, dbName, CollectionNames.SymbolDocument, symbolDoc);
        }

        /// <summary>
        /// Keeps the "SymbolTree" structure's hole-count attribute for this symbol in step with the
        /// document. A save query is added only when the attribute is missing or differs. For
        /// example, a stored "4" with 6 holes becomes "6" and queues a save, while a stored "6"
        /// queues nothing. A missing tree or node quietly adds nothing.
        /// </summary>
        private void AddTreeNodeUpdator(NetMessage nm)
        {
            SymbolDocument symbolDoc = _diagram.SymDocument;
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            CVTreeStructure cvTreeStructure =
                NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "SymbolTree");
            if (cvTreeStructure == null) return;
            CVTreeNode node = cvTreeStructure.FindNode(symbolDoc.Id);
            if (node == null) return;
            string attrKey = CVTreeAttr.HoleCount.ToString();
            string attrB = node.FindAttribute(attrKey);
            int holes = symbolDoc.Holes.Count;
            bool cansave = false;

            if (attrB != null) 
            {
                if (!attrB.Equals(holes.ToString()))
                    cansave = true;
            }
            else cansave = true;

            if (!cansave) return;
            node.AttributeAdder(attrKey, holes.ToString());

            // The whole tree structure document is saved, not just the changed node.
            nm.Queries.Add(NetQueryCreator.Save(dbName, CollectionNames.CVTreeStructure, cvTreeStructure, false));
        }
    }
}
