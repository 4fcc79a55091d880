/*
 * Keeps SymbolManager records and other symbol documents in line with the library links of an
 * edited symbol. Do compares the LibraryIds keys of the original and updated documents, then loads
 * the affected managers. It removes this symbol as main symbol from managers that are no longer
 * linked and makes it the main symbol for its view type in linked ones, creating managers that do
 * not exist yet. Symbols it displaces lose their link to those managers. All changes are added as
 * update and create queries to the NetMessage passed in, and the displaced symbols stay readable
 * through OtherUpdatedSymbolDocuments.
 */
namespace CircuitDesignPresentor.Update
{
    using System.Collections.Generic;
    using Network = NetDataPkg;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPresentor.Network;
    using CommPackage;

    public class SymbolToLibraryLinkUpdator
    {
        private Network.NetMessage _nm;
        /// <summary>
        /// May be null when the symbol has no earlier version; both id lists then treat it as
        /// having no links.
        /// </summary>
        private SymbolDocument _orgSymDoc;
        private SymbolDocument _uptSymDoc;
        /// <summary>
        /// Symbol documents whose library ids Do trimmed, keyed by id, for callers that need the
        /// changed copies.
        /// </summary>
        private Dictionary<string, SymbolDocument> _otherUpdatedCacheSymDocs;

