/*
 * Groups shared connectivity objects under their parents. At construction it scans the
 * shared-object container for ShareConn entries that have a parent and non-empty usage. For each
 * one it finds the entity with the same id in the physical-object container and files it under the
 * parent id if its type is Wire or Pin. ChildEntities only reads this prebuilt map, so changes
 * made to either container after construction are not reflected. IsWireMulticoreMember looks the
 * wire's id up directly in the shared container.
 */
using System.Collections.Generic;

using NLog;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace ProjectSystem
{
    /// <summary>
    /// 實體工程物件轉共享工程物件後，對於擁有父母-子女關係的物件情況，
    /// 可以使用此類別來完成子女提供父母所需的資料。
    /// </summary>
    internal class ShareObjFinder
    {
        private readonly IProject _project;
        private readonly EntityManager _scm;
        private readonly EntityManager _sem;
        /// <summary>
        /// Maps a parent id to its child entities; filled once by the constructor and read by
        /// ChildEntities.
        /// </summary>
        private Dictionary<string, List<EntityPack>> _childEntitiesPerParent;


        /// <summary>
        /// Used as a set of allowed child types keyed by the int value of EntityType; the stored
        /// values are never read.
        /// </summary>
        private readonly Dictionary<int, int> _parentSpecifyEnableTypes;

        /// <summary>
        /// 初始化類別的新執行個體。
        /// </summary>
        /// <param name="project">檔案專案管理物件。</param>
        /// <param name="scm">[共享工程物件容器]</param>
        /// <param name="sem">[實體工程物件容器]</param>
        public ShareObjFinder(IProject project, EntityManager scm, EntityManager sem)
        {
            this._project = project;
            this._scm = scm;
            this._sem = sem;
            _parentSpecifyEnableTypes = new Dictionary<int, int>();
            _parentSpecifyEnableTypes.Add((int)EntityType.Wire, 0); //連接線
            _parentSpecifyEnableTypes.Add((int)EntityType.Pin, 0); //L形符號 (code 1000, as the 037 copy)

            // Must run after the type set above is filled, because ChildEntitiesPerParent filters
            // children against it.
            _childEntitiesPerParent = ChildEntitiesPerParent(scm, sem);
        }

        /// <summary>
        /// 此線在迴路上是否成為多根成捆線的成員之一？
        /// </summary>
        /// <param name="wire">一根連接線物件。</param>
        /// <returns>是否成為多根成捆線的成員。</returns>
        public bool IsWireMulticoreMember(EntityPack wire)
        {
            // A wire counts as a member only when a ShareConn with the same id exists and reports
            // a parent; a missing entry gives false.
            ShareConn sconn = _scm.Find<ShareConn>(wire.Id);
            if (sconn != null && sconn.ExistParent) return true;
            else return false;
        }

        /// <summary>
        /// 傳回以成捆針對共享實體工程物件的子女集合。
        /// 但不包含共享此實體工程物件的子女集合
        /// 因為其子女擁有的父母是共享實體工程物件可以)
        /// </summary>
        /// <param name="ce">實體工程物件。</param>
        /// <returns>子女集合。</returns>
        public List<EntityPack> ChildEntities(EntityPack ce)
        {
            // For a known parent the cached list itself is returned, so a caller that changes it
            // changes later results; an unknown id gets a new empty list.
            if (_childEntitiesPerParent.ContainsKey(ce.Id))
                return _childEntitiesPerParent[ce.Id];
            else return new List<EntityPack>();
        }

        private Dictionary<string, List<EntityPack>> ChildEntitiesPerParent(EntityManager scm, EntityManager sem)
        {
            Dictionary<string, List<EntityPack>> result = new Dictionary<string, List<EntityPack>>();

            //對於打開的專案，使用每個共享工程物件，取得相對應的實體工程物件
            //如果實體工程物件不是_parentSpecifyEnableTypes清單中，則略過不處理。
            //取得實體工程物件的另一個共享工程物件字串鍵值後，加入result
            foreach (ICircuitEntity o in scm.Entities.Values)
            {
                ShareConn sconn = o as ShareConn;
                if (sconn == null) continue;

                if (sconn.ExistParent && !sconn.EmptyUsage)
                {
                    //作為索引的鍵值
                    string key = sconn.ParentId;

                    // The parent key is added before the child is looked up or filtered, so a
                    // parent whose children are all missing or of other types maps to an empty
                    // list.
                    if (!result.ContainsKey(key))
                        result.Add(key, new List<EntityPack>());

                    EntityPack childwire = sem.Find<EntityPack>(sconn.Id);
                    if (childwire != null)
                    {
                        if (!_parentSpecifyEnableTypes.ContainsKey((int)childwire.Type))
                        {
                            continue;
                        }
                        result[key].Add(childwire);
                    }
                }
            }

            return result;
        }

        private void LogMissingSharedConn(EntityPack sce, EntityType ct)
        {
            Logger log = _project.App.Logger;

            log.Error("missing shared connectivity object!");
            log.Trace("-------------[start report]-------------");

            log.Trace("id : {0}, name : {1}, type : {2}", sce.Id, sce.Name, ct.ToString());

            log.Trace("-------------[end report]-------------");
        }
    }
}
