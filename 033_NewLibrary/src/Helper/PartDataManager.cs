/*
 * Copies field values from a library data object onto a stored part, logs each changed value as
 * revision detail, and sends the updated part to the database. CompareAndSave matches fields by
 * name via reflection, passes the collected details to RevisionManager, then updates the caller's
 * map and sends a save message. Create sends the new part first, and only on success records a
 * creation revision and adds it to the map. Both send to the database and collection given at
 * construction.
 */
using MongoDB.Driver;

using NetDataAccess;

using NetDataPkg;
using NetDataPkg.NewLibData;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CircuitDesignPresentor.Network;

namespace NewLibrary.Helper
{
    /// <summary>
    ///     Part 데이터의 비교 및 저장 작업을 처리하는 매니저 클래스입니다.
    /// </summary>
    /// <typeparam name="T">Part를 상속받은 데이터 타입</typeparam>
    /// <typeparam name="LibData">LibData 타입</typeparam>
    public class PartDataManager<T, LibData> where T : Part, MongoRepository.IEntity where LibData : class
    {
        private readonly string _dbName; // 데이터베이스 이름
        private readonly CollectionNames _collectionName; // 컬렉션 이름

        /// <summary>
        ///     PartDataManager 클래스의 생성자입니다.
        /// </summary>
        /// <param name="dbName">데이터베이스 이름</param>
        /// <param name="collectionName">컬렉션 이름</param>
        public PartDataManager(string dbName, CollectionNames collectionName)
        {
            _dbName = dbName;
            _collectionName = collectionName;
        }

        /// <summary>
        ///     이전 데이터와 현재 데이터를 비교하여 변경 사항을 저장합니다.
        /// </summary>
        /// <param name="prevItem">이전 데이터 항목</param>
        /// <param name="beforeItem">수정 전 데이터 항목</param>
        /// <param name="dataMap">데이터 맵</param>
        /// <param name="specialFieldHandler">특별한 필드 처리 핸들러</param>
        /// <returns>저장 성공 여부</returns>
        public bool CompareAndSave(LibData prevItem, T beforeItem, Dictionary<string, T> dataMap, Action<T, LibData, FieldInfo, object, List<DetailInfo>> specialFieldHandler = null)
        {
            List<DetailInfo> dis = new List<DetailInfo>();
            List<FieldInfo> prevItemFields = typeof(LibData).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).ToList();
            List<FieldInfo> beforeItemFields = typeof(T).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).ToList();
            // T's own fields come first, so when a name occurs twice the later IndexOf lookup
            // takes T's field.
            List<FieldInfo> beforePartFields = typeof(Part).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).ToList();
            List<FieldInfo> allBeforeItemFields = new List<FieldInfo>();
            allBeforeItemFields.AddRange(beforeItemFields);
            allBeforeItemFields.AddRange(beforePartFields);

            List<string> beforeItemFieldNames = new List<string>();
            foreach (var item in allBeforeItemFields)
            {
                // Auto-property backing fields are named like "<Name>k__BackingField", so
                // stripping the markers yields "Name" and lets them match plain fields on the
                // other type.
                string prevName = item.Name.Replace("<", "").Replace(">k__BackingField", "");
                beforeItemFieldNames.Add(prevName);
            }

            foreach (var item in prevItemFields)
            {
                string prevName = item.Name.Replace("<", "").Replace(">k__BackingField", "");
                DetailInfo detailInfo = null;

                // The handler runs for every source field before the generic copy, so it also sees
                // fields that are copied afterwards.
                specialFieldHandler?.Invoke(beforeItem, prevItem, item, prevName, dis);

                // Color is never copied here, so only the handler can change it.
                if (beforeItemFieldNames.Contains(prevName) && prevName != "Color")
                {
                    int beforeIndex = beforeItemFieldNames.IndexOf(prevName);
                    // The old value is read before SetValue overwrites it, so the revision can
                    // record both sides.
                    object before = allBeforeItemFields[beforeIndex].GetValue(beforeItem);
                    allBeforeItemFields[beforeIndex].SetValue(beforeItem, item.GetValue(prevItem));
                    // RevisionSave compares the string forms and returns null when they are equal,
                    // so only changed fields produce a detail; null values count as "".
                    detailInfo = RevisionManager.RevisionSave(GetLibraryType(), prevName, before?.ToString() ?? "", item.GetValue(prevItem)?.ToString() ?? "");
                }

                if (detailInfo != null) dis.Add(detailInfo);
            }

            // This runs before the item save because, when no revision document exists yet, it
            // assigns a new RevisionId to beforeItem, which the following save then carries.
            RevisionManager.TotalRevisionSave(beforeItem, dis, _dbName, _collectionName);

            // The in-memory map is updated whether or not the send below succeeds.
            dataMap[beforeItem.Id] = beforeItem;
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(msg, _dbName, _collectionName, beforeItem);
            bool isSuccess = false;
            NetObjUtil.Send(msg, false, out isSuccess);
            return isSuccess;
        }

        /// <summary>
        ///     새로운 데이터를 생성하고 저장합니다.
        /// </summary>
        /// <param name="newItem">새로운 데이터 항목</param>
        /// <param name="dataMap">데이터 맵</param>
        /// <param name="dis">상세 정보</param>
        /// <returns>저장 성공 여부</returns>
        public bool Create(T newItem, Dictionary<string, T> dataMap, List<DetailInfo> dis)
        {
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(msg, _dbName, _collectionName, newItem);
            bool isSuccess = false;
            NetObjUtil.Send(msg, false, out isSuccess);
           
            // On failure, no revision is written and the map is left unchanged.
            if (isSuccess)
            {
                // The revision list is built fresh here and holds only the single Create entry.
                dis = new List<DetailInfo>();
                DetailInfo detailInfo = RevisionManager.RevisionItemCreate(GetLibraryType());

                if (detailInfo != null) dis.Add(detailInfo);
                RevisionManager.TotalRevisionSave(newItem, dis, _dbName, _collectionName);

                // Add throws if the map already holds this Id.
                dataMap.Add(newItem.Id, newItem);
            }

            return isSuccess;
        }

        /// <summary>
        ///     라이브러리 타입을 문자열로 반환합니다.
        /// </summary>
        /// <returns>라이브러리 타입 문자열</returns>
        private string GetLibraryType()
        {
            // Only an exact type match counts: a subclass of one of these types reaches the
            // ArgumentException.
            if (typeof(T) == typeof(Wire)) return "Wire";
            if (typeof(T) == typeof(Cable)) return "Cable";
            if (typeof(T) == typeof(Connector)) return "Connector";
            if (typeof(T) == typeof(Terminal)) return "Terminal";
            if (typeof(T) == typeof(Seal)) return "Seal";
            if (typeof(T) == typeof(ETC)) return "ETC";
            if (typeof(T) == typeof(Device)) return "Device";

            throw new ArgumentException("Unsupported type: " + typeof(T).Name);
        }
    }
}
