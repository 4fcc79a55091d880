/*
 * Answers yes/no questions about server records by building a NetMessage stamped with the
 * configured user and an app id, adding NetQuery entries, sending it and inspecting the reply. A
 * null reply or a negative Handshake counts as failure: ExistOne and OnlyUsedProjectThisUser turn
 * that into false, while HasDrawing turns it into true. CanProjectRepair wraps
 * OnlyUsedProjectThisUser, which asks the Lock table about each design of a project and returns
 * the locks found. ProperMsg packages the reply check, and Logined uses a separate middleware
 * call.
 */
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Network
{
    public static class NetObjBool
    {
        /// <summary>
        /// Throws ArgumentException on an empty id or appId, then returns true only when the reply
        /// to a single ReadOne query carries at least one document of the kinds HasNoDocument sums.
        /// </summary>
        public static bool ExistOne(Tables tableType, string id, string appId)
        {
            if (string.IsNullOrEmpty(id)) throw new ArgumentException("Please setting a id!");
            if (string.IsNullOrEmpty(appId)) throw new ArgumentException("Please setting a appId!");
            var msg = new NetMessage();
            msg.User = AccessConfiguration.User;
            msg.AppId = appId;
            var nq = new NetQuery(Operations.ReadOne)
            {
                TableType = (int)tableType,
                RecordId = id,
            };
            msg.Queries.Add(nq);

            var ms = new MessageSender(msg);
            var msgOut = ms.Send(true);
            // A failed send reads as "not found", so callers cannot tell a missing record from a
            // network or server error.
            if (msgOut == null || msgOut.Handshake < 0) return false;
            // Index 0 is safe only because exactly one query was sent above.
            var nqRes = msgOut.Queries[0];
            return !NetObjBool.HasNoDocument(nqRes);
        }

        private static bool HasNoDocument(NetQuery nq)
        {
            // DrawingDocs are not part of this sum; for example counts 0, 0, 1, 0 give 1, so the
            // record exists.
            var acc = nq.MicroDocs.Count + nq.SmallDocs.Count + nq.LargeDocs.Count + nq.ReportDocs.Count;
            if (acc == 0) return true;
            return false;
        }


        /// <summary>
        /// 只檢查有沒有Drawing這張表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="appId"></param>
        /// <param name="hs"></param>
        /// <returns>如果硬體或軟體的因素, 導致沒檢查出來, 回傳true</returns>
        public static bool HasDrawing(string id, string appId, out Handshakes hs)
        {
            hs = Handshakes.None;
            if (string.IsNullOrEmpty(id)) throw new ArgumentException("Please setting a id!");
            if (string.IsNullOrEmpty(appId)) throw new ArgumentException("Please setting a appId!");
            var msg = new NetMessage();
            msg.User = AccessConfiguration.User;
            msg.AppId = appId;
            var nq = new NetQuery(Operations.ReadOne)
            {
                TableType = (int)Tables.Drawing,
                RecordId = id,
            };
            msg.Queries.Add(nq);

            var ms = new MessageSender(msg);
            var msgOut = ms.Send(true);
            // hs stays None only when there is no reply at all, otherwise it carries the raw
            // handshake so callers can see why an uncertain true came back.
            if (msgOut == null) return true; //認為有
            else
                hs = (Handshakes)msgOut.Handshake;

            if (msgOut.Handshake < 0) return true; //認為有, 無法確定

            var nqRes = msgOut.Queries[0];
            if (nqRes.DrawingDocs.Count > 0) return true;
            return false;
        }


        /// <summary>
        /// 只要沒有其他人, 就可以改修, 哪怕與此使用者不同, 都會繼承
        /// </summary>
        /// <param name="projectId">projectId</param>
        /// <param name="appId">appId</param>
        /// <param name="lckList">這會得到一個lock列表, 只要有其他人就會提醒</param>
        /// <returns>true, 可以改修; false, 不能改修</returns>
        public static bool CanProjectRepair(string projectId, string appId, out List<SzLock> lckList, ProjectDB hintPrj = null)
        {
            lckList = new List<SzLock>();
            var prj = hintPrj;
            // Passing hintPrj skips this network fetch.
            if (prj == null) prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, projectId, appId);
            if (prj == null) return false;
            var locks = new Dictionary<string, SzLock>();
            // An empty list means every design of the project is checked, and the count shortcut
            // inside fires only when the project has no designs.
            var result = OnlyUsedProjectThisUser(projectId, appId, new List<string>(), out locks, prj);
            // locks is null when the call above returned early on a missing project or failed
            // send, so an empty list is returned then.
            lckList = locks != null ? new List<SzLock>(locks.Values) : new List<SzLock>();
            return result;
        }

        /// <summary>
        /// 只要沒有其他人, 用到project, 就可以改修, 哪怕與此使用者不同, 都會繼承
        /// </summary>
        /// <param name="projectId">projectId</param>
        /// <param name="appId">appId</param>
        /// <param name="currentUserUsedDiagramIds">有使用到該數位模型的檔案, 則該檔案可以被修改與未使用差別</param>
        /// <param name="otherUserLocks">回傳除了本次檔案之外, 有誰正在使用的警示列表</param>
        /// <param name="hintPrj"></param>
        /// <returns>true, 除此使用者, 沒有誰在使用; false, 不能傷及他人修改</returns>
        public static bool OnlyUsedProjectThisUser(string projectId, string appId, List<string> currentUserUsedDiagramIds, out Dictionary<string, SzLock> otherUserLocks, ProjectDB hintPrj = null)
        {
            otherUserLocks = null;

            var prj = hintPrj;
            if (prj == null) prj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, projectId, appId);

            if (prj == null) return false;
            // Only the counts are compared, not the ids: 3 listed ids against 3 designs returns
            // true with no request.
            if (currentUserUsedDiagramIds.Count == prj.DesignIds.Count)
            {
                otherUserLocks = new Dictionary<string, SzLock>();
                return true;
            }

            var msg = new NetMessage();
            msg.User = AccessConfiguration.User;
            msg.AppId = appId;
            // ToDictionary throws if the list holds the same id twice.
            var currentUserUsedDiagramIdsHash = currentUserUsedDiagramIds.ToDictionary(s => s);
            foreach (var designId in prj.DesignIds.Keys)
            {
                if (currentUserUsedDiagramIdsHash.ContainsKey(designId)) continue; //本次已被使用檔案, 就不用檢查了
                // One Lock query per design, keyed by the design id, for each design not in the
                // caller's list.
                var nq = NetQuery.ReadQueryOne((int)Tables.Lock, designId, false);
                msg.Queries.Add(nq);
            }
            var ms = new MessageSender(msg);
            var msgOut = ms.Send(true);
            // On failure otherUserLocks stays null.
            if (msgOut == null || msgOut.Handshake < 0) return false;
            otherUserLocks = new Dictionary<string, SzLock>();
            foreach (var q in msgOut.Queries)
            {
                foreach (var lck in q.Locks)
                    otherUserLocks.Add(lck.Id, lck);
            }

            // True only when no other design of the project holds any lock.
            return otherUserLocks.Count == 0;
        }


        /// <summary>
        /// 是否回覆資料有正常回傳 --- 未能回傳, 數個欄位證明網路或server出錯
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool ProperMsg(NetMessage msg)
        {

            if (msg == null || msg.Handshake < 0) return false;
            return true;
        }

        /// <summary>
        /// 是否回覆資料有正常回傳 --- 未能回傳, 數個欄位證明網路或server出錯, 須複雜檢查DatabaseQuery與LogicOpertions來認定是否已正常回傳
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="passFailDatabaseQuery">是否存在檢查失敗</param>
        /// <returns></returns>
        public static bool ProperMsg(NetMessage msg, bool passFailDatabaseQuery)
        {

            if (msg == null) return false;
            // A DatabaseQueryFailed handshake is accepted before the negative check runs, so it
            // passes whatever its value.
            if (passFailDatabaseQuery && msg.Handshake == (int)Handshakes.DatabaseQueryFailed) return true;
            if (msg.Handshake < 0) return false;
            return true;
        }

        public static bool Logined(string user)
        {
            NetMessage correctCode = new NetMessage();
            correctCode.User = user;
            var ulcObject = new NetQuery();
            // The query carries only a special tag, with no table type or record id.
            ulcObject.SpecialTag = "ULC";
            correctCode.Queries.Add(ulcObject);
            // This goes through PersistentNetwork rather than MessageSender and sets no AppId.
            var returnCode = PersistentNetwork.SendToMiddleware(correctCode);
            // Only a handshake of exactly 1 counts as logged in; a null reply or any other value
            // gives false.
            if (returnCode != null && returnCode.Handshake == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
