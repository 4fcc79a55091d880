/*
 * Keeps library manager records in the server's Library collection in step with a symbol document
 * whose library links were edited, queueing each delete, update or save on a NetMessage instead of
 * writing directly. The original and updated documents are compared to find library keys that were
 * removed or added. A removed key drops the symbol from its manager, and the manager is deleted
 * once no view type has a main symbol left. An added key makes the updated symbol the main symbol
 * for its view type there. Any symbol it displaces loses that library link, and those displaced
 * documents are cached for the caller in OtherUpdatedSymbolDocuments, which is reset on each Do.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;

using CircuitDesignPresentor.Network;

using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Driver;

using CommPackage;
using NetDataAccess;
using NetDataPkg;
using System;

namespace CircuitDesignPresentor.Update
{
    public class SymbolToLibraryLinkUpdator
    {
        private NetMessage _nm;
        private SymbolDocument _orgSymDoc;
        private SymbolDocument _uptSymDoc;
        private Dictionary<string, SymbolDocument> _otherUpdatedCacheSymDocs;

        public SymbolToLibraryLinkUpdator(NetMessage nm, SymbolDocument orgSymDoc, SymbolDocument updatedSymDoc)
        {
            _nm = nm;
            _orgSymDoc = orgSymDoc;
            _uptSymDoc = updatedSymDoc;
            _otherUpdatedCacheSymDocs = new Dictionary<string, SymbolDocument>();
        }

        public bool Do()
        {
            // The cache reflects only the latest call.
            _otherUpdatedCacheSymDocs.Clear();

            if (!CanUpdate()) return false;

            List<string> deleteSymboIds = DeleteSymbolToLibraryIds();
            List<string> createSymbolIds = CreateAndUpdateSymbolToLibraryIds();

            // Returns false when nothing changed, so the caller can skip sending the message.
            if (deleteSymboIds.Count == 0 && createSymbolIds.Count == 0) return false;

            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CircuitDesign.ToString());

            // Delete
            Dictionary<string, SymbolManager> deleteManagerDic
                = NetObjGetter.FindDocuments<SymbolManager>(domain, CollectionNames.Library, deleteSymboIds);
            // A null lookup result means no manager is touched for the removed keys.
            if (deleteManagerDic != null)
            {
                foreach (KeyValuePair<string, SymbolManager> entry in deleteManagerDic)
                {
                    SymbolManager manager = entry.Value;
                    // Removes the updated symbol from whatever view type points to it. The manager
                    // is then kept only if some view type still names a main symbol.
                    manager.RemoveMainSymbolId(_uptSymDoc.Id);

                    bool exist = false;
                    foreach (KeyValuePair<SymbolViewType, string> viewType in manager.ViewTypeToMainSymbolId)
                    {
                        if (!string.IsNullOrEmpty(viewType.Value))
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        NetObjAdder.AddDeleteDoc(_nm, domain, CollectionNames.Library, manager.Id);
                    }
                    else
                    {
                        NetObjAdder.AddUpdateContent(_nm, domain, CollectionNames.Library, manager);
                    }
                }
            }

            // Create
            Dictionary<string, SymbolManager> serverManagerDic
                = NetObjGetter.FindDocuments<SymbolManager>(domain, CollectionNames.Library, createSymbolIds);

            Dictionary<string, List<string>> argumentLibraryPair = new Dictionary<string, List<string>>();
            // When the lookup returns null, no update and no new manager is queued for the added
            // keys.
            if (serverManagerDic != null)
            {
                foreach (string id in createSymbolIds)
                {
                    if (serverManagerDic.ContainsKey(id))
                    {
                        SymbolManager manager = serverManagerDic[id];
                        // The symbol is removed first so that the main symbol read next is a
                        // different symbol. For example, manager M with Schematic→S1 receiving S2
                        // of view Schematic records S1→[M], then M becomes Schematic→S2.
                        manager.RemoveMainSymbolId(_uptSymDoc.Id);

                        string argumentId = manager.GetMainSymbolId(_uptSymDoc.ViewType);
                        if (!string.IsNullOrEmpty(argumentId))
                        {
                            if (!argumentLibraryPair.ContainsKey(argumentId))
                                argumentLibraryPair.Add(argumentId, new List<string>() { manager.Id });
                            else argumentLibraryPair[argumentId].Add(manager.Id);
                        }

                        manager.RemoveMainSymbolId(_uptSymDoc.ViewType);
                        manager.SetMainSymbolId(_uptSymDoc.ViewType, _uptSymDoc.Id);
                        NetObjAdder.AddUpdateContent(_nm, domain, CollectionNames.Library, manager);
                    }
                    else
                    {
                        // A key with no manager on the server gets a new manager whose only entry
                        // is the updated symbol for its view type.
                        SymbolManager manager = new SymbolManager() { Id = id };
                        manager.SetMainSymbolId(_uptSymDoc.ViewType, _uptSymDoc.Id);
                        NetObjAdder.AddSaveSzDoc(_nm, domain, CollectionNames.Library,
                            manager, "SymbolManager", string.Empty);
                    }
                }
            }

            // MainSymbol에 대한 Argument 데이터의 update
            Dictionary<string, SymbolDocument> argumentSymbolDocuments
                = NetObjGetter.FindDocuments<SymbolDocument>(domain, CollectionNames.Symbol, argumentLibraryPair.Keys);

            if (argumentSymbolDocuments != null)
            {
                foreach (KeyValuePair<string, SymbolDocument> entry in argumentSymbolDocuments)
                {
                    SymbolDocument symDoc = entry.Value;
                    // The updated symbol is never stripped of its own links, and only the
                    // displaced symbols collected above are changed.
                    if (_uptSymDoc.Id.Equals(symDoc.Id)) continue;
                    if (!argumentLibraryPair.ContainsKey(symDoc.Id)) continue;

                    // Each displaced symbol loses the links of every manager it lost, and is
                    // cached once per id.
                    symDoc.RemoveLibraryIds(argumentLibraryPair[symDoc.Id]);
                    NetObjAdder.AddUpdateContent(_nm, domain, CollectionNames.Symbol, symDoc);
                    if (!_otherUpdatedCacheSymDocs.ContainsKey(symDoc.Id)) _otherUpdatedCacheSymDocs.Add(symDoc.Id, symDoc);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Original로 부터 Delete된 문서 정보 취합
        /// </summary>
        /// <returns></returns>
        private List<string> DeleteSymbolToLibraryIds()
        {
            List<string> deleteLibraryIds = new List<string>();
            // With no original, nothing counts as removed.
            if (_orgSymDoc == null) return deleteLibraryIds;

            foreach (KeyValuePair<string, string> entry in _orgSymDoc.LibraryIds)
            {
                string symbolId = entry.Key;
                if (_uptSymDoc.LibraryIds.ContainsKey(symbolId)) continue;

                deleteLibraryIds.Add(symbolId);
            }
            return deleteLibraryIds;
        }

        /// <summary>
        /// update된 문서에서 새로 생성된 정보 취합
        /// Original의 LibraryId의 정보와 다른 경우만 취합
        /// </summary>
        /// <returns></returns>
        private List<string> CreateAndUpdateSymbolToLibraryIds()
        {
            List<string> createSymbolIds = new List<string>();
            if (_orgSymDoc != null)
            {
                // With the same view type, only keys new to the updated document are returned.
                if (_orgSymDoc.ViewType.Equals(_uptSymDoc.ViewType))
                {
                    foreach (KeyValuePair<string, string> entry in _uptSymDoc.LibraryIds)
                    {
                        string symbolId = entry.Key;
                        if (_orgSymDoc.LibraryIds.ContainsKey(symbolId)) continue;

                        createSymbolIds.Add(symbolId);
                    }
                    return createSymbolIds;
                }
            }

            // ViewType이 다르면 전부다 Refresh 해준다.
            foreach (KeyValuePair<string, string> entry in _uptSymDoc.LibraryIds)
            {
                string symbolId = entry.Key;
                createSymbolIds.Add(symbolId);
            }
            return createSymbolIds;
        }

        private bool CanUpdate()
        {
            // Only the message and the updated document are required; a null original means a
            // newly linked symbol.
            if (_nm == null || _uptSymDoc == null) return false;
            return true;
        }

        public Dictionary<string, SymbolDocument> OtherUpdatedSymbolDocuments
        {
            get { return _otherUpdatedCacheSymDocs; }
        }
    }
}
