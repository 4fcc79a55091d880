/*
 * Updates two shared server records: a per-app, per-project list of open diagrams, and a per-user
 * canvas color key in the project's user constraint. The list methods follow one read-modify-write
 * path. They fetch the list through NetObjGetter, change it in memory, then save the whole list
 * back in a single NetMessage and report whether NetObjBool.ProperMsg accepts the reply. A missing
 * list or missing user data makes a method return false without sending anything.
 */
using GuiLabs.Undo;
using NetDataPkg;
using NetDataAccess;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    public static  class   NetObjUpdater
    {
        #region 열린 다이어그램 목록
        public static bool   ClearOpenDiagramList( string appId, string projectId)
        {
            var dlst =  NetObjGetter.GetOpenDiagramList(projectId, appId);
             if (dlst == null)
                return false;

            // Every entry is dropped, not only the current user's, before the emptied list is
            // saved.
            dlst.DiagramIDs.Clear();

            NetMessage req = new NetMessage(AccessConfigService.AccessConfiguration.User);

            // Saved where NetObjGetter.GetOpenDiagramList reads it.
            NetQuery reqQuery = NetQueryCreator.Save(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId), CollectionNames.OpenDiagramList, dlst, false);
            req.Queries.Add(reqQuery);
            MessageSender ms = new MessageSender(req);

            // The reply message returned here is what ProperMsg turns into the bool result.
            NetMessage reqRslt = ms.Send(true);

            bool rslt = NetObjBool.ProperMsg(reqRslt);
            return rslt;
        }

        public static bool   AddOpenedDiagramInfo(string appId, string projectId, string diagramId, string diagramName)
        {
            var rslt = UpdateOpenDiagramList(appId, projectId, diagramId, diagramName, true);
            return rslt;
        }

        public static bool   RmvOpenedDiagramId(string appId, string projectId, string diagramId)
        {
            // The name is ignored on removal, so an empty string is passed.
            var rslt =  UpdateOpenDiagramList(appId, projectId, diagramId, "", false);
            return rslt;
        }

        private static bool  UpdateOpenDiagramList(string appId, 
                                                   string projectId,
                                                   string diagramId, 
                                                   string name, bool add)
        {
            var dlst =  NetObjGetter.GetOpenDiagramList(projectId, appId);
            if (dlst == null)
                return false ;

            // The new entry records the current user and the given name against the diagram id.
            if(add)
                dlst.DiagramIDs.Add(diagramId, new OpenedDiagramInfo() { User = AccessConfigService.AccessConfiguration.User, Name = name });
            else
                dlst.DiagramIDs.Remove(diagramId);

            NetMessage req = new NetMessage(AccessConfigService.AccessConfiguration.User);

            // Saved where NetObjGetter.GetOpenDiagramList reads it.
            NetQuery reqQuery = NetQueryCreator.Save(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId), CollectionNames.OpenDiagramList, dlst, false);
            req.Queries.Add(reqQuery);
            MessageSender ms = new MessageSender(req);

            NetMessage reqRslt =  ms.Send(true);

            bool rslt = NetObjBool.ProperMsg(reqRslt);
            return rslt;
        }

        /// <summary>
        /// Returns false both when data is missing and when the stored key already equals the new
        /// one, so false does not always mean failure; only a changed or new key is sent.
        /// </summary>
        public static bool  UpdateUserCanvasColorKey(string projectId, string userColorkey)
        {
            bool exist = true;
            var    szUser = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, AccessConfigService.AccessConfiguration.User);

            var userConst = NetObjGetter.GetUserConstraint(projectId, out exist, true);
            if (szUser == null 
                ||
                userConst == null)
                return false;

            // Keys are the user's document id from the auth database, not the login name used to
            // look the user up.
            if (userConst.CanvasColorKeyPerUsers.ContainsKey(szUser.Id))
            {
                if (userConst.CanvasColorKeyPerUsers[szUser.Id].Equals(userColorkey))
                    return false;

                userConst.CanvasColorKeyPerUsers[szUser.Id] = userColorkey;
            }
            else
            {
                userConst.CanvasColorKeyPerUsers.Add(szUser.Id, userColorkey);
            }


            bool ok = true;
            var send = new NMCSettingUpdate(null, userConst);
            // The send outcome lands in ok, which becomes the return value.
            NetObjUtil.Send(send, true, out ok);

            return ok;

        }

        #endregion
    }
}
