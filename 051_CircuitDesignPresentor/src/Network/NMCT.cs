/*
 * Wraps the project, diagram-lock, account and license requests of the client in static helpers
 * that each build a NetMessage, send it through MessageSender or PersistentNetwork, and reduce the
 * reply's Handshake to a bool or a Handshakes value. NetObjBool answers yes/no questions such as
 * whether only the current user holds a project's diagrams. NetObjUtil writes and removes SzLock
 * documents in the "auth" database, keeps the per-user list of recently opened projects, and
 * handles login, password change and license check-in/out. Most calls read the current user,
 * domain and module from AccessConfiguration, so UserLogin must have set the user and domain
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using NetDataAccess;
using NetDataPkg;

using AccessConfigService;

using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;

using CircuitDesignPackage.Document;

using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Network
{
  // Network Object Bool
  public static class NetObjBool
  {
    // 프로젝트가 수리 가능한지 확인한다.
    // 수정 가능한 상태라는 것은 하나의 프로젝트 내부의 도면을
    // 한 사용자만 사용하는 상태 
    public static bool CanProjectRepair(string projectId, string appId, out List<SzLock> lckList, ProjectDB hintPrj=null)
    {
      // Starts as an empty list so callers get a non-null list even when the project is not found.
      lckList = new List<SzLock>();

      // A caller that already holds the ProjectDB passes it here to skip the database lookup; the
      // same pattern repeats in the next method.
      var prj = hintPrj;
      if (prj == null)
      {
        string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
        prj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
      }
      if (prj == null) return false;

      Dictionary<string, SzLock> otherUserLocks = new Dictionary<string, SzLock>();
      // Passing an empty list of the user's own diagrams makes every diagram of the project count
      // as "other", so any existing SzLock on any of its diagrams makes the project not
      // repairable.
      var ret = OnlyUsedProjectThisUser(projectId, appId, new List<string>(), out otherUserLocks, prj);
      // Copies the found locks out of the dictionary so the caller can show who holds them.
      lckList = new List<SzLock>(otherUserLocks.Values);
      return ret;
    }

    // 현재 접속자가 연 도면외에는 다른 사람이 연 도면이 없는 경우 true
    // 하나로도 다른 사람이 도면을 열었을 경우 정비 불가하다.
    public static bool OnlyUsedProjectThisUser(string projectId, string appId, 
      List<string> currentUserUsedDiagramIds, 
      out Dictionary<string, SzLock> otherUserLocks, ProjectDB hintPrj = null)
    {
      otherUserLocks = null;

      var prj = hintPrj;
      if (prj == null)
      {
        string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
        prj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
      }
      if (prj == null) return false;

      // Despite its name, this holds the number of diagrams in the project, compared with how many
      // the user has open.
      var refId = prj.DesignIds.Count;
      var diaCnt = currentUserUsedDiagramIds.Count;
      // Only the counts are compared: with 3 project diagrams and 3 ids from the user, the method
      // returns true with an empty lock map and no lock query.
      if( diaCnt == refId)
      {
        otherUserLocks = new Dictionary<string, SzLock>();
        return true;
      }

      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      // The ids are keys here, so a duplicate id in the user's list makes ToDictionary throw.
      var userOpenIdsHash = currentUserUsedDiagramIds.ToDictionary(s => s);
      var diagramIds = new List<string>();
      // Collects the project's diagrams the user does not have open, e.g. project {A,B,C} with
      // user list {A} gives {B,C}.
      foreach (var pair in prj.DesignIds)
      {
        var diaId = pair.Key;
        if (userOpenIdsHash.ContainsKey(diaId)) continue;
        diagramIds.Add(diaId);
      }

      // 다른 사람들이 연 도면이 없다
      if (diagramIds.Count == 0) return true;

      // Looks up lock documents for exactly those ids; any hit, such as a lock on C, means another
      // session holds a diagram, so the method returns false and the hits come back through
      // otherUserLocks.
      otherUserLocks = NetObjGetter.FindDocuments<SzLock>("auth", CollectionNames.SzLock, diagramIds);
      if(otherUserLocks.Count == 0 ) return true;
 
      return false;
    }

    // 서버에서 보낸 메시지가 정상하게 DB에서 검색 성공시 true
    public static bool ProperMsg(NetMessage nm)
    {
      // A negative Handshake marks a failed request; zero and positive values count as proper.
      if(nm == null || nm.Handshake < 0) return false;
      return true;
    }

    public static bool ProperMsg(NetMessage nm, bool passFailDatabaseQuery)
    {
      if (nm == null) return false;
      // This is tested before the sign check, so a FailDatabaseQuery reply is accepted on request
      // even if that code is negative.
      if (passFailDatabaseQuery && nm.Handshake == (int)Handshakes.FailDatabaseQuery) return true;
      if (nm.Handshake < 0) return false;
      return true;
    }

    public static bool Logined(string user)
    {
      var nm = new NetMessage(user);
      var tag = "LoginCheck";
      var q = new NetQuery() { Tag = tag };

      nm.Queries.Add(q);

      var ret = PersistentNetwork.SendToMiddleware(nm);
      if (ret != null)
      {
        // Only a Handshake of exactly 1 counts as logged in; any other value or no reply gives
        // false.
        if (ret.Handshake == 1)
        {
          return true;
        }
      }
      return false;
    }

  }//end of class

  // 네트워크 유틸리??
  public static partial class NetObjUtil
  {
    // app most recently opened project를 갱신
    public static Handshakes UpdateOpenProjectList(IApp app, string appId)
    {
      // Users who have never opened a project get no list written and a plain Success.
      if(!app.Settings.AtLeastOnceOpenProject) return Handshakes.Success;

      var user = AccessConfigService.AccessConfiguration.User;
      var otherUserLocked = false;

      var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
      // The list is one document per user, keyed by the user id in the WireSys collection; a lock
      // flag on it aborts with FailNetMessageSend.
      var refPrjList = NetObjGetter.FindDocument<CircuitDesignPackage.Misc.OpenProjectList>(
        dbName, CollectionNames.WireSys, user, out otherUserLocked);

      if (otherUserLocked) return Handshakes.FailNetMessageSend;

      if(refPrjList == null)
        refPrjList = new CircuitDesignPackage.Misc.OpenProjectList();

      var currentOpenPrjs = app.ProjectTree.OpenProjects();

      var resultHash = new Dictionary<string, string>();

      // 추가한다
      var oldHash = new Dictionary<string, string>();
      // Today's time is formatted and parsed back so both sides of the age test have the same
      // second precision as the stored strings.
      string format = "yyyy-MM-dd HH:mm:ss";
      string todayDateTime = DateTime.Now.ToString(format);
      DateTime todayDateTimeValue;
      bool isTodayValueDateTime = DateTime.TryParse(todayDateTime, out todayDateTimeValue);

      foreach (var kv in refPrjList.Projects)
      {
        // Projects open right now are skipped here and re-added below with today's timestamp.
        if (currentOpenPrjs.ContainsKey(kv.Key)) continue;

        var dt = kv.Value; // value는 String이고 yyyy-MM-dd HH:mm:ss 형식
        DateTime dtv;
        if (isTodayValueDateTime && DateTime.TryParse(dt, out dtv))
        {
          // Days truncates to whole days: an entry 14 days 23 hours old gives 14 and is kept, one
          // 15 days old is dropped, and entries whose date does not parse are dropped too.
          var dDay = (todayDateTimeValue - dtv).Days;
          if( dDay < 15 )  // 오픈한 지 15일 이전만 살림
            resultHash.Add(kv.Key, dt);
        }
      }

      // 현재 열린걸 추가한다
      foreach (var kv in currentOpenPrjs)
      {
        // Guards against adding a key twice, which would make Dictionary.Add throw.
        if (resultHash.ContainsKey(kv.Key)) continue;
        resultHash.Add(kv.Key, todayDateTime);
      }

      var openProjectList = new CircuitDesignPackage.Misc.OpenProjectList() { Projects = resultHash };

      var nm = new NetMessage(user);
      // The whole list is saved again under the user id with the type name "OpenProjectList",
      // replacing the older copy.
      NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.WireSys, openProjectList, user, "OpenProjectList", string.Empty);

      var sender = new MessageSender(nm);
      var retNm = sender.Send(true);
      if (retNm == null || retNm.Handshake < 0)
        return Handshakes.FailNetMessageSend;
      // A zero or positive reply code goes back to the caller as it is.
      return (Handshakes)retNm.Handshake;
    }

    // 도면 중에 이미 잠겨있는 도면들 때문에 잠구지 못한거라면 resultDiagramIds로 넘어온다
    // 추가로 get_ diagramIds 하지 않고 넘겨서 잠그지 못한 경우 resultDiagramIds로 넘어온다
    public static Handshakes LockAll(string projectId, string appId, out List<string> resultDiagramIds)
    {
      resultDiagramIds = new List<string>();
      var otherUserLocked = false;
      var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
      // Reads every DesignDB of the project; the keys of the result are the diagram ids to lock.
      var diagrams = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Project, projectId, "DesignDB", out otherUserLocked);

      if (otherUserLocked) return Handshakes.FailNetMessageSend;

      // The out list is filled with all diagram ids before sending, so it holds them even when the
      // save fails.
      resultDiagramIds = new List<string>(diagrams.Keys);

      var locks = new List<SzLock>();
      foreach (var pair in diagrams)
      {
        // Each lock records the configured user and uses appId as its Tag.
        locks.Add(new SzLock() { Id = pair.Key, User = AccessConfigService.AccessConfiguration.User, Tag = appId });
      }
      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzLock, locks);

      var sender = new MessageSender(nm);
      var retNm = sender.Send(true);
      if (retNm == null || retNm.Handshake < 0){
        return Handshakes.FailNetMessageSend;
      }
      return (Handshakes)retNm.Handshake;
    }

    // 도면 중에 이미 잠겨있는 도면들 때문에 잠구지 못한거라면 resultDiagramIds로 넘어온다
    // 추가로 get_ diagramIds 하지 않고 넘겨서 잠그지 못한 경우 resultDiagramIds로 넘어온다
    public static Handshakes LockAll(IEnumerable<string> diagramIds, string appId, out List<string> resultDiagramIds)
    {
      resultDiagramIds = new List<string>();

      // Drops duplicate ids: [A,B,B,C] becomes {A,B,C}.
      var hash = new Dictionary<string, int>();
      foreach (var s in diagramIds)
      {
        if (hash.ContainsKey(s)) continue;
        hash.Add(s, 0);
      }

      var otherUserLocked = false;
      var locks = NetObjGetter.FindDocuments<SzLock>("auth", CollectionNames.SzLock, diagramIds, out otherUserLocked);
      if (otherUserLocked) return Handshakes.FailNetMessageSend;

      // Removes every id that already has a lock, whoever owns it, so only unlocked diagrams are
      // locked.
      foreach (var kv in locks)
      {
        var diaId = kv.Key;
        hash.Remove(diaId);
      }

      // If all ids are already locked, nothing is sent and the out list stays empty.
      if(hash.Count == 0) return Handshakes.Success;

      // The new locks are tagged with the active module, not with the appId passed in.
      var hr = LockAll(new List<string>(hash.Keys), AccessConfigService.AccessConfiguration.ActiveModule);
      if (hr == Handshakes.Success)
      {
        // Only the ids this call locked are returned, and only on Success; with {A,B,C} and an
        // existing lock on B, the result is [A,C].
        resultDiagramIds = new List<string>(hash.Keys);
      }

      return hr;
    }

    public static Handshakes LockAll(List<string> diagramIds, string appId)
    {
      // An empty list sends nothing and counts as success.
      if (diagramIds.Count == 0) return Handshakes.Success;

      var locks = new List<SzLock>();
      foreach (var diaId in diagramIds)
      {
        locks.Add(new SzLock() { Id = diaId, User = AccessConfigService.AccessConfiguration.User, Tag = appId });
      }

      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzLock, locks);

      var sender = new MessageSender(nm);
      var retNm = sender.Send(true);
      if (retNm == null || retNm.Handshake < 0){
        return Handshakes.FailNetMessageSend;
      }
      return (Handshakes)retNm.Handshake;
    }

    /// <summary>
    /// Only adds the lock writes to the caller's message, so they travel with its other queries;
    /// the owner comes from the message's user.
    /// </summary>
    public static void AddLocks(NetMessage nm, List<string> diagramIds, string appId)
    {
      if (diagramIds == null || diagramIds.Count == 0) return;
      var locks = new List<SzLock>();
      foreach (var diaId in diagramIds)
      {
        locks.Add(new SzLock() { Id = diaId, User = nm.User, Tag = appId });
      }
      NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzLock, locks);
    }

    /// <summary>
    /// Removing the SzLock documents by diagram id is what releases the locks.
    /// </summary>
    public static void AddReleaseLocks(NetMessage nm, List<string> diagramIds)
    {
      if (diagramIds == null || diagramIds.Count == 0) return;
      NetObjAdder.AddDeleteDoc(nm, "auth", CollectionNames.SzLock, diagramIds);
    }

    public static Handshakes ReleaseLockAll(string projectId, List<string> hintDiagramIds, string appId)
    {
      // A non-null empty hint means nothing to release, while null means release every diagram of
      // the project.
      if (hintDiagramIds != null && hintDiagramIds.Count == 0) return Handshakes.Success;

      var ids = hintDiagramIds;
      if (ids == null)
      {
        // With no hint, the project is read from the active module's database to get its diagram
        // ids.
        var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
        var prj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
        if (prj == null) return Handshakes.FailNetMessageSend;

        ids = new List<string>(prj.DesignIds.Keys);
      }

      return SendDelete("auth", CollectionNames.SzLock, ids) ? Handshakes.Success : Handshakes.FailNetMessageSend;
    }

    public static Handshakes RequestRegisterMember(SzUser u, SzUserDtl ud)
    {
      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      // The user and the detail document go out in one message, so one reply covers both saves.
      NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzUser, u);
      NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.UserDtl, ud);
      var sender = new MessageSender(nm);
      const bool stopImmediately = true;
      var mesg = sender.Send(stopImmediately);
      if (mesg == null || mesg.Handshake < 0){
        return Handshakes.FailNetMessageSend;
      }
      return (Handshakes)mesg.Handshake;
    }

    public static bool ChangePassword(string user, string password, string changePassword)
    {
      // Fails without any message when the user, the current password or the new password is
      // empty.
      if (!(!String.IsNullOrEmpty(user) && !String.IsNullOrEmpty(password)) || String.IsNullOrEmpty(changePassword))
        return false;
      // The new password must pass the rules below, which show their own warning.
      if (!IsValidPassword(changePassword))
        return false;
      var encryptedPassword = EncryptPassword(password);
      var menuLocalizer = LocalizerUtil.GetMenuLocalizer();
      var isOtherUserLock = false;
      // The current password is checked by finding a user whose id and encrypted password both
      // match.
      var query = Query.And(Query.EQ("_id", user), Query.EQ("Password", encryptedPassword));
      var szUser = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, query, out isOtherUserLock);
      if (isOtherUserLock){
        var lockCaption = menuLocalizer.GetCaption(MenuStrings.Message_Lock_1);
        var errorCaption = menuLocalizer.GetCaption(MenuStrings.Caption_Error);
        XtraMessageBox.Show(lockCaption, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      if (szUser == null){
        var idPassErrorCaption = menuLocalizer.GetCaption(MenuStrings.Login_Dlg_Login_Fail_User);
        var errorCaption = menuLocalizer.GetCaption(MenuStrings.Caption_Error);
        XtraMessageBox.Show(idPassErrorCaption, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      var updateMsg = new NetMessage(user);
      // The new password is stored encrypted and RegisteredDate is set to the current time.
      szUser.Password = EncryptPassword(changePassword);
      szUser.RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
      NetObjAdder.AddSaveDoc(updateMsg, "auth", CollectionNames.SzUser, szUser);
      var sender = new MessageSender(updateMsg);
      const bool stopImmediately = true;
      var recvMsg = sender.Send(stopImmediately);
      // Success here means any non-negative reply code.
      bool properMassage = NetObjBool.ProperMsg(recvMsg);
      return properMassage;
    }

    public static Handshakes UserLogin(string user, string password, bool showMessage = true)
    {
      var menuLocalizer = LocalizerUtil.GetMenuLocalizer();

      if (String.IsNullOrEmpty(user) || String.IsNullOrEmpty(password))
      {
        // Any splash screen is closed before the error box is shown.
        if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
          DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.ErrorMessage_IdPassword),
          menuLocalizer.GetCaption(MenuStrings.Caption_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return Handshakes.FailInvalidLogin;
      }

      // The user is set before the request is sent and is cleared below only on a failure that
      // shows a message; with showMessage false it stays set.
      AccessConfigService.AccessConfiguration.SetUser(user);

      var encryptedPassword = EncryptPassword(password);
      var nm = new NetMessage(user);
      const string tag = "Login";
      var q = new NetQuery() { Tag = tag };

      BsonDocument param = new BsonDocument();
      // The login document carries the id and the encrypted password, never the plain one.
      param.Add(new BsonElement("Id", user));
      param.Add(new BsonElement("Password", encryptedPassword));
      q.BsonDocuments.Add(param);
      nm.Queries.Add(q);

      var ret = PersistentNetwork.SendToAuth(nm);

      // No reply at all is reported as the middleware being down.
      if (ret == null)
      {
        if (showMessage)
          XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.Caption_Timeout), 
            menuLocalizer.GetCaption(MenuStrings.Caption_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return Handshakes.FailMiddlewareDown;
      }

      string errorMessage = "";
      var hand = (Handshakes)ret.Handshake;
      // Each failure code picks its own message text; unknown codes fall back to the unknown
      // id/password text.
      switch (hand)
      {
        case Handshakes.FailUserIdDuplicated: errorMessage = menuLocalizer.GetCaption(MenuStrings.Login_Dlg_Login_Fail_Duplicated); break;
        case Handshakes.FailInvalidLogin: errorMessage = menuLocalizer.GetCaption(MenuStrings.Message_NoExistIdPass); break;
        case Handshakes.FailRequestWithoutRefuse: errorMessage = menuLocalizer.GetCaption(MenuStrings.Message_RefusalUser); break;
        case Handshakes.FailRequestNotApproval: errorMessage = menuLocalizer.GetCaption(MenuStrings.Message_NotApprovedUser); break;
        case Handshakes.Success: errorMessage = ""; break;
        case Handshakes.FailMiddlewareDown: errorMessage = menuLocalizer.GetCaption(MenuStrings.Caption_Timeout); break;
        default: errorMessage = menuLocalizer.GetCaption(MenuStrings.Message_NoExistIdPass); break;
      }

      if (hand == Handshakes.Success) {
        // 리턴된 도메인으로 configuration file을 어펜드한다
        if (ret != null &&
            !String.IsNullOrEmpty(ret.Name))
        {
          // The reply's Name holds the user's domain, which later calls use to build database
          // names.
          AccessConfigService.AccessConfiguration.Domain = ret.Name;
        }
        return hand;
      }

      if (showMessage)
      {
        AccessConfigService.AccessConfiguration.User = null;
        XtraMessageBox.Show(errorMessage, menuLocalizer.GetCaption(MenuStrings.Caption_Error),
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return hand;
    }

    public static bool IsValidPassword(string password)
    {
      var menuLocalizer = LocalizerUtil.GetMenuLocalizer();

      var caption = menuLocalizer.GetCaption(MenuStrings.Caption_SimpleInform);
      // Rules are checked in order, and only the first one that fails shows a warning: "Abcdef1"
      // has length 7, a capital and a digit but no symbol, so it fails at the symbol rule, while
      // "Abc!ef1" passes.
      int passLength = password.Length;
      bool haveCap = password.Any(char.IsUpper);
      // Any character that is not a letter or digit, a space included, counts as special.
      bool haveSpecial = password.Any(ch => !char.IsLetterOrDigit(ch));
      bool haveDigit = password.Any(char.IsDigit);
      if (passLength < 7){
        XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.Message_Warring_2), caption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      if (!haveCap){
        XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.Message_Warring_3), caption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      if (!haveSpecial){
        XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.Message_Warring_4), caption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      if (!haveDigit){
        XtraMessageBox.Show(menuLocalizer.GetCaption(MenuStrings.Message_Warring_5), caption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      return true;
    }

    public static string EncryptPassword(string password)
    {
      // Passwords shorter than five characters produce an empty string.
      if (password.Length < 5) return "";
      // The first five characters of the password act as the AES key, so "Secret1!" is encrypted
      // with "Secre".
      var passChar = new char[] { password[0], password[1], password[2], password[3], password[4] };
      string passstring = new string(passChar);
      string ePassword = AES.Encrypt(password, passstring);
      return ePassword;
    }

    public static NetMessage Send(INetMessageCreator nmc, bool stopImmediately, out bool ok)
    {
      ok = false;
      var nm = nmc.Create();
      // If the creator builds no message, nothing is sent and null is returned with ok false.
      if (nm == null) return null;
      
      var sender = new MessageSender(nm);
      var ret = sender.Send(stopImmediately);
      if (ret != null) {
        // Unlike ProperMsg, ok needs a positive Handshake, so a reply with 0 is returned but ok
        // stays false.
        if(ret.Handshake > 0) ok = true;
      }
      
      return ret;
    }

    public static NetMessage Send(NetMessage nm, bool stopImmediately, out bool ok)
    {
      ok = false;

      var sender = new MessageSender(nm);
      var ret = sender.Send(stopImmediately);
      if (ret != null) {
        if(ret.Handshake > 0) ok = true;
      }

      return ret;
    }

    public static bool SendDefault(INetMessageCreator nmc)
    {
      var nm = nmc.Create();
      if (nm == null) return false;

      var sender = new MessageSender(nm);
      var ret = sender.Send(true);
      // Any reply counts as success here, whatever its Handshake.
      return ret != null;
    }

    public static bool SendSaveSzDoc<T>(string dbName, CollectionNames collectionName, T obj, string relationId) where T : class, MongoRepository.IEntity
    {
      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      
      var t = typeof(T);
      // The class name of T is sent as the type tag of the saved document.
      var typeName = t.Name;
      NetObjAdder.AddSaveSzDoc(nm, dbName, collectionName, obj, typeName, relationId);

      bool ok = false;
      NetObjUtil.Send(nm, true, out ok);
      return ok;
    }

    public static bool SendUpdateContent<T>(string dbName, CollectionNames collectionName, T obj) where T : class, MongoRepository.IEntity
    {
      var nmc = new NMCContentUpdate<T>(dbName, collectionName, obj);

      bool ok = false;
      NetObjUtil.Send(nmc, true, out ok);
      return ok;
    }

    public static bool SendUpdateContent<T>(string dbName, CollectionNames collectionName, List<T> objs) where T : class, MongoRepository.IEntity
    {
      var nmc = new NMCContentUpdate<T>(dbName, collectionName, objs);

      bool ok = false;
      NetObjUtil.Send(nmc, true, out ok);
      return ok;
    }

    public static bool SendDelete(string dbName, CollectionNames collectionName, string id)
    {
      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      NetObjAdder.AddDeleteDoc(nm, dbName, collectionName, id);

      bool ok = false;
      NetObjUtil.Send(nm, true, out ok);
      return ok;
    }

    public static bool SendDelete(string dbName, CollectionNames collectionName, IEnumerable<string> ids)
    {
      var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
      NetObjAdder.AddDeleteDoc(nm, dbName, collectionName, ids);

      bool ok = false;
      NetObjUtil.Send(nm, true, out ok);
      return ok;
    }

    // 연결/저장 작업 등에서 도면이 끊겨서 다시 열은 도면의 id 검색
    public static List<string> RelockingIds(IEnumerable<string> userOpenedIds, IEnumerable<string> ignoreIds)
    {
      // Ids to ignore are dictionary keys, so a duplicate among them makes ToDictionary throw.
      var ignoreIdsHash = ignoreIds.ToDictionary(i => i);
      var relocks = new List<string>();
      // Keeps the user's opened ids that are not ignored, in their original order: opened [A,B,C]
      // with ignore [B] gives [A,C].
      foreach (var id in userOpenedIds)
      {
        if (ignoreIdsHash.ContainsKey(id)) continue;
        relocks.Add(id);
      }

      return relocks;
    }

    public static Handshakes ConnectLicenseOnMiddleware(string user, string app)
    {
      var nm = new NetMessage(user);
      var tag = "ConnectLicense";
      var q = new NetQuery() { Tag = tag };

      BsonDocument param = new BsonDocument();
      param.Add(new BsonElement("App", app));
      q.BsonDocuments.Add(param);
      nm.Queries.Add(q);

      var ret = PersistentNetwork.SendToMiddlewareLicense(nm, app);

      if (ret == null) {
        // No reply means the license middleware is unreachable.
        return Handshakes.FailMiddlewareLicenseDown;
      }

      // On success the app is recorded once in LicenseConnectionApplications; the stored 0 is only
      // a placeholder value.
      if (ret.Handshake == (int)Handshakes.Success && 
        !AccessConfigService.AccessConfiguration.LicenseConnectionApplications.ContainsKey(app))
      {
        AccessConfigService.AccessConfiguration.LicenseConnectionApplications.Add(app, 0);
      }
      
      return (Handshakes)ret.Handshake;
    } //end of ConnectLicenseOnMiddleware

    // 라이센스 서버로 값 전송하여 명령에 맞는
    //라이센스 예약, 라이센스 반환, 라이센스 사용 가능 여부를 체크한다.
    public static Handshakes CheckinLicense(string domain, string application, string user)
    {
      // Returns a reserved license to the license server.
      var ret = SendToLicenseServer("CheckIn", domain, application, user);
      return ret;
    }

    // reserving license
    public static Handshakes CheckoutLicense(string domain, string application, string user)
    {
      var ret = SendToLicenseServer("CheckOut", domain, application, user);
      return ret;
    }

    // license avaliable check
    public static Handshakes ValidCheckinLicense(string domain, string application, string user)
    {
      var ret = SendToLicenseServer("Valid", domain, application, user);
      return ret;
    }

    // 위 세개 함수 모두 이거로 보낸다
    private static Handshakes SendToLicenseServer(string serviceName, string domain, string application, string user)
    {
      // The whole request travels in the message Name, with no queries attached.
      var tag = MakeLicenseMsg(serviceName, domain, application, user);
      var nm = new NetMessage() { Name = tag };
      var ret = PersistentNetwork.SendToLicenseServer(nm, application);
      if (ret == null) return Handshakes.FailMiddlewareLicenseDown;
      return (Handshakes)ret.Handshake;
    }

    // 라이센스 서버로 보내는 정보를 문자열로 변환 리턴
    private static string MakeLicenseMsg(string serviceName, string domain, string application, string user)
    {
      string s = "/";

      // Fields are joined with "/" in a fixed order: "CheckOut", domain "d1", application "app"
      // and user "kim" give "CheckOut/d1/app/kim".
      return serviceName + s + domain + s + application + s + user;
    }

  }//end of class
}
