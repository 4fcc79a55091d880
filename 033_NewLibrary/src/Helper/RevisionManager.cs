using System;
using System.Collections.Generic;

using NetDataAccess;

using NetDataPkg;
using NetDataPkg.NewLibData;
using Revision = NetDataPkg.NewLibData.Revision;

using CircuitDesignPresentor.Network;

using MongoRepository;

namespace NewLibrary.Helper
{
    /// <summary>
    ///     리비전(버전 관리) 작업을 처리하는 유틸리티 클래스입니다.
    /// </summary>
    public class RevisionManager
    {
        /// <summary>
        ///     새로운 항목 생성 리비전을 생성합니다.
        /// </summary>
        /// <param name="type">항목 타입</param>
        /// <returns>세부 정보 객체</returns>
        public static DetailInfo RevisionItemCreate(string type)
        {
            DetailInfo basicInfo = new DetailInfo();

            basicInfo.Action = "Create";
            basicInfo.Type = type;

            basicInfo.BeforeData = "";
            basicInfo.AfterData = "";

            return basicInfo;
        }

        /// <summary>
        ///     데이터 변경 사항에 대한 리비전을 생성합니다.
        /// </summary>
        /// <param name="type">데이터 타입</param>
        /// <param name="col">변경된 컬럼 이름</param>
        /// <param name="before">변경 전 값</param>
        /// <param name="after">변경 후 값</param>
        /// <returns>변경이 있었을 경우 리비전 정보, 없으면 null</returns>
        public static DetailInfo RevisionSave(string type, string col, string before, string after)
        {
            // Unchanged fields give null, and callers skip null, so only real differences reach
            // the history.
            if (before == after) return null;

            DetailInfo basicInfo = new DetailInfo();

            basicInfo.Action = "Modify";
            // Example: a Wire whose Material changes gives Type "Wire-Material".
            basicInfo.Type = type + "-" + col;

            basicInfo.BeforeData = before;
            basicInfo.AfterData = after;

            return basicInfo;
        }

        /// <summary>
        ///     항목 삭제 리비전을 생성합니다.
        /// </summary>
        /// <param name="type">항목 타입</param>
        /// <returns>세부 정보 객체</returns>
        public static DetailInfo RevisionItemDelete(string type)
        {
            DetailInfo basicInfo = new DetailInfo();

            basicInfo.Action = "Delete";
            basicInfo.Type = type;

            basicInfo.BeforeData = "";
            basicInfo.AfterData = "";

            return basicInfo;
        }


        /// <summary>
        ///     전체 리비전을 저장합니다.
        /// </summary>
        /// <typeparam name="T">Part를 상속받은 데이터 타입</typeparam>
        /// <param name="beforeItem">수정 전 데이터 항목</param>
        /// <param name="dis">상세 정보 목록</param>
        /// <param name="dbName">데이터베이스 이름</param>
        /// <param name="itemCollectionName">아이템 컬렉션 이름</param>
        public static void TotalRevisionSave<T>(T beforeItem, List<DetailInfo> dis, string dbName, CollectionNames itemCollectionName) where T : Part
        {
            // Nothing is written for an empty change set, so a save with no field differences adds
            // no revision entry.
            if (dis == null) return;
            if (dis.Count == 0) return;

            // One Revision document per part holds all its history; each save appends one
            // LibraryRevision grouping every field change of that save.
            Revision revision = NetObjGetter.FindDocument<Revision>(dbName, CollectionNames.Revision, beforeItem.RevisionId, null);

            if (revision != null)
            {
                LibraryRevision newRevision = new LibraryRevision();
                newRevision.DetailInfos = dis;
                newRevision.Date = DateTime.Now;
                newRevision.Author = AccessConfigService.AccessConfiguration.User;
                // A batch takes its action from its first entry, so one batch is expected to hold
                // a single kind of action.
                newRevision.Action = dis[0].Action;
                revision.totalRevision.Add(newRevision);

                NetMessage revisionMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveDoc(revisionMsg, dbName, CollectionNames.Revision, revision);
                bool success = false;
                NetObjUtil.Send(revisionMsg, false, out success);
            }
            else
            {
                Revision newRevision = new Revision();

                LibraryRevision revisionItem = new LibraryRevision();
                revisionItem.DetailInfos = dis;
                revisionItem.Date = DateTime.Now;
                revisionItem.Author = AccessConfigService.AccessConfiguration.User;
                revisionItem.Action = dis[0].Action;

                newRevision.totalRevision.Add(revisionItem);
                // A new Revision's Id is stored on the part and both documents are sent in one
                // message, so the part saves its link to its history together with the history
                // itself.
                beforeItem.RevisionId = newRevision.Id;

                NetMessage revisionMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveDoc(revisionMsg, dbName, itemCollectionName, beforeItem);
                NetObjAdder.AddSaveDoc(revisionMsg, dbName, CollectionNames.Revision, newRevision);
                bool success = false;
                NetObjUtil.Send(revisionMsg, false, out success);
            }
        }
    }
}
