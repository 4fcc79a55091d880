using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Library;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using LicensePackage;
using Localization;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;


namespace CircuitDesignPresentor.Helper.Library
{
    public static class DBCommand
    {
        #region 기본정보 검색 BASE INFORMATION

        /// <summary>
        /// Keyed by PARTNo. When two records share a part number, the first in the reply is kept.
        /// </summary>
        public static Dictionary<string, LibraryBasis> GetAllLibraryBasisToMap()
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.LibraryBasis);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            List<LibraryBasis> lbList = msg.Queries[0].LibraryBasis;
            foreach (LibraryBasis lb in lbList)
            {
                // Duplicate part numbers are skipped, not overwritten, so the first record in the
                // reply order wins.
                if (retVal.ContainsKey(lb.PARTNo)) { continue; }
                retVal.Add(lb.PARTNo, lb);
            }
            return retVal;
        }


        public static List<string> GetLibraryIds()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.LibraryBasis);
            nm.Queries.Add(query);

            List<string> retVal = new List<string>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            List<LibraryBasis> lbList = msg.Queries[0].LibraryBasis;

            foreach (LibraryBasis lb in lbList)
            {
                retVal.Add(lb.Id);
            }

            return retVal;
        }


        /// <summary>
        /// Sends seven separate messages, one per table, and gives up with null if any one of them
        /// fails. Missing single records are replaced by placeholders carrying the given id and
        /// type.
        /// </summary>
        public static LibraryInfo GetAllDataById(string id, string type)
        {
            NetMessage libraryBasisMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage physicalDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage electricalDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage etcDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage relationDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage cavityDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetMessage pinDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery libraryBasisQuery = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id);
            NetQuery physicalQuery = NetQuery.ReadQueryOne((int)Tables.PhysicalData, id);
            NetQuery electricalQuery = NetQuery.ReadQueryOne((int)Tables.ElectricalData, id);
            NetQuery etcQuery = NetQuery.ReadQueryOne((int)Tables.ETCDatas, id);
            NetQuery relationQuery = NetQuery.ReadQueryOne((int)Tables.RelationData, id);
            NetQuery cavityQuery = new NetQuery(Operations.Read) { TableType = (int)Tables.CavityData, RelationId = id };
            NetQuery pinQuery = new NetQuery(Operations.Read) { TableType = (int)Tables.PinData, RelationId = id };
            libraryBasisMsg.Queries.Add(libraryBasisQuery);
            physicalDataMsg.Queries.Add(physicalQuery);
            electricalDataMsg.Queries.Add(electricalQuery);
            etcDataMsg.Queries.Add(etcQuery);
            relationDataMsg.Queries.Add(relationQuery);
            cavityDataMsg.Queries.Add(cavityQuery);
            pinDataMsg.Queries.Add(pinQuery);

            NetMessage retLibraryBasisMsg = PersistentNetwork.SendToMiddleware(libraryBasisMsg);
            NetMessage retPhysicalDataMsg = PersistentNetwork.SendToMiddleware(physicalDataMsg);
            NetMessage retElectricalDataMsg = PersistentNetwork.SendToMiddleware(electricalDataMsg);
            NetMessage retEtcDataMsg = PersistentNetwork.SendToMiddleware(etcDataMsg);
            NetMessage retRelationDataMsg = PersistentNetwork.SendToMiddleware(relationDataMsg);
            NetMessage retCavityDataMsg = PersistentNetwork.SendToMiddleware(cavityDataMsg);
            NetMessage retPinDataMsg = PersistentNetwork.SendToMiddleware(pinDataMsg);
            // All seven replies must be proper before anything is built. A failure in any table
            // returns null, not a partial result.
            if (NetObjBool.ProperMsg(retLibraryBasisMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retPhysicalDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retElectricalDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retEtcDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retRelationDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retCavityDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retPinDataMsg) == false) { return null; }
            if (retLibraryBasisMsg.Queries.Count == 0) { return null; }

            LibraryInfo retInfo = new LibraryInfo();
            if (retLibraryBasisMsg.Queries[0].LibraryBasis.Count == 0)
            {
                // If no basis record exists, a placeholder with the requested id and type is used,
                // so callers get a non-null LibBase for a new entry.
                retInfo.LibBase = new LibraryBasis() { Id = id, Type = type };
            }
            else
            {
                retInfo.LibBase = retLibraryBasisMsg.Queries[0].LibraryBasis.First();
                // A stored record with an empty Type takes the type passed in. The same is done
                // for physical, electrical and ETC data below.
                if (String.IsNullOrEmpty(retInfo.LibBase.Type)) { retInfo.LibBase.Type = type; }
            }


            if (retPhysicalDataMsg.Queries[0].PhysicalDatas.Count == 0)
            {
                retInfo.PhysicalData = new PhysicalData() { Id = id, Type = type };
            }
            else
            {
                retInfo.PhysicalData = retPhysicalDataMsg.Queries[0].PhysicalDatas.First();
                if (String.IsNullOrEmpty(retInfo.PhysicalData.Type))
                {
                    retInfo.PhysicalData.Type = type;
                }
            }

            if (retElectricalDataMsg.Queries[0].ElectricalDatas.Count == 0)
            {
                retInfo.ElectricalData = new ElectricalData() { Id = id, Type = type };
            }
            else
            {
                retInfo.ElectricalData = retElectricalDataMsg.Queries[0].ElectricalDatas.First();
                if (String.IsNullOrEmpty(retInfo.ElectricalData.Type))
                {
                    retInfo.ElectricalData.Type = type;
                }
            }


            if (retEtcDataMsg.Queries[0].ETCDatas.Count == 0)
            {
                retInfo.EtcData = new ETCData() { Id = id, Type = type };
            }
            else
            {
                retInfo.EtcData = retEtcDataMsg.Queries[0].ETCDatas.First();
                if (String.IsNullOrEmpty(retInfo.EtcData.Type))
                {
                    retInfo.EtcData.Type = type;
                }
            }

            if (retRelationDataMsg.Queries[0].RelationDatas.Count == 0)
            {
                // The relation placeholder gets only an id, because relation data carries no type
                // here.
                retInfo.RelationData = new RelationData() { Id = id };
            }
            else
            {
                retInfo.RelationData = retRelationDataMsg.Queries[0].RelationDatas.First();
            }

            if (retCavityDataMsg.Queries[0].CavityDatas.Count == 0)
            {
                // An empty reply sets the cavity list to null, which ValidDataBeforeSaving treats
                // as "no cavities".
                retInfo.CavityDatas = null;
            }
            else
            {
                foreach (CavityData cav in retCavityDataMsg.Queries[0].CavityDatas)
                {
                    // A cavity is included only if the relation record lists its id. Stored
                    // cavities that are no longer referenced are left out.
                    if (!retInfo.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                    retInfo.CavityDatas.Add(cav);
                }
            }

            if (retPinDataMsg.Queries[0].PinDatas.Count == 0)
            {
                retInfo.PinDatas = null;
            }
            else
            {
                foreach (PinData pin in retPinDataMsg.Queries[0].PinDatas)
                {
                    // Pins are filtered the same way, against RelationData.PinIds.
                    if (!retInfo.RelationData.PinIds.Contains(pin.Id)) { continue; }
                    retInfo.PinDatas.Add(pin);
                }
            }

            return retInfo;
        }
        #endregion

        #region 색상 정보 COLOR CODE

        public static List<ColorCodeElement> GetColors()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.ColorCode);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return new List<ColorCodeElement>(); }
            // Each failure case returns a new empty list, so callers never receive null.
            if (!msg.Queries.IsValidIndex(0)) { return new List<ColorCodeElement>(); }
            if (msg.Queries[0].ColorCodeElements == null) { return new List<ColorCodeElement>(); }
            if (msg.Queries[0].ColorCodeElements.Count == 0) { return new List<ColorCodeElement>(); }
            return msg.Queries[0].ColorCodeElements;
        }

        /// <summary>
        /// Only "Abbreviation" and "Name" are recognised keys. Any other value gives an empty map.
        /// A failed reply gives null, while an empty result gives an empty map.
        /// </summary>
        public static Dictionary<string, ColorCodeElement> GetColorMap(string keyType = "Abbreviation")
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.ColorCode);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            Dictionary<String, ColorCodeElement> retVal = new Dictionary<string, ColorCodeElement>();
            if (!msg.Queries.IsValidIndex(0)) { return retVal; }
            if (msg.Queries[0].ColorCodeElements == null) { return retVal; }
            if (msg.Queries[0].ColorCodeElements.Count == 0) { return retVal; }
            foreach (ColorCodeElement cce in msg.Queries[0].ColorCodeElements)
            {
                if (keyType == "Abbreviation")
                {
                    // Colours whose key repeats are skipped, so the first colour in the reply
                    // order wins.
                    if (retVal.ContainsKey(cce.Abbreviation)) { continue; }
                    retVal.Add(cce.Abbreviation, cce);
                }
                if (keyType == "Name")
                {
                    if (retVal.ContainsKey(cce.Name)) { continue; }
                    retVal.Add(cce.Name, cce);
                }
            }
            return retVal;
        }
        #endregion

        #region GetLibraryLoader

        public static Revision FindRevision(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.Revision, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].Revs.Count == 0) { return null; }
            return msg.Queries[0].Revs.First();
        }

        public static LibraryBasis GetBaseData(string id)
        {
            // An empty id returns null without any network call.
            if (String.IsNullOrEmpty(id)) { return null; }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            // Returns a placeholder carrying only the id when the record does not exist.
            // FindBaseData returns null in the same case.
            if (msg.Queries[0].LibraryBasis.Count == 0) { return new LibraryBasis() { Id = id }; }
            return msg.Queries[0].LibraryBasis.First();
        }

        public static LibraryBasis FindBaseData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].LibraryBasis.Count == 0) { return null; }
            return msg.Queries[0].LibraryBasis.First();
        }


        /// <summary>
        /// Sends seven queries per id in a single message: basis, physical, electrical, ETC,
        /// relation, cavities and pins. The result is keyed by library id. A bad or empty reply
        /// gives an empty map, not null.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosByIds(IEnumerable<string> ids, Apps app)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            // Any app other than DataViewer asks for revision data, and that changes how cavities
            // and pins are matched below.
            bool findRevision = app == Apps.DataViewer ? false : true;
            foreach (string id in ids)
            {
                NetQuery libraryBasisQuery = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id, findRevision);
                NetQuery physicalQuery = NetQuery.ReadQueryOne((int)Tables.PhysicalData, id, findRevision);
                NetQuery electricalQuery = NetQuery.ReadQueryOne((int)Tables.ElectricalData, id, findRevision);
                NetQuery etcQuery = NetQuery.ReadQueryOne((int)Tables.ETCDatas, id, findRevision);
                NetQuery relationQuery = NetQuery.ReadQueryOne((int)Tables.RelationData, id, findRevision);
                NetQuery cavityQuery = new NetQuery(Operations.Read)
                {
                    TableType = (int)Tables.CavityData,
                    RelationId = id,
                    FindRevision = findRevision
                };
                NetQuery pinQuery = new NetQuery(Operations.Read)
                {
                    TableType = (int)Tables.PinData,
                    RelationId = id,
                    FindRevision = findRevision
                };
                nm.Queries.AddRange(new List<NetQuery>() { libraryBasisQuery, physicalQuery, electricalQuery, etcQuery, relationQuery, cavityQuery, pinQuery });
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }


            // Replies are processed in the order they were queued. The basis reply for an id
            // creates its dictionary entry, so the physical, electrical, ETC, relation, cavity and
            // pin replies that follow can attach to it.
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in query.LibraryBasis)
                {
                    // Only LibraryBasis records create entries. Data for an id with no basis
                    // record is dropped in every loop below.
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in query.PhysicalDatas)
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in query.ElectricalDatas)
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in query.ETCDatas)
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in query.RelationDatas)
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }



                if (query.CavityDatas != null)
                {
                    string parentId = String.Empty;
                    if (query.CavityDatas.Count != 0)
                    {
                        parentId = query.CavityDatas[0].ParentId;
                    }

                    // The parent id is taken from the first cavity, because each cavity query was
                    // sent with a single RelationId. The whole list is attached to that one
                    // library entry, or skipped if that entry is not in the result.
                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        // In revision mode a cavity belongs to the entry when its ParentId equals
                        // the entry's RelationData.Id. Otherwise it must be listed in
                        // RelationData.CavityIds. Both checks need the RelationData to be filled
                        // in first.
                        if (findRevision)
                        {
                            foreach (CavityData cav in query.CavityDatas)
                            {
                                if (cav.ParentId != info.RelationData.Id) { continue; }
                                info.CavityDatas.Add(cav);
                            }
                        }
                        else
                        {
                            foreach (CavityData cav in query.CavityDatas)
                            {
                                if (!info.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                                info.CavityDatas.Add(cav);
                            }
                        }
                    }
                }


                if (query.PinDatas != null)
                {
                    string parentId = String.Empty;
                    if (query.PinDatas.Count != 0)
                    {
                        parentId = query.PinDatas[0].ParentId;
                    }

                    // Pins follow the same rule as cavities: the parent comes from the first pin,
                    // and membership is checked by ParentId in revision mode or by
                    // RelationData.PinIds otherwise.
                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        if (findRevision)
                        {
                            foreach (PinData pin in query.PinDatas)
                            {
                                if (pin.ParentId != info.RelationData.Id) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                        else
                        {
                            foreach (PinData pin in query.PinDatas)
                            {
                                if (!info.RelationData.PinIds.Contains(pin.Id)) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same assembly as GetLibraryInfosByIds, but only the requested tables are queried. If
        /// every flag is false, no message is sent and an empty map comes back.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosThatWantToBringByIds(IEnumerable<string> ids, Apps app, bool Librarybasis, bool Physical, bool Electrical, bool Etc, bool Relation)
        {
            if (!Librarybasis && !Physical && !Electrical && !Etc && !Relation) { return new Dictionary<string, LibraryInfo>(); }
            // Forced on because dictionary entries are created only from LibraryBasis replies.
            // Without it, every other table's results would be discarded.
            Librarybasis = true; //테이블 별로 각각 모으므로 LibraryBasis는 필수적임
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            bool findRevision = app == Apps.DataViewer ? false : true;
            foreach (string id in ids)
            {
                if (Librarybasis)
                {
                    NetQuery libraryBasisQuery = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id, findRevision);
                    nm.Queries.Add(libraryBasisQuery);  //우선 수집(중간작업 없음)
                }
                if (Physical)
                {
                    NetQuery physicalQuery = NetQuery.ReadQueryOne((int)Tables.PhysicalData, id, findRevision);
                    nm.Queries.Add(physicalQuery);
                }
                if (Electrical)
                {
                    NetQuery electricalQuery = NetQuery.ReadQueryOne((int)Tables.ElectricalData, id, findRevision);
                    nm.Queries.Add(electricalQuery);
                }
                if (Etc)
                {
                    NetQuery etcQuery = NetQuery.ReadQueryOne((int)Tables.ETCDatas, id, findRevision);
                    nm.Queries.Add(etcQuery);
                }
                if (Relation)
                {
                    NetQuery relationQuery = NetQuery.ReadQueryOne((int)Tables.RelationData, id, findRevision);
                    NetQuery cavityQuery = new NetQuery(Operations.Read)
                    {
                        TableType = (int)Tables.CavityData,
                        RelationId = id,
                        FindRevision = findRevision
                    };
                    NetQuery pinQuery = new NetQuery(Operations.Read)
                    {
                        TableType = (int)Tables.PinData,
                        RelationId = id,
                        FindRevision = findRevision
                    };
                    // Relation, cavity and pin queries are always queued together, relation first.
                    // The cavity and pin matching reads RelationData, which has to be attached
                    // before those replies are processed.
                    nm.Queries.Add(relationQuery); //관계정보에 CavityId, PinId 등을 가지고 있으니 우선 저장
                    nm.Queries.Add(cavityQuery);   //캐비티 쿼리순서상 관계보다 먼저 처리하는 부분이 없음
                    nm.Queries.Add(pinQuery);      //핀 쿼리순서상 관계보다 먼저 처리하는 부분이 없음
                }
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in query.LibraryBasis)
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in query.PhysicalDatas)
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in query.ElectricalDatas)
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in query.ETCDatas)
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in query.RelationDatas)
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }
                if (query.CavityDatas != null)
                {
                    string parentId = String.Empty;
                    if (query.CavityDatas.Count != 0) //루프를 돌리기 전에 부모 ID부터 가지고 있어야함
                    {
                        parentId = query.CavityDatas[0].ParentId; //CavityData.ParentId = RelationData.Id
                    }

                    // If Relation was requested, the cavity list is matched against the entry's
                    // RelationData. That data comes from the relation query queued just before it
                    // for the same id.
                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId]; //info에 ParentId(RelationData.Id)를 키로 갖는 LibraryInfo담고
                        if (findRevision)
                        {
                            foreach (CavityData cav in query.CavityDatas)
                            {
                                if (cav.ParentId != info.RelationData.Id) { continue; }
                                info.CavityDatas.Add(cav); //CavityData(중 ParentId가 info.RelationData.Id인 Data) 담기
                            }
                        }
                        else
                        {
                            foreach (CavityData cav in query.CavityDatas)
                            {
                                if (!info.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                                info.CavityDatas.Add(cav);//CavityData(중 info.RelationData.CavityIds에 있는 Id 인 Data) 담기
                            }
                        }
                    }
                }
                if (query.PinDatas != null)
                {
                    string parentId = String.Empty;
                    if (query.PinDatas.Count != 0)
                    {
                        parentId = query.PinDatas[0].ParentId;
                    }

                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        if (findRevision)
                        {
                            foreach (PinData pin in query.PinDatas)
                            {
                                if (pin.ParentId != info.RelationData.Id) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                        else
                        {
                            foreach (PinData pin in query.PinDatas)
                            {
                                if (!info.RelationData.PinIds.Contains(pin.Id)) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Groups the Log values of the returned work logs by their Id, for the "DATAPORTAL" domain
        /// and the given type. An Id that appears more than once collects several entries.
        /// </summary>
        public static Dictionary<String, List<String>> GetDataRelatedtotheParttypeBySpecialTag(String type)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = new NetQuery(Operations.Read);
            query.References.Add("Domain", new List<String>() { "DATAPORTAL" });
            query.References.Add("Type", new List<String>() { type });
            query.SpecialTag = "FindDataRelatedtotheParttype";
            nm.Queries.Add(query);
            Dictionary<String, List<String>> retVal = new Dictionary<string, List<string>>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery queryVal in msg.Queries)
            {
                foreach (WorkLog log in queryVal.WorkLogs)
                {
                    if (!retVal.ContainsKey(log.Id)) { retVal.Add(log.Id, new List<string>()); }
                    retVal[log.Id].Add(log.Log);
                }
            }

            return retVal;
        }

        #endregion

        #region Search
        /// <summary>
        /// Resolves serial numbers to library ids and then loads the records in groups, keyed by
        /// SerialNo. Returns null as soon as the network reports a delay or disconnect, and returns
        /// an empty map when nothing matched.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetExistLibraryInfo(Dictionary<string, List<string>> references, int divisionValue)
        {

            List<string> ids = GetLibraryIdsBySpecialTag(references, "FindLibraryIdsFromSerialNumber");

            // This is checked after the id lookup and again after each group, so a dropped
            // connection ends the whole load with null instead of giving a partial map.
            if (PersistentNetwork.DelayOrDisconnected) { return null; }

            // The ids are split by LibraryGetter.GetIdMap using divisionValue, and each group is
            // fetched in its own message.
            Dictionary<int, List<string>> seperateIds = LibraryGetter.GetIdMap(ids, divisionValue);

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();

            foreach (int key in seperateIds.Keys)
            {
                List<string> libIds = seperateIds[key];
                Dictionary<string, LibraryInfo> libMap = GetLibraryInfosByIds(libIds, Apps.DataViewer);
                if (libMap == null)
                {
                    continue;
                }
                if (PersistentNetwork.DelayOrDisconnected) { return null; }

                foreach (KeyValuePair<string, LibraryInfo> info in libMap)
                {
                    if (info.Value == null) { continue; }
                    // Results are keyed by SerialNo. If two records share a serial, the first one
                    // loaded wins.
                    string serial = info.Value.LibBase.SerialNo;
                    if (!retVal.ContainsKey(serial))
                        retVal.Add(serial, info.Value);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Loads matching records through the "FindLibraryDataFromNumber" tag. The result is keyed
        /// by "PARTNo/SerialNo".
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfoByReference(Dictionary<string, List<string>> references)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = new NetQuery(Operations.Read);
            query.SpecialTag = "FindLibraryDataFromNumber";

            foreach (string key in references.Keys)
            {
                if (!query.References.ContainsKey(key))
                    query.References.Add(key, new List<string>());
                ListUtil.Copy(references[key], query.References[key]);
            }
            nm.Queries.Add(query);

            Dictionary<string, LibraryInfo> libMap = new Dictionary<string, LibraryInfo>();

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return libMap; }
            if (msg.Queries == null) { return libMap; }
            if (msg.Queries.Count == 0) { return libMap; }

            if (msg.Queries == null) { return libMap; }
            if (msg.Queries.Count == 0) { return libMap; }

            foreach (NetQuery rq in msg.Queries)
            {
                foreach (LibraryBasis lb in rq.LibraryBasis)
                {
                    if (!libMap.ContainsKey(lb.Id)) { libMap.Add(lb.Id, new LibraryInfo()); }
                    libMap[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in rq.PhysicalDatas)
                {
                    if (libMap.ContainsKey(pd.Id))
                    {
                        libMap[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in rq.ElectricalDatas)
                {
                    if (libMap.ContainsKey(ed.Id))
                    {
                        libMap[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in rq.ETCDatas)
                {
                    if (libMap.ContainsKey(etc.Id))
                    {
                        libMap[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in rq.RelationDatas)
                {
                    if (libMap.ContainsKey(rd.Id))
                    {
                        libMap[rd.Id].RelationData = rd;
                    }
                }

                foreach (string id in libMap.Keys)
                {
                    // Cavities are grouped by ParentId equal to the library id, then filtered
                    // against that entry's RelationData.CavityIds.
                    List<CavityData> cavities = rq.CavityDatas.FindAll(cav => cav.ParentId == id);
                    if (cavities == null) { continue; }
                    foreach (CavityData cav in cavities)
                    {
                        if (!libMap[id].RelationData.CavityIds.Contains(cav.Id)) { continue; }
                        libMap[id].CavityDatas.Add(cav);
                    }
                }

                foreach (string id in libMap.Keys)
                {
                    List<PinData> pins = rq.PinDatas.FindAll(pin => pin.ParentId == id);
                    if (pins == null) { continue; }
                    foreach (PinData pin in pins)
                    {
                        if (!libMap[id].RelationData.PinIds.Contains(pin.Id)) { continue; }
                        libMap[id].PinDatas.Add(pin);
                    }
                }
            }

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            foreach (LibraryInfo info in libMap.Values)
            {
                // The key combines part number and serial, for example PARTNo "A100" and SerialNo
                // "7" give "A100/7". Duplicates keep the first record.
                string key = info.LibBase.PARTNo + "/" + info.LibBase.SerialNo;
                if (retVal.ContainsKey(key))
                {
                    continue;
                }
                retVal.Add(key, info);
            }
            return retVal;
        }

        /// <summary>
        /// The reply's first work log is read as a result map. Every value except the
        /// "FIND_EXCEPTION_00001" and "COUNT" entries is returned, and the COUNT value is always
        /// appended last.
        /// </summary>
        public static List<string> GetLibraryDataBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            List<string> retVal = new List<string>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = new NetQuery(Operations.Read);
            query.SpecialTag = specialTag;

            foreach (string key in references.Keys)
            {
                if (!query.References.ContainsKey(key))
                    query.References.Add(key, new List<string>());
                ListUtil.Copy(references[key], query.References[key]);
            }
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            if (msg.Queries[0].WorkLogs.Count == 0) { return retVal; }
            WorkLog wl = msg.Queries[0].WorkLogs[0];

            foreach (var pair in wl.ResultMap)
            {
                if (pair.Key == "FIND_EXCEPTION_00001") { continue; }
                if (pair.Key == "COUNT") { continue; }
                retVal.Add(pair.Value);
            }
            // The indexer throws KeyNotFoundException if the reply has no "COUNT" entry.
            retVal.Add(wl.ResultMap["COUNT"]);
            return retVal;
        }

        /// <summary>
        /// Returns the non-empty Log values from the first reply query's work logs, in reply order.
        /// </summary>
        public static List<string> GetLibraryIdsBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = new NetQuery(Operations.Read);
            query.SpecialTag = specialTag;

            foreach (string key in references.Keys)
            {
                if (!query.References.ContainsKey(key))
                    query.References.Add(key, new List<string>());
                ListUtil.Copy(references[key], query.References[key]);
            }
            nm.Queries.Add(query);
            List<String> retVal = new List<string>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            List<WorkLog> retWorkLogs = msg.Queries[0].WorkLogs;

            foreach (WorkLog log in retWorkLogs)
            {
                if (String.IsNullOrEmpty(log.Log)) { continue; }
                retVal.Add(log.Log);
            }
            return retVal;
        }

        /// <summary>
        /// Only basis, physical, electrical, ETC and relation data are attached. Cavities and pins
        /// are not loaded by this tag search.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfoBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = new NetQuery(Operations.Read);
            query.SpecialTag = specialTag;

            foreach (string key in references.Keys)
            {
                if (!query.References.ContainsKey(key))
                    query.References.Add(key, new List<string>());
                ListUtil.Copy(references[key], query.References[key]);
            }
            nm.Queries.Add(query);

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery rq in msg.Queries)
            {
                foreach (LibraryBasis lb in rq.LibraryBasis)
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in rq.PhysicalDatas)
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in rq.ElectricalDatas)
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in rq.ETCDatas)
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in rq.RelationDatas)
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }
            }

            return retVal;
        }
        #endregion
        #region Get Queries (1)
        /// <summary>
        /// 특정 type에 해당하는 LibraryBasis를 PARTNo 키의 Map으로 받아온다.
        /// </summary>
        /// <param name="type"></param>
        public static Dictionary<string, LibraryBasis> GetLibraryBasisThatHavePartNumberKeyByType(string type)
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, type);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            List<LibraryBasis> lbList = msg.Queries[0].LibraryBasis;
            foreach (LibraryBasis lb in lbList)
            {
                if (retVal.ContainsKey(lb.PARTNo))
                {
                    continue;
                }
                retVal.Add(lb.PARTNo, lb);
            }
            return retVal;
        }

        public static Dictionary<string, LibraryBasis> GetLibraryBasisByType(string type)
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, type);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            List<LibraryBasis> lbList = msg.Queries[0].LibraryBasis;
            foreach (LibraryBasis lb in lbList)
            {
                // Keyed by record Id, unlike the PARTNo-keyed variant above.
                if (retVal.ContainsKey(lb.Id))
                {
                    continue;
                }
                retVal.Add(lb.Id, lb);
            }
            return retVal;
        }

        /// <summary>
        /// Takes two round trips. The first finds the ids of the given type; the second loads their
        /// full records through GetLibraryInfosByIds using the same app, so revision mode applies.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosByType(string pt, Apps app = Apps.DataViewer)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, pt);
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            if (msg.Queries.IsValidIndex(0) == false) { return retVal; }
            List<LibraryBasis> lbList = msg.Queries[0].LibraryBasis;

            List<string> ids = new List<string>();
            foreach (LibraryBasis lb in lbList) ids.Add(lb.Id);

            retVal = GetLibraryInfosByIds(ids, app);
            return retVal;
        }

        public static Dictionary<string, LibraryInfo> GetLibraryInfosThatWantToBringByType(string pt,
           bool Librarybasis, bool Physical, bool Electrical, bool Etc, Apps app = Apps.DataViewer)
        {

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            // Returns an empty map when the basis table is not requested, because entries are
            // created only from LibraryBasis records. Relation, cavity and pin data are never
            // loaded here.
            if (!Librarybasis) { return retVal; }
            // Librarybasis 는 필수 값임(아직 테이블 별로 모아서 밀어주지 않기 때문)
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());

            if (Librarybasis)
            {
                NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, pt);
                nm.Queries.Add(query);
            }
            if (Physical)
            {
                NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.PhysicalData, pt);
                nm.Queries.Add(query);
            }
            if (Electrical)
            {
                NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.ElectricalData, pt);
                nm.Queries.Add(query);
            }
            if (Etc)
            {
                NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.ETCDatas, pt);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            // Replies for the physical, electrical and ETC tables attach only to ids that a basis
            // reply has already added. The basis query is queued first so that this holds.
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in query.LibraryBasis)
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData p in query.PhysicalDatas)
                {
                    if (retVal.ContainsKey(p.Id)) retVal[p.Id].PhysicalData = p;
                }
                foreach (ElectricalData e in query.ElectricalDatas)
                {
                    if (retVal.ContainsKey(e.Id)) retVal[e.Id].ElectricalData = e;
                }
                foreach (ETCData et in query.ETCDatas)
                {
                    if (retVal.ContainsKey(et.Id)) retVal[et.Id].EtcData = et;
                }
            }
            return retVal; //최초 검색에서는 RelationData의 필요성이 없음
        }

        public static Dictionary<string, LibraryInfo> GetLibraryPartialInfosByType(string pt, Apps app = Apps.DataViewer)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            // All three queries use the same type filter. Only LibraryBasis creates entries;
            // physical and ETC records are attached by matching Id.
            NetQuery query1 = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, pt);      //저장한 types값(ex. Org=LOC, Wid=L_600) 으로 원하는 값 찾기
            NetQuery query2 = NetQuery.ReadQueryDetailCatg((int)Tables.PhysicalData, pt);
            NetQuery query3 = NetQuery.ReadQueryDetailCatg((int)Tables.ETCDatas, pt);
            nm.Queries.Add(query1);
            nm.Queries.Add(query2);
            nm.Queries.Add(query3);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            // All three replies must be present, otherwise an empty map is returned even if the
            // basis reply alone arrived.
            if (msg.Queries.IsValidIndex(0) == false) { return retVal; }
            if (msg.Queries.IsValidIndex(1) == false) { return retVal; }
            if (msg.Queries.IsValidIndex(2) == false) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in query.LibraryBasis)
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData p in query.PhysicalDatas)
                {
                    if (retVal.ContainsKey(p.Id)) retVal[p.Id].PhysicalData = p;
                }
                foreach (ETCData et in query.ETCDatas)
                {
                    if (retVal.ContainsKey(et.Id)) retVal[et.Id].EtcData = et;
                }

            }
            return retVal;
        }

        #endregion

        #region Get Queries (2)

        /// <summary>
        /// Map {id : LibraryBasis} 형태의 데이터를 가져옴
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, LibraryBasis> GetBaseDatas(IEnumerable<string> ids)
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.LibraryBasis, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in query.LibraryBasis)
                {
                    if (retVal.ContainsKey(lb.Id))
                    {
                        continue;
                    }
                    retVal.Add(lb.Id, lb);
                }
            }
            return retVal;
        }

        public static List<Revision> GetRevisionDatasByIds(List<string> ids)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Revision.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.Revision, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            List<Revision> retVal = new List<Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            // Revisions from all queries are concatenated. Unlike the map variants below,
            // duplicates are kept.
            foreach (NetQuery query in msg.Queries)
            {
                retVal.AddRange(query.Revs);
            }
            return retVal;
        }

        public static Dictionary<string, Revision> GetRevisionDataMapByIds(List<string> ids)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Revision.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.Revision, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (Revision rev in query.Revs)
                {
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        public static Dictionary<string, Revision> GetRevisionDataMap()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Revision.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.Revision);
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery q in msg.Queries)
            {
                foreach (Revision rev in q.Revs)
                {
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        /// <summary>
        /// An empty subType is passed through to the filter as it is.
        /// </summary>
        public static Dictionary<string, Revision> GetRevisionDataMap(string type, string subType = "")
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Revision.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.Revision, type, subType);
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery q in msg.Queries)
            {
                foreach (Revision rev in q.Revs)
                {
                    // Records of other types are dropped here as well, even though the query was
                    // already filtered by type.
                    if (rev.Type != type) { continue; }
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        /// <summary>
        /// type(Org,Wid,Dep,h,UL ,EXT_THRO 등)에 부합하는 LibraryBasis 데이터를 받아옴
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static List<LibraryBasis> GetBaseDatas(string pt)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, pt);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            // Returns null both for a failed reply and for an empty result, so callers cannot tell
            // the two apart.
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].LibraryBasis.Count == 0) { return null; }

            return msg.Queries[0].LibraryBasis;
        }

        public static List<LibraryBasis> GetBaseDatas(string mt, string st)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.LibraryBasis, mt, st);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }  //그 전에 0번에 해당하는 값이 없는 것부터 체크가 필요
            if (msg.Queries[0].LibraryBasis.Count == 0) { return null; }
            return msg.Queries[0].LibraryBasis;
        }

        public static bool UpdateColors(List<ColorCodeElement> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.ColorCodeElements.AddRange(data);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Uses MessageSender.Send(true) instead of PersistentNetwork for the delete.
        /// </summary>
        public static bool DeleteColor(string delId)
        {
            NetQuery q = NetQuery.DeleteQuery((int)Tables.ColorCode, delId);
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            msg.Queries.Add(q);
            MessageSender mes = new MessageSender(msg);

            NetMessage retVal = mes.Send(true);
            if (NetObjBool.ProperMsg(retVal) == false) { return false; }
            return true;
        }
        #endregion

        #region Update Queries

        /// <summary>
        /// A save is allowed only when the cavity and pin lists agree exactly with the id lists in
        /// RelationData. Each list must have the same count, every item's ParentId must equal
        /// RelationData.Id, and every item's id must be listed. A null list is accepted only when
        /// the matching id list is empty. RelationData must not be null.
        /// </summary>
        public static bool ValidDataBeforeSaving(LibraryInfo li)
        {
            bool isValid = true;
            if (li.RelationData.CavityIds.Count != 0 && li.CavityDatas == null)
            {
                isValid = false;
            }

            if (li.RelationData.PinIds.Count != 0 && li.PinDatas == null)
            {
                isValid = false;
            }

            if (li.CavityDatas != null)
            {
                // Count equality together with the membership check below means the lists match
                // one to one, unless there are duplicates. For example, two listed ids and two
                // cavities that both use the first id pass the count but leave the second id
                // without data.
                if (li.RelationData.CavityIds.Count != li.CavityDatas.Count) { isValid = false; }
                foreach (CavityData cav in li.CavityDatas)
                {
                    if (cav.ParentId != li.RelationData.Id) { isValid = false; }
                    if (!li.RelationData.CavityIds.Contains(cav.Id)) { isValid = false; }
                }
            }
            if (li.PinDatas != null)
            {
                if (li.RelationData.PinIds.Count != li.PinDatas.Count) { isValid = false; }
                foreach (PinData pin in li.PinDatas)
                {
                    if (pin.ParentId != li.RelationData.Id) { isValid = false; }
                    if (!li.RelationData.PinIds.Contains(pin.Id)) { isValid = false; }
                }
            }

            return isValid;
        }

        public static bool UpdateBaseDatasDesignatedDomain(List<LibraryInfo> lis, string domain)
        {
            List<LibraryBasis> lbList = new List<LibraryBasis>();
            List<PhysicalData> pList = new List<PhysicalData>();
            List<ElectricalData> eList = new List<ElectricalData>();
            List<ETCData> etcList = new List<ETCData>();
            List<RelationData> rList = new List<RelationData>();
            List<CavityData> cavList = new List<CavityData>();
            List<PinData> pinList = new List<PinData>();
            foreach (LibraryInfo info in lis)
            {
                if (info == null) { continue; }
                // One invalid entry aborts the whole batch before anything is sent. Null entries
                // are skipped instead.
                if (ValidDataBeforeSaving(info) == false) { return false; }
                if (info.LibBase != null) { lbList.Add(info.LibBase); }
                if (info.PhysicalData != null) { pList.Add(info.PhysicalData); }
                if (info.ElectricalData != null) { eList.Add(info.ElectricalData); }
                if (info.EtcData != null) { etcList.Add(info.EtcData); }
                if (info.RelationData != null) { rList.Add(info.RelationData); }
                if (info.CavityDatas != null) { cavList.AddRange(info.CavityDatas); }
                if (info.PinDatas != null) { pinList.AddRange(info.PinDatas); }
            }
            bool retVal = UpdateBaseDatasDesignatedDomain(lbList, etcList, pList, eList, rList, cavList, pinList, domain);
            return retVal;
        }
        /// <summary>
        /// 결국 여기로 넘어가게 됨
        /// </summary>
        /// <param name="data"></param>
        /// <param name="etcs"></param>
        /// <param name="phys"></param>
        /// <param name="elecs"></param>
        /// <param name="rels"></param>
        /// <param name="cavities"></param>
        /// <param name="pins"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static bool UpdateBaseDatasDesignatedDomain(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavities, List<PinData> pins, string domain)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            // The domain travels in the message name. Otherwise this matches UpdataBaseDatas.
            nm.Name = domain;
            // Everything goes into one update query, so all tables for all entries are sent in a
            // single message.
            NetQuery query = NetQuery.UpdateQuery();
            query.LibraryBasis.AddRange(data);
            query.ETCDatas.AddRange(etcs);
            query.PhysicalDatas.AddRange(phys);
            query.ElectricalDatas.AddRange(elecs);
            query.RelationDatas.AddRange(rels);
            query.CavityDatas.AddRange(cavities);
            query.PinDatas.AddRange(pins);

            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdataBaseDatas(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavities, List<PinData> pins)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.LibraryBasis.AddRange(data);
            query.ETCDatas.AddRange(etcs);
            query.PhysicalDatas.AddRange(phys);
            query.ElectricalDatas.AddRange(elecs);
            query.RelationDatas.AddRange(rels);
            query.CavityDatas.AddRange(cavities);
            query.PinDatas.AddRange(pins);

            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdateDatas(List<LibraryInfo> lis)
        {
            List<LibraryBasis> lbList = new List<LibraryBasis>();
            List<PhysicalData> pList = new List<PhysicalData>();
            List<ElectricalData> eList = new List<ElectricalData>();
            List<ETCData> etcList = new List<ETCData>();
            List<RelationData> rList = new List<RelationData>();
            List<CavityData> cavList = new List<CavityData>();
            List<PinData> pinList = new List<PinData>();
            foreach (LibraryInfo info in lis)
            {
                if (info == null) { continue; }
                if (ValidDataBeforeSaving(info) == false) { return false; }
                if (info.LibBase != null) { lbList.Add(info.LibBase); }
                if (info.PhysicalData != null) { pList.Add(info.PhysicalData); }
                if (info.ElectricalData != null) { eList.Add(info.ElectricalData); }
                if (info.EtcData != null) { etcList.Add(info.EtcData); }
                if (info.RelationData != null) { rList.Add(info.RelationData); }
                if (info.CavityDatas != null) { cavList.AddRange(info.CavityDatas); }
                if (info.PinDatas != null) { pinList.AddRange(info.PinDatas); }
            }
            bool retVal = UpdataBaseDatas(lbList, etcList, pList, eList, rList, cavList, pinList);
            return retVal;
        }

        public static bool UpdateDatas(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavitys, List<PinData> pins, List<string> delCavityIds, List<string> delPinIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();

            query.LibraryBasis.AddRange(data);
            query.ETCDatas.AddRange(etcs);
            query.PhysicalDatas.AddRange(phys);
            query.ElectricalDatas.AddRange(elecs);
            query.RelationDatas.AddRange(rels);
            query.CavityDatas.AddRange(cavitys);
            query.PinDatas.AddRange(pins);
            // Deletions of cavity and pin ids ride in the same update query as the saves.
            query.DeleteCavityIds.AddRange(delCavityIds);
            query.DeletePinIds.AddRange(delPinIds);

            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdateData(LibraryBasis lib, PhysicalData physical, ElectricalData electrical, ETCData etc,
            RelationData relation, List<CavityData> cavities, List<PinData> pins, List<string> delCavityIds, List<string> delPinIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.LibraryBasis.Add(lib);
            query.PhysicalDatas.Add(physical);
            query.ElectricalDatas.Add(electrical);
            query.ETCDatas.Add(etc);
            query.RelationDatas.Add(relation);
            query.CavityDatas.AddRange(cavities);
            query.PinDatas.AddRange(pins);

            // The delete lists must not be null, because their Count is read. An empty list adds
            // nothing.
            if (delCavityIds.Count != 0) query.DeleteCavityIds.AddRange(delCavityIds);
            if (delPinIds.Count != 0) query.DeletePinIds.AddRange(delPinIds);

            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdateBaseData(LibraryBasis lb, PhysicalData phy, ElectricalData elec, ETCData etc,
        RelationData rel, List<CavityData> cavities, List<PinData> pins)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.LibraryBasis.Add(lb);
            query.PhysicalDatas.Add(phy);
            query.ElectricalDatas.Add(elec);
            query.ETCDatas.Add(etc);
            query.RelationDatas.Add(rel);
            // Null cavity or pin lists are allowed here, but the single records are added even if
            // they are null.
            if (cavities != null) query.CavityDatas.AddRange(cavities);
            if (pins != null) query.PinDatas.AddRange(pins);

            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        #endregion
        #region Delete Queries
        /// <summary>
        /// The boolean result of the id-based overload is discarded, so callers of this overload
        /// get no outcome.
        /// </summary>
        public static void DeleteBaseDatas(List<LibraryBasis> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());

            List<string> ids = new List<string>();
            foreach (LibraryBasis lb in data)
            {
                ids.Add(lb.Id);
            }
            DeleteBaseDatas(ids);
        }

        public static bool DeleteBaseDatas(List<string> ids)
        {
            // The basis records are read first, so each delete query for the basis table can carry
            // its record.
            Dictionary<string, LibraryBasis> deleteLibrary = GetBaseDatas(ids);
            if (deleteLibrary == null) { return false; }

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            Dictionary<string, List<string>> CategoryToCavityIds = new Dictionary<string, List<string>>();
            Dictionary<String, List<string>> CategoryToPinIds = new Dictionary<string, List<string>>();
            Dictionary<String, List<string>> CategoryToCommonIds = new Dictionary<string, List<string>>();
            // Relation data supplies the cavity and pin ids whose records are deleted along with
            // each library.
            Dictionary<string, RelationData> DeleteRelations = GetRelationDatas(ids);
            if (DeleteRelations == null) { return false; }

            foreach (string key in DeleteRelations.Keys)
            {
                string id = key;
                RelationData rd = DeleteRelations[key];
                if (rd == null) { continue; }
                if (!CategoryToPinIds.ContainsKey(id))
                    CategoryToPinIds.Add(id, rd.PinIds);
                if (!CategoryToCavityIds.ContainsKey(id))
                    CategoryToCavityIds.Add(id, rd.CavityIds);
                if (!CategoryToCommonIds.ContainsKey(id))
                {
                    CategoryToCommonIds.Add(id, new List<string>());
                    if (CategoryToCavityIds.ContainsKey(id))
                    {
                        // CategoryToCommonIds holds a copy of the cavity ids. A RelationData
                        // delete query is issued for each of them.
                        ListUtil.Copy(CategoryToCavityIds[id], CategoryToCommonIds[id]);
                    }
                }
            }

            foreach (string id in ids)
            {
                NetQuery query1 = NetQuery.DeleteQuery((int)Tables.LibraryBasis, id);
                NetQuery query2 = NetQuery.DeleteQuery((int)Tables.PhysicalData, id);
                NetQuery query3 = NetQuery.DeleteQuery((int)Tables.ElectricalData, id);
                NetQuery query4 = NetQuery.DeleteQuery((int)Tables.ETCDatas, id);
                NetQuery query5 = NetQuery.DeleteQuery((int)Tables.RelationData, id);


                if (deleteLibrary.ContainsKey(id))
                {
                    LibraryBasis lb = deleteLibrary[id];
                    // Only an existing basis record is attached to the delete query. A missing one
                    // still gets a delete query by id.
                    if (lb != null && lb != null)
                        query1.LibraryBasis.Add(lb);
                }
                nm.Queries.Add(query1);
                nm.Queries.Add(query2);
                nm.Queries.Add(query3);
                nm.Queries.Add(query4);
                nm.Queries.Add(query5);
                if (CategoryToCommonIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToCommonIds[id])
                    {
                        NetQuery query7 = NetQuery.DeleteQuery((int)Tables.RelationData, selectedId);
                        nm.Queries.Add(query7);
                    }
                }
                if (CategoryToPinIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToPinIds[id])
                    {
                        NetQuery query8 = NetQuery.DeleteQuery((int)Tables.PinData, selectedId);
                        nm.Queries.Add(query8);
                    }
                }
                if (CategoryToCavityIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToCavityIds[id])
                    {
                        NetQuery query9 = NetQuery.DeleteQuery((int)Tables.CavityData, selectedId);
                        nm.Queries.Add(query9);
                    }
                }
            }

            // All deletions for all ids go out in one message, so the result is a single success
            // flag for the whole set.
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        /// <summary>
        /// 라이브러리Symbol링크를 삭제합니다.
        /// </summary>
        /// <param name="libraryIds">연결된 Symbol을 지우는 라이브러리id 리스트 </param>
        /// <returns></returns>
        public static bool DeleteLibraryToSymbolLinkIds(List<string> libraryIds)
        {


            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.SymbolViewer.ToString());

            // 라이브러리ID로 가진 통합매니저를 찾는다.

            Dictionary<string, List<string>> SymbolToLibraryIds = new Dictionary<string, List<string>>();

            // Symbol managers are looked up by library id, and each one lists the symbols linked
            // to that library.
            Dictionary<string, SymbolManager> sbmMap = NetObjGetter.FindDocuments<SymbolManager>(Tables.SymbolManager, libraryIds, Apps.SymbolViewer.ToString());

            if (sbmMap != null)
            {

                foreach (string key in sbmMap.Keys)
                {
                    SymbolManager sbm = sbmMap[key];
                    if (sbm == null) { continue; }
                    // This inverts the mapping so that each symbol id lists the managers (library
                    // ids) that reference it. It is used below to unlink the symbol from exactly
                    // those libraries.
                    foreach (KeyValuePair<String, String> pair in sbm.SymbolIds)
                    {
                        if (!SymbolToLibraryIds.ContainsKey(pair.Key))
                            SymbolToLibraryIds.Add(pair.Key, new List<string>() { sbm.Id });
                        else
                            SymbolToLibraryIds[pair.Key].Add(sbm.Id);
                    }
                }
            }

            NetQuery updateQuery = NetQuery.UpdateQuery();

            List<SymbolDocument> updateDocs = new List<SymbolDocument>();
            Dictionary<string, SymbolDocument> sbMap = NetObjGetter.FindDocuments<SymbolDocument>(Tables.SymbolData, SymbolToLibraryIds.Keys, Apps.SymbolViewer.ToString());
            if (sbMap != null)
            {
                foreach (KeyValuePair<string, SymbolDocument> pair in sbMap)
                {
                    SymbolDocument sbd = pair.Value;

                    // Every returned document id was requested from this map's keys, so the lookup
                    // here relies on the reply containing only requested ids.
                    List<string> tmpLbs = SymbolToLibraryIds[sbd.Id];
                    sbd.RemoveLibraryIds(tmpLbs);
                    updateDocs.Add(sbd);
                }

                NetObjAdder.AddUpdates(updateDocs, Tables.SymbolData, updateQuery);
            }

            // The update query is sent even when no symbol documents were found.
            nm.Queries.Add(updateQuery);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        /// <summary>
        /// 라이브러리ID를 가져와 symbol들을 연결시킵니다.
        /// </summary>
        /// <param name="libraryId">심볼들을 연결시킬 라이브러리ID</param>
        /// <param name="uptSymbolIds">연결시킬 심볼ID 리스트</param>
        /// <returns></returns>
        public static bool UpdateLibraryToSymbolLinkIds(string libraryId, List<string> uptSymbolIds)
        {
            // Always returns false. With a non-empty list it also shows a message box instead of
            // linking anything.
            if (uptSymbolIds.Count != 0)
            {
                //ViewType이 필요하다
                XtraMessageBox.Show("DBCommand의 UpdateLibraryToSymbolLinkIds 함수입니다.\r\nViewType이 필요합니다.");
            }
            return false;
        }
        #endregion
        #region Etc Data
        public static Dictionary<string, ElectricalData> GetElectricalDatas(List<string> ids)
        {
            Dictionary<string, ElectricalData> retVal = new Dictionary<string, ElectricalData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.ElectricalData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            // A failed reply gives null, while an empty reply gives an empty map. Callers must
            // check for both.
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (ElectricalData ed in query.ElectricalDatas)
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        continue;
                    }
                    retVal.Add(ed.Id, ed);
                }
            }
            return retVal;
        }

        public static ETCData FindETCData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.ETCDatas, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].ETCDatas.Count == 0) { return null; }
            return msg.Queries[0].ETCDatas.First();
        }

        public static Dictionary<string, ETCData> GetETCDatas(string pt)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.ETCDatas, pt);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].ETCDatas.Count == 0) { return new Dictionary<string, ETCData>(); }
            // ToDictionary throws if two records share an Id.
            return msg.Queries[0].ETCDatas.ToDictionary(d => d.Id);
        }

        public static Dictionary<string, ETCData> GetETCDatas(List<string> ids)
        {
            Dictionary<string, ETCData> retVal = new Dictionary<string, ETCData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.ETCDatas, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (ETCData d in query.ETCDatas)
                {
                    if (retVal.ContainsKey(d.Id))
                    {
                        continue;
                    }
                    retVal.Add(d.Id, d);
                }
            }
            return retVal;
        }

        public static PhysicalData GetPhysicalData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.PhysicalData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].PhysicalDatas.Count == 0)
            {
                // A missing record gives a placeholder carrying only the id, not null.
                return new PhysicalData() { Id = id };
            }

            return msg.Queries[0].PhysicalDatas.First();
        }

        public static Dictionary<string, PhysicalData> GetPhysicalDatas(string pt)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.PhysicalData, pt);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].PhysicalDatas.Count == 0) { return null; }

            // An empty result gives null here, where GetETCDatas by type gives an empty map.
            return msg.Queries[0].PhysicalDatas.ToDictionary(d => d.Id);
        }

        public static Dictionary<string, PhysicalData> GetPhysicalDatas(List<string> ids)
        {
            Dictionary<string, PhysicalData> retVal = new Dictionary<string, PhysicalData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.PhysicalData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (PhysicalData pd in query.PhysicalDatas)
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        continue;
                    }
                    retVal.Add(pd.Id, pd);
                }
            }
            return retVal;
        }

        public static RelationData FindRelationData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.RelationData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].RelationDatas.Count == 0) { return null; }
            return msg.Queries[0].RelationDatas.First();
        }

        public static Dictionary<string, RelationData> GetRelationDatas(List<string> ids)
        {
            Dictionary<string, RelationData> retVal = new Dictionary<string, RelationData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.RelationData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (RelationData rd in query.RelationDatas)
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        continue;
                    }
                    retVal.Add(rd.Id, rd);
                }
            }
            return retVal;
        }
        /// <summary>
        /// The cavity read uses revision mode for any app other than DataViewer, as in
        /// GetLibraryInfosByIds.
        /// </summary>
        public static Dictionary<string, CavityData> GetCavities(List<string> ids, Apps app)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            bool findRevision = app == Apps.DataViewer ? false : true;

            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.CavityData, id, findRevision);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            Dictionary<string, CavityData> retVal = new Dictionary<string, CavityData>();

            foreach (NetQuery query in msg.Queries)
            {
                foreach (CavityData cav in query.CavityDatas)
                {
                    if (retVal.ContainsKey(cav.Id))
                    {
                        continue;
                    }
                    retVal.Add(cav.Id, cav);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sent through MessageSender rather than PersistentNetwork. Only a null reply is checked,
        /// and an empty result returns null, not an empty list.
        /// </summary>
        public static List<CavityData> GetCavitys(string ParentId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());

            NetQuery query = new NetQuery(Operations.Read)
            {
                TableType = (int)Tables.CavityData,
                RelationId = ParentId
            };

            nm.Queries.Add(query);
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].CavityDatas.Count == 0) { return null; }
            return msg.Queries[0].CavityDatas;
        }

        public static BookMark FindBookmark(string userId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.BookMark, userId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (msg.Queries[0].BookMarkData == null) { return null; }
            return msg.Queries[0].BookMarkData;
        }

        /// <summary>
        /// A null bookmark returns false without any network call.
        /// </summary>
        public static bool UpdateBookmark(BookMark bookmark)
        {
            if (bookmark == null) { return false; }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.BookMarkData = bookmark;
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// 핀 검색 FindOneFromDB
        /// </summary>
        /// <param name="id"></param>
        public static PinData GetPin(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.PinData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].PinDatas.Count == 0) { return null; }
            return msg.Queries[0].PinDatas.First();
        }

        public static PinData FindPin(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.PinData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].PinDatas.Count == 0) { return null; }
            return msg.Queries[0].PinDatas.First();
        }



        /// <summary>
        /// Pins from all parents are merged into one map keyed by pin id, so the parent grouping is
        /// lost.
        /// </summary>
        public static Dictionary<string, PinData> GetPinsUsingParentId(List<string> ParentIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in ParentIds)
            {
                NetQuery query = new NetQuery(Operations.Read)
                {
                    TableType = (int)Tables.PinData,
                    RelationId = id
                };
                nm.Queries.Add(query);
            }
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            Dictionary<string, PinData> retVal = new Dictionary<string, PinData>();
            foreach (NetQuery query in msg.Queries)
            {
                foreach (PinData pin in query.PinDatas)
                {
                    if (retVal.ContainsKey(pin.Id))
                    {
                        continue;
                    }
                    retVal.Add(pin.Id, pin);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Pin 가져오는 Query
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public static List<PinData> GetPins(string ParentId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());

            NetQuery query = new NetQuery(Operations.Read)
            {
                TableType = (int)Tables.PinData,
                RelationId = ParentId
            };

            nm.Queries.Add(query);
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].PinDatas.Count == 0) { return null; }
            return msg.Queries[0].PinDatas;
        }

        public static Dictionary<string, PinData> GetPins(List<string> Ids)
        {
            Dictionary<string, PinData> retVal = new Dictionary<string, PinData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (string id in Ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.PinData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            foreach (NetQuery query in msg.Queries)
            {
                foreach (PinData pin in query.PinDatas)
                {
                    if (retVal.ContainsKey(pin.Id))
                    {
                        continue;
                    }
                    retVal.Add(pin.Id, pin);
                }
            }
            return retVal;
        }

        public static List<PinData> GetPins(List<string> ids, Apps app)
        {
            List<PinData> retVal = new List<PinData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, app.ToString());
            bool findRevision = app == Apps.DataViewer ? false : true;

            foreach (string id in ids)
            {
                NetQuery query = NetQuery.ReadQueryOne((int)Tables.PinData, id, findRevision);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            foreach (NetQuery query in msg.Queries)
            {
                // Null pin lists in a reply are skipped, so a partial reply still yields the pins
                // that did arrive.
                if (query.PinDatas != null)
                    retVal.AddRange(query.PinDatas);
            }

            return retVal;
        }

        /// <summary>
        /// Pin Data를 등록하는 Query를 작성하여 전송
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool AddPin(PinData data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.CreateQuery();
            query.PinDatas.Add(data);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool AddPins(List<PinData> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.CreateQuery();
            query.PinDatas.AddRange(data);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }


        public static bool UpdataPin(PinData data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.PinDatas.Add(data);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdataPins(List<PinData> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.UpdateQuery();
            query.PinDatas.AddRange(data);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        #endregion
        #region 이미지 Query
        public static List<String> GetImageIds(String libraryId)
        {
            List<string> retVal = new List<string>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());

            NetQuery query = NetQuery.ReadQueryDetailCatg((int)Tables.SzImageFile, libraryId);
            nm.Queries.Add(query);


            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null || msg.Queries.Count == 0) { return retVal; }
            if (!msg.Queries.IsValidIndex(0)) { return retVal; }
            // The image ids come from the ImageIds list of the first query, not from the
            // ImageFiles list.
            retVal.AddRange(msg.Queries[0].ImageIds);
            return retVal;
        }

        public static Image GetImage(String imageId)
        {
            Image retVal = null;

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.SzImageFile, imageId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].ImageFiles == null) { return null; }
            if (msg.Queries[0].ImageFiles.Count == 0) { return null; }
            SzImageFile img = msg.Queries[0].ImageFiles[0];
            if (img == null) { return null; }
            // The stored content is decoded back into an Image. If the decoded file is null the
            // result is null, so callers cannot tell a missing image from a failed read.
            retVal = ImageUtil.ByteArrayToImage(img.Content);


            return retVal;
        }

        public static SzImageFile GetSzImage(String imageId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryOne((int)Tables.SzImageFile, imageId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].ImageFiles == null) { return null; }
            if (msg.Queries[0].ImageFiles.Count == 0) { return null; }

            return msg.Queries[0].ImageFiles[0];
        }

        public static List<Image> GetImageFiles(String Id)
        {
            List<Image> retVal = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailTag((int)Tables.SzImageFile, Id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            List<string> res = new List<string>();

            foreach (SzImageFile images in msg.Queries[0].ImageFiles)
            {
                // Null entries in the reply are skipped, so the list can be shorter than the
                // number of stored files.
                if (images == null) { continue; }
                retVal.Add(ImageUtil.ByteArrayToImage(images.Content));
            }

            return retVal;
        }

        public static Boolean AddImageFiles(List<Image> files, String Id)
        {
            List<SzImageFile> sifs = new List<SzImageFile>();
            foreach (Image img in files)
            {
                SzImageFile sif = new SzImageFile();
                sif.Tag = Id;
                // Every stored image gets the fixed Extension value "Image", whatever its actual
                // encoding.
                sif.Extension = "Image";
                // The creation date is stored as a local-time string in the current culture's
                // format, not as a DateTime.
                sif.CreationDate = DateTime.Now.ToString();
                sif.Content = ImageUtil.ImageToByteArray(img);
                sifs.Add(sif);
            }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.CreateQuery();
            query.ImageFiles.AddRange(sifs);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            return true;
        }

        public static void UpdateImageFiles(List<Image> files, String id)
        {
            // Replacement is delete-then-add with both results ignored. If the add fails, the tag
            // is left with no images.
            DeleteImageFiles(id);
            AddImageFiles(files, id);
        }

        public static Boolean UpdateImages(Dictionary<String, List<SzImageFile>> imageMap)
        {
            Boolean deleteResult = false;
            Boolean addResult = false;

            Dictionary<String, String> imageIds = new Dictionary<string, string>();

            foreach (String key in imageMap.Keys)
            {
                // The keys of a dictionary are already unique, so this check never skips anything.
                // The map just mirrors the keys as both key and value.
                if (imageIds.ContainsKey(key)) { continue; }
                imageIds.Add(key, key);
            }

            // The map keys are reused as tags: every stored image carrying one of these tags is
            // deleted before the new ones are added.
            deleteResult = DeleteImage(imageIds); //파일 삭제
            // AddImageMap always reports true, so the overall result in practice reflects only the
            // delete step.
            addResult = AddImageMap(imageMap); //파일 추가

            Boolean retVal = deleteResult && addResult;

            return retVal;
        }

        public static Boolean DeleteImage(Dictionary<String, String> deleteIds)
        {
            // Nothing to delete counts as success, so an empty request does not block the add step
            // that follows.
            if (deleteIds == null) { return true; }
            if (deleteIds.Count == 0) { return true; }

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query;
            foreach (String id in deleteIds.Keys)
            {
                // The first round trip only reads the files that carry each tag. The files are
                // then deleted by their own record ids in a second message.
                query = NetQuery.ReadQueryDetailTag((int)Tables.SzImageFile, id);
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            // The message object is reused with a fresh query list, so the read queries are not
            // sent a second time along with the deletes.
            nm.Queries = new List<NetQuery>();

            foreach (NetQuery q in msg.Queries)
            {
                foreach (SzImageFile f in q.ImageFiles)
                {
                    if (f == null) { continue; }
                    query = NetQuery.DeleteQuery((int)Tables.SzImageFile, f.Id);
                    nm.Queries.Add(query);
                }
            }

            msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static Boolean AddImageMap(Dictionary<String, List<SzImageFile>> imageMap)
        {
            Dictionary<int, List<SzImageFile>> addMap = GetPartitionImage(imageMap);
            RecursiveSendImage(addMap);

            return true;
        }

        /// <summary>
        /// Groups every image from every tag into numbered batches in the order they are
        /// enumerated, so each batch can be sent in its own message. Keys are consecutive integers,
        /// and an image is never split across batches.
        /// </summary>
        private static Dictionary<int, List<SzImageFile>> GetPartitionImage(Dictionary<String, List<SzImageFile>> imageMap)
        {
            int totalSize = 0;
            int index = 0;

            Dictionary<int, List<SzImageFile>> retMap = new Dictionary<int, List<SzImageFile>>();
            foreach (String key in imageMap.Keys)
            {
                foreach (SzImageFile szImage in imageMap[key])
                {
                    totalSize = totalSize + szImage.Content.Length;
                    // A running byte total splits the images into batches of at most 524288 bytes
                    // (512 KiB) each. When the next image would push the total past that limit, it
                    // opens a new batch and the total restarts at that image's own size. For
                    // example, sizes 300000, 200000 and 100000 give 300000, then 500000 (same
                    // batch), then 600000, so the third image starts batch 1 with a total of
                    // 100000. An image larger than the limit always ends up alone in its batch. If
                    // the very first image is over the limit, batch 0 is never created and the
                    // keys start at 1.
                    if (totalSize > 524288)
                    {
                        index = index + 1;
                        totalSize = szImage.Content.Length;
                    }
                    if (!retMap.ContainsKey(index))
                        retMap.Add(index, new List<SzImageFile>());


                    retMap[index].Add(szImage);
                }
            }

            return retMap;
        }

        /// <summary>
        /// Sends each batch as its own update message. If a batch fails, it tries to reconnect and
        /// later re-queues that batch's images one per new key, then calls itself again with the
        /// whole map. Only the index of the last failing batch in a pass is kept in errorIndex.
        /// </summary>
        private static Boolean RecursiveSendImage(Dictionary<int, List<SzImageFile>> szImageMap)
        {
            Boolean retVal = false;
            int errorIndex = -1;
            foreach (int index in szImageMap.Keys)
            {
                List<SzImageFile> imgFile = szImageMap[index];
                // The byte total is computed before the null and empty checks below, and it is
                // only written to the debug output.
                int totalFileSize = imgFile.Sum(v => v.Content.Length);
                Debug.WriteLine("파일 크기 (Byte):" + totalFileSize);
                if (imgFile == null) { continue; }
                if (imgFile.Count == 0) { continue; }
                NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
                NetQuery query = NetQuery.UpdateQuery();
                query.ImageFiles.AddRange(imgFile);
                nm.Queries.Add(query);
                MessageSender ms = new MessageSender(nm);
                NetMessage msg = ms.Send(true);
                if (NetObjBool.ProperMsg(msg) == false)
                {
                    retVal = true;
                    errorIndex = index;
                    // Reconnects only when the network layer has flagged the connection as delayed
                    // or disconnected. A plain failed reply with a live connection does not reset
                    // anything.
                    Reconnect();
                }
            }


            if (retVal)
            {
                // New keys continue after the last key in enumeration order. Each image from the
                // failed batch gets its own key, so on the next pass it is sent alone. For
                // example, with keys 0..3 and a failed batch 2 holding two images, keys 4 and 5
                // are added and key 2 is removed.
                int newIndex = szImageMap.Keys.Last() + 1;
                List<SzImageFile> errorImage = new List<SzImageFile>();
                foreach (SzImageFile szImg in szImageMap[errorIndex])
                {
                    szImageMap.Add(newIndex, new List<SzImageFile>());
                    szImageMap[newIndex].Add(szImg);
                    newIndex = newIndex + 1;
                }
                // The failed batch is removed only after its images have been copied into
                // single-image batches, so no image is lost from the map before the recursive
                // call.
                szImageMap.Remove(errorIndex);
                RecursiveSendImage(szImageMap);
            }

            // The result is always true, whatever the send outcomes were. Callers get no failure
            // signal from here.
            return true;
        }

        /// <summary>
        /// Resets the access-deny and delay flags before tearing down and rebuilding the
        /// connections. Without the reset, the flags would still report the old state after the
        /// reconnect.
        /// </summary>
        public static void Reconnect()
        {
            if (PersistentNetwork.DelayOrDisconnected)
            {
                // Both connection entries get an interval of 0 and are passed unchanged to
                // Connects and Reconnect. The key names must match what the network layer expects.
                Dictionary<String, int> interval = new Dictionary<string, int>();
                interval.Add("NetConnMw", 0);
                interval.Add("NetConnAuth", 0);
                PersistentNetwork.AccessDeny = false;
                PersistentNetwork.DelayOrDisconnected = false;
                // Order matters: disconnect first, then connect, then reconnect, all with the same
                // interval map.
                PersistentNetwork.Disconnects();
                PersistentNetwork.Connects(interval);
                PersistentNetwork.Reconnect(interval);
            }
        }

        public static Boolean UpdateImages(Dictionary<String, List<Image>> imageMap)
        {
            Boolean deleteResult = false;
            Boolean addResult = false;

            // Deletes every stored image tagged with each map key, then adds the new images. A tag
            // whose list is empty therefore ends up with no images at all.
            deleteResult = DeleteImages(imageMap); //파일 삭제
            addResult = AddImages(imageMap); //파일 추가

            // Both steps always run. The result is true only when both the delete and the add
            // succeeded.
            Boolean retVal = deleteResult && addResult;

            return retVal;
        }

        private static Boolean DeleteImages(Dictionary<String, List<Image>> imageMap)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query;
            foreach (String id in imageMap.Keys)
            {
                query = NetQuery.ReadQueryDetailTag((int)Tables.SzImageFile, id);
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            nm.Queries = new List<NetQuery>();

            foreach (NetQuery q in msg.Queries)
            {
                foreach (SzImageFile f in q.ImageFiles)
                {
                    if (f == null) { continue; }
                    query = NetQuery.DeleteQuery((int)Tables.SzImageFile, f.Id);
                    nm.Queries.Add(query);
                }
            }

            msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        private static Boolean AddImages(Dictionary<String, List<Image>> imageMap)
        {
            int totalSize = 0;
            int index = 0;

            Dictionary<int, List<SzImageFile>> retMap = new Dictionary<int, List<SzImageFile>>();
            foreach (String key in imageMap.Keys)
            {
                foreach (Image image in imageMap[key])
                {
                    byte[] imageByteArr = ImageUtil.ImageToByteArray(image);
                    // An image that ImageToByteArray cannot turn into bytes is dropped silently
                    // and never stored.
                    if (imageByteArr == null) { continue; }
                    totalSize = totalSize + imageByteArr.Length;
                    // Uses the same 524288-byte batch limit as GetPartitionImage. The counting is
                    // on the encoded byte arrays, so an image that fails to encode takes up no
                    // space and is skipped.
                    if (totalSize > 524288)
                    {
                        index = index + 1;
                        totalSize = imageByteArr.Length;
                    }


                    SzImageFile sif = new SzImageFile();
                    // The map key becomes the Tag of each stored file, which is how DeleteImages
                    // later finds these files again.
                    sif.Tag = key;
                    sif.Extension = "Image";
                    sif.CreationDate = DateTime.Now.ToString();
                    sif.Content = imageByteArr;
                    if (retMap.ContainsKey(index))
                    {
                        retMap[index].Add(sif);
                    }
                    else
                    {
                        retMap.Add(index, new List<SzImageFile>());
                        retMap[index].Add(sif);
                    }

                }
            }

            foreach (int key in retMap.Keys)
            {
                List<SzImageFile> imgFile = retMap[key];
                int totalFileSize = imgFile.Sum(v => v.Content.Length);
                // The value is a byte count even though the label says KB.
                Debug.WriteLine("파일 크기 (KB):" + totalFileSize);
                if (imgFile == null) { continue; }
                if (imgFile.Count == 0) { continue; }
                NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
                NetQuery query = NetQuery.CreateQuery();
                query.ImageFiles.AddRange(imgFile);
                nm.Queries.Add(query);
                NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
                // Stops at the first failed batch. Batches sent before it stay stored, so a false
                // result can mean the images were only partly added.
                if (NetObjBool.ProperMsg(msg) == false) { return false; }
            }
            return true;
        }

        public static Boolean DeleteImageFiles(String id)
        {
            Boolean retVal = true;
            List<Image> ims = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadQueryDetailTag((int)Tables.SzImageFile, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            // Each deletion is sent right after its query is appended to the same message. Any
            // single failure makes the result false without stopping the loop.
            foreach (SzImageFile rr in msg.Queries[0].ImageFiles)
            {
                if (rr == null) { continue; }
                NetQuery query2 = NetQuery.DeleteQuery((int)Tables.SzImageFile, rr.Id);
                nm.Queries.AddRange(new List<NetQuery>() { query2 });
                msg = PersistentNetwork.SendToMiddleware(nm);
                if (NetObjBool.ProperMsg(msg) == false) retVal = false;
            }
            return retVal;
        }

        public static Boolean DeleteImageFiles(List<SzImageFile> Files)
        {
            Boolean retVal = true;
            List<Image> ims = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            foreach (SzImageFile rr in Files)
            {
                // Queries accumulate in one message that is sent once per file. A failure on any
                // send makes the result false.
                NetQuery query2 = NetQuery.DeleteQuery((int)Tables.SzImageFile, rr.Id);
                nm.Queries.AddRange(new List<NetQuery>() { query2 });
                NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
                if (NetObjBool.ProperMsg(msg) == false) retVal = false;
            }
            return retVal;
        }

        public static void DeleteImageFile(List<SzImageFile> files)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            // All deletions go out together in one message, and the outcome is shown to the user
            // instead of being returned.
            nm.Queries = new List<NetQuery>();
            foreach (SzImageFile img in files)
            {
                NetQuery query = NetQuery.DeleteQuery((int)Tables.SzImageFile, img.Id);
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg))
            {
                // The captions come from the menu localizer, so the text shown follows the current
                // UI language.
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Image_TypeDeleteSucces));
            }
            else
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Image_TypeDeleteFail));
        }
        #endregion

        #region 라이센스 데이터 GetLicenseDatas

        /// <summary>
        /// This message is built without an app name, and the domain is used directly as the record
        /// id of the licence manager.
        /// </summary>
        public static LicenseManager GetLicenseManager(string domain)
        {
            NetMessage nm = new NetMessage() { User = AccessConfigService.AccessConfiguration.User };
            NetQuery query = new NetQuery(Operations.Read);
            query.RecordId = domain; //현재 도메인의 라이센스 매니저를 가져옴
            query.TableType = (int)Tables.LicenseManager;
            nm.Queries.Add(query);

            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (msg.Queries[0].LicenseManagers == null) { return null; }
            if (msg.Queries[0].LicenseManagers.Count == 0) { return null; }
            return msg.Queries[0].LicenseManagers[0];
        }

        public static Dictionary<string, LicenseContent> GetLicenseContentMap(string domain)
        {
            Dictionary<string, LicenseContent> retVal = new Dictionary<string, LicenseContent>();
            // The manager is looked up for the configured domain; the domain argument is not read.
            LicenseManager manager = GetLicenseManager(AccessConfigService.AccessConfiguration.Domain);
            if (manager == null) { return null; }

            foreach (KeyValuePair<string, License> pair in manager.Licenses)
            {
                string key = pair.Key;
                if (String.IsNullOrEmpty(key)) { continue; }
                License license = pair.Value;
                // Every non-empty licence key appears in the map. Licences without content keep a
                // null value, so key presence does not mean a licence is usable.
                if (!retVal.ContainsKey(key))
                    retVal.Add(key, null);
                if (license == null) { continue; }
                if (license.Contents == null) { continue; }
                LicenseContent content = license.Contents.Last(); //컨테이너 리스트의 가장 마지막 컨테이너가 최신의 컨테이너임. 최신 컨테이너를 가져오기.
                if (content == null) { continue; }
                retVal[key] = content;
            }

            return retVal;
        }

        public static LicenseContent GetLicenseContent(string domain, String appId)
        {
            LicenseManager manager = GetLicenseManager(AccessConfigService.AccessConfiguration.Domain);
            if (manager == null) { return null; }
            // A missing app id gives null, the same as a licence with no contents.
            License license = manager.Licenses.ContainsKey(appId) ? manager.Licenses[appId] : null;
            if (license == null) { return null; }
            if (license.Contents == null) { return null; }
            LicenseContent content = license.Contents.Last();
            if (content == null) { return null; }
            return content;
        }

        public static List<SzUser> GetUsers()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DataViewer.ToString());
            NetQuery query = NetQuery.ReadAllQuery((int)Tables.SzUser);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            List<SzUser> retVal = new List<SzUser>();

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            // The Users list of the first query is returned as it is.
            if (msg.Queries.Count == 0) { return retVal; }

            return msg.Queries[0].Users;
        }


        #endregion

        #region 도면/심볼 특화 DBCmd

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryIds"></param>
        /// <param name="viewType"></param>
        /// <param name="LibraryToSymbolPair"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryIds(IEnumerable<string> libraryIds, SymbolViewType viewType, Dictionary<string, List<string>> LibraryToSymbolPair = null)
        {
            // Returns the main symbol drawings, keyed by symbol id, for the given libraries and
            // view type. Libraries without a main symbol for that view are skipped.
            Dictionary<string, SymbolManager> sbmMap = NetObjGetter.FindDocuments<SymbolManager>(Tables.SymbolManager, libraryIds, Apps.SymbolViewer.ToString());
            if (sbmMap == null) { return new Dictionary<string, BasicFigureContainer>(); }

            Dictionary<string, int> diagramId = new Dictionary<string, int>();

            foreach (KeyValuePair<string, SymbolManager> pair in sbmMap)
            {
                string mainSymbolId = pair.Value.GetMainSymbolId(viewType);
                if (String.IsNullOrEmpty(mainSymbolId)) { continue; }
                // Several libraries can share one main symbol, so each symbol drawing is fetched
                // only once.
                if (!diagramId.ContainsKey(mainSymbolId))
                    diagramId.Add(mainSymbolId, 0);

                if (LibraryToSymbolPair != null)
                {
                    // The optional map is filled as a side effect: each library id points to its
                    // main symbol id. An existing entry is left unchanged.
                    if (!LibraryToSymbolPair.ContainsKey(pair.Key))
                        LibraryToSymbolPair.Add(pair.Key, new List<string> { mainSymbolId });
                }
            }

            Dictionary<string, BasicFigureContainer> retVal = GetSymbolFcMapBySymbolIds(diagramId.Keys);
            return retVal;
        }

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId, SymbolViewType viewType, IView view = null)
        {
            return GetMainSymbolFcMapByLibraryId(libraryId, viewType, null, view);
        }

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId, SymbolViewType viewType
            , SymbolManager sbm, IView view = null)
        {
            Dictionary<string, BasicFigureContainer> retVal = new Dictionary<string, BasicFigureContainer>();
            if (String.IsNullOrEmpty(libraryId)) { return retVal; }

            // A manager the caller already has is used as given, which saves a lookup.
            if (sbm == null)
            {
                sbm = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libraryId, Apps.SymbolViewer.ToString());
                if (sbm == null) { return retVal; }
            }

            string mainSymbolId = sbm.GetMainSymbolId(viewType);

            if (String.IsNullOrEmpty(mainSymbolId)) { return retVal; }

            BasicFigureContainer bfc = GetSymbolFcBySymbolId(mainSymbolId, view);


            if (bfc == null) { return retVal; }

            retVal.Add(mainSymbolId, bfc);
            return retVal;
        }

        public static BasicFigureContainer GetMainSymbolFcByLibraryId(string libraryId, SymbolViewType viewType)
        {

            SymbolManager sbm = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libraryId, Apps.SymbolViewer.ToString());
            if (sbm == null) { return null; }

            string mainSymbolId = sbm.GetMainSymbolId(viewType);

            if (String.IsNullOrEmpty(mainSymbolId)) { return null; }

            return GetSymbolFcBySymbolId(mainSymbolId);
        }


        public static Dictionary<string, BasicFigureContainer> GetSymbolFcMapBySymbolIds(IEnumerable<string> symbolIds, IView view = null)
        {
            Dictionary<string, BasicFigureContainer> retVal = new Dictionary<string, BasicFigureContainer>();
            bool netConnMw = false;
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.SymbolViewer.ToString());

            foreach (string sym_id in symbolIds)
            {
                NetQuery query = new NetQuery(NetDataAccess.Operations.Read)
                {
                    RecordId = sym_id,
                    TableType = (int)Tables.SymbolData
                };
                nm.Queries.Add(query);
            }

            NetMessage sendMsg = NetObjUtil.SendRaw(nm, true, out netConnMw);
            // If the middleware connection flag is false, the reply is not read, and an empty map
            // is returned.
            if (netConnMw == false) { return retVal; }
            if (sendMsg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery q in sendMsg.Queries)
            {
                // Only the first drawing document in each reply query is used.
                if (q.DrawingDocs.Count == 0) { continue; }
                SzDrawingDoc doc = q.DrawingDocs.First();
                if (doc.Content == null) { continue; }

                byte[] fileData = doc.Content;
                // The 5120-byte buffer and the length passed with it must agree. Unzip fills the
                // buffer in pieces of that size.
                byte[] readBuffer = new byte[5120];

                // Stored symbol content is compressed. A null stream means it could not be
                // unpacked, and that symbol is skipped.
                MemoryStream workStream = IOHelper.Unzip(null, ref fileData, ref readBuffer, 5120);
                if (workStream == null) { continue; }

                byte[] packages = workStream.ToArray();
                GeomFileImporter gfi = new GeomFileImporter(packages);
                BasicFigureContainer bfc = gfi.ToBFC(view);
                if (bfc != null)
                {
                    // The unique-name map is rebuilt after import, before the container is handed
                    // out.
                    bfc.RestoreUniqueNameToFigureMap();
                    // Results are keyed by the document id. If the same document comes back twice,
                    // the first copy is kept.
                    if (!retVal.ContainsKey(doc.Id))
                        retVal.Add(doc.Id, bfc);
                }

            }
            return retVal;
        }

        public static BasicFigureContainer GetSymbolFcBySymbolId(string symbolId, IView view = null)
        {
            bool netConnMw = false;
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.SymbolViewer.ToString());


            NetQuery query = new NetQuery(NetDataAccess.Operations.Read)
            {
                RecordId = symbolId,
                TableType = (int)Tables.SymbolData
            };
            nm.Queries.Add(query);

            NetMessage sendMsg = NetObjUtil.SendRaw(nm, true, out netConnMw);
            // Returns null on a dropped middleware connection, on a missing document and on a
            // failed unpack alike.
            if (netConnMw == false) { return null; }
            if (sendMsg.Queries.Count == 0) { return null; }
            if (sendMsg.Queries[0].DrawingDocs.Count == 0) { return null; }


            SzDrawingDoc doc = sendMsg.Queries[0].DrawingDocs[0];
            if (doc.Content == null) { return null; }

            byte[] fileData = doc.Content;
            byte[] readBuffer = new byte[5120];

            MemoryStream workStream = IOHelper.Unzip(null, ref fileData, ref readBuffer, 5120);
            if (workStream == null) { return null; }

            byte[] packages = workStream.ToArray();
            GeomFileImporter gfi = new GeomFileImporter(packages);
            BasicFigureContainer bfc = gfi.ToBFC(view);
            if (bfc != null)
            {
                bfc.RestoreUniqueNameToFigureMap();
                return bfc;
            }
            return null;
        }

        // CadTreeView의 Node Catg가 SymbolNodeCategory 인 경우, 하부 Node들을 찾아 해당하는 Symbol Map을 얻는다.
        public static Dictionary<string, BasicFigureContainer> GetSymbolFcMapBySymbolNodeCategory(int symbolNodeCatg)
        {
            CVTreeStructure cvt = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.CvTreeData, "SymbolTree", Apps.SymbolViewer.ToString());
            if (cvt == null) { return new Dictionary<string, BasicFigureContainer>(); }
            List<string> symbolIds = new List<string>();
            foreach (CVTreeNode node in cvt.Nodes.Values)
            {
                // Only level-2 nodes of the "SymbolTree" document with the given category count as
                // symbols.
                if (!(node.Level == 2)) { continue; }
                if (!(node.Catg == symbolNodeCatg)) { continue; }
                symbolIds.Add(node.Id);
            }
            return GetSymbolFcMapBySymbolIds(symbolIds);
        }

        public static Dictionary<string, SymbolViewType> GetSymbolIdToViewTypes(string libraryId)
        {
            Dictionary<string, SymbolViewType> retVal = new Dictionary<string, SymbolViewType>();

            if (String.IsNullOrEmpty(libraryId)) { return retVal; }

            SymbolManager sbm = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libraryId, Apps.SymbolViewer.ToString());

            if (sbm == null) { return retVal; }

            foreach (KeyValuePair<SymbolViewType, String> pair in sbm.ViewTypeToMainSymbolId)
            {
                if (String.IsNullOrEmpty(pair.Value)) { continue; }
                // If one symbol is the main symbol for several view types, the first view type in
                // enumeration order is kept.
                if (retVal.ContainsKey(pair.Value)) { continue; }
                retVal.Add(pair.Value, pair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// 라이브러리 Id에 해당하는 통합 VIew가 존재하는지 확인합니다.
        /// </summary>
        /// <param name="libraryId">라이브러리Id</param>
        /// <param name="viewType">확인할 View타입</param>
        /// <returns>존재하면 true</returns>
        public static bool ExistSymbol(string libraryId, SymbolViewType viewType, out SymbolManager sbm)
        {
            sbm = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libraryId, Apps.SymbolViewer.ToString());

            if (sbm == null) { return false; }
            // A manager that exists but has no main symbol for this view still returns false. The
            // out parameter keeps the manager for reuse.
            if (sbm.IsEmptyMainSymbolId(viewType)) { return false; }
            return true;
        }

        /// <summary>
        /// cache를 쌓아둘 클래스를 반환
        /// </summary>
        /// <param name="libraryIds"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static CacheSymbolLinkManagers GetCacheSymbolLinkManager(IEnumerable<string> libraryIds,
                                                               SymbolViewType viewType)
        {
            CacheSymbolLinkManagers retVal = new CacheSymbolLinkManagers();

            // LibToSymbolIds is filled by this call, so it must run before anything that reads
            // that map.
            retVal.SymbolMap = GetMainSymbolFcMapByLibraryIds(libraryIds, viewType, retVal.LibToSymbolIds);
            retVal.LibraryMap = GetBaseDatas(libraryIds);
            // Revisions are requested for the symbol ids that actually loaded, not for every
            // library.
            retVal.SymbolRevisionMap = GetDrawingRevMap(retVal.SymbolMap.Keys);

            return retVal;
        }

        public static Dictionary<string, DrawingRevision> GetDrawingRevMap(IEnumerable<string> diagramIds)
        {
            Dictionary<string, DrawingRevision> retVal = new Dictionary<string, DrawingRevision>();

            bool netConnMw = false;
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.Revision.ToString());

            List<NetQuery> queries = new List<NetQuery>();

            foreach (string diagramId in diagramIds)
            {
                NetQuery query = new NetQuery(NetDataAccess.Operations.Read)
                {
                    RecordId = diagramId,
                    TableType = (int)Tables.DrawingRevisionTable
                };
                nm.Queries.Add(query);
            }

            // Reads drawing revisions keyed by revision Id, and gives an empty map on a dropped
            // middleware connection.
            NetMessage sendMsg = NetObjUtil.SendRaw(nm, true, out netConnMw);
            if (netConnMw == false) { return retVal; }
            if (sendMsg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery q in sendMsg.Queries)
            {
                foreach (DrawingRevision rev in q.DrawingRevs)
                {
                    if (!retVal.ContainsKey(rev.Id))
                        retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }
        #endregion
    }
}