        public SymbolToLibraryLinkUpdator(Network.NetMessage nm, SymbolDocument orgSymDoc, SymbolDocument updatedSymDoc)
        {
            _nm = nm;
            _orgSymDoc = orgSymDoc;
            _uptSymDoc = updatedSymDoc;
            _otherUpdatedCacheSymDocs = new Dictionary<string, SymbolDocument>();
        }
        /// <summary>
        /// 심볼과 기호 라이브러리의 연결 테이블 정보를 업데이트 합니다.
        /// </summary>
        /// <returns></returns>
        public bool Do()
        {
            // Clearing first makes the cache describe only the latest call, even when this call
            // returns false.
            _otherUpdatedCacheSymDocs.Clear();
            if (!CanUpdate()) return false;

            List<string> isRemoveIds = DeleteSymbolToLibraryIds();
            List<string> isUpdateIds = CreateAndUpdateSymbolToLibraryIds();
            // No link was added or removed, so no queries are appended to the message.
            if (isRemoveIds.Count == 0 && isUpdateIds.Count == 0) return false;

            Network.NetQuery reQuery = Network.NetQuery.UpdateQuery();
            Network.NetQuery rcQuery = Network.NetQuery.CreateQuery();

            //삭제 처리
            Dictionary<string, SymbolManager> mainSymMans = NetObjGetter.FindDocuments<SymbolManager>(Network.Tables.SymbolManager, isRemoveIds, Apps.App_ManageElectricCommand.ToString());
            SymbolManager symMan;
            // A null lookup result queues no removal updates.
            if (mainSymMans != null)
            {
                foreach (KeyValuePair<string, SymbolManager> kv in mainSymMans)
                {
                    symMan = kv.Value;
                    symMan.RemoveMainSymbolId(_uptSymDoc.Id);
                    NetObjAdder.AddUpdate(symMan, Network.Tables.SymbolManager, reQuery);
                }
            }

            //추가 및 변경 처리
            Dictionary<string, SymbolManager> addSymMans = NetObjGetter.FindDocuments<SymbolManager>(Network.Tables.SymbolManager, isUpdateIds, Apps.App_ManageElectricCommand.ToString());
            Dictionary<string, List<string>> othLibIds = new Dictionary<string, List<string>>();
            if (addSymMans != null)
            {
                // The loop runs over the requested ids rather than the loaded managers, so ids
                // with no stored manager fall through to creation; a null lookup skips creation as
                // well.
                foreach (string id in isUpdateIds)
                {
                    if (addSymMans.ContainsKey(id))
                    {
                        symMan = addSymMans[id];
                        symMan.RemoveMainSymbolId(_uptSymDoc.Id);
                        // The current main symbol for this view type is about to be replaced. For
                        // example, if manager M named S1 and the updated symbol is S2, othLibIds
                        // becomes {S1: [M]}, so S1 can later drop its link to M.
                        string othId = symMan.GetMainSymbolId(_uptSymDoc.ViewType);
                        if (!string.IsNullOrEmpty(othId))
                        {
                            if (!othLibIds.ContainsKey(othId)) othLibIds.Add(othId, new List<string> { symMan.Id });
                            else othLibIds[othId].Add(symMan.Id);
                        }
                        // The view type's entry is cleared before the new id is set, so it ends up
                        // naming only the updated symbol.
                        symMan.RemoveMainSymbolId(_uptSymDoc.ViewType);
                        symMan.SetMainSymbolId(_uptSymDoc.ViewType, _uptSymDoc.Id);
                        NetObjAdder.AddUpdate(symMan, Network.Tables.SymbolManager, reQuery);

                    }
                    else
                    {
                        // A new manager takes the library id as its own id.
                        symMan = new SymbolManager { Id = id };
                        symMan.SetMainSymbolId(_uptSymDoc.ViewType, _uptSymDoc.Id);
                        NetObjAdder.AddCreateMicroDoc(symMan, "SymbolManager", string.Empty, rcQuery);
                    }

                }
            }

            Dictionary<string, SymbolDocument> othSyms = NetObjGetter.FindDocuments<SymbolDocument>(Network.Tables.Symbols, othLibIds.Keys, Apps.App_ManageElectricCommand.ToString());
            foreach (KeyValuePair<string, SymbolDocument> kv in othSyms ?? new Dictionary<string, SymbolDocument>())
            {
                SymbolDocument symDoc = kv.Value;
                // The updated symbol may also be among the recorded ids; it is skipped because it
                // is now the main symbol.
                if (_uptSymDoc.Id.Equals(symDoc.Id)) continue;
                if (!othLibIds.ContainsKey(symDoc.Id)) continue;
                symDoc.RemoveLibraryIds(othLibIds[symDoc.Id]);
                NetObjAdder.AddUpdate(symDoc, Network.Tables.Symbols, reQuery);
                if (!_otherUpdatedCacheSymDocs.ContainsKey(symDoc.Id)) _otherUpdatedCacheSymDocs.Add(symDoc.Id, symDoc);
            }

            // Both queries are appended even if one received no entries; updates come before
            // creations.
            _nm.Queries.Add(reQuery);
            _nm.Queries.Add(rcQuery);
            return true;
        }
        /// <summary>
        /// 삭제되는 심볼과 기호 라이브러리의 연결 테이블 ID 리스트를 반환합니다.
        /// </summary>
        /// <returns></returns>
        private List<string> DeleteSymbolToLibraryIds()
        {
            // Returns the library ids the original had and the update no longer has. For example,
            // original {A, B} and updated {B, C} give [A]. Without an original the list is empty.
            List<string> result = new List<string>();
            if (_orgSymDoc == null) return result;
            string othId;
            foreach (KeyValuePair<string, string> kv in _orgSymDoc.LibraryIds)
            {
                othId = kv.Key;
                if (_uptSymDoc.LibraryIds.ContainsKey(othId)) continue;
                result.Add(othId);
            }
            return result;
        }
        /// <summary>
        /// 추가되는 ID 리스트를 반환합니다.
        /// </summary>
        /// <returns></returns>
        private List<string> CreateAndUpdateSymbolToLibraryIds()
        {
            // With an unchanged view type, only newly added ids are returned: original {A, B} and
            // updated {B, C} give [C]. With no original or a changed view type, every updated id
            // is returned ([B, C]), so every linked manager gets the entry under the current view
            // type.
            List<string> result = new List<string>();
            if (_orgSymDoc != null)
            {
                if (_orgSymDoc.ViewType.Equals(_uptSymDoc.ViewType))
                {
                    foreach (KeyValuePair<string, string> kv in _uptSymDoc.LibraryIds)
                    {
                        string othId = kv.Key;
                        if (_orgSymDoc.LibraryIds.ContainsKey(othId)) continue;
                        result.Add(othId);
                    }
                    return result;
                }
            }
            foreach (KeyValuePair<string, string> kv in _uptSymDoc.LibraryIds)
            {
                string othId = kv.Key;
                result.Add(othId);
            }
            return result;
        }

        private bool CanUpdate()
        {
            // Only the message and the updated document are required; a missing original is
            // allowed.
            if (_nm == null || _uptSymDoc == null) return false;
            return true;
        }

        public Dictionary<string, SymbolDocument> OtherUpdatedSymbolDocuments
        {
            get { return _otherUpdatedCacheSymDocs; }
        }
    }
}
