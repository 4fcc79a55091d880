// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.V2; (no file declares this namespace)
using MongoRepository;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CircuitDesignPresentor.AutoArrage
{
    public static class SchemFindUtil
    {
        #region SchemWire를 Cut&Paste할때, 옮기고자하는 ID리스트를 추출하는 놈
        /// <summary>
        /// Collects, depth-first, the ids to move together with a schematic connection: first the
        /// values of its FollowTexts, then each ChildIds value followed at once by that child's own
        /// ids. Each child key must be a SchmConn key in dicEntity, and the ChildIds links must
        /// form a tree, since a cycle would recurse without end. resultList is appended to and
        /// never cleared.
        /// </summary>
        public static void FindAllIDToMove(CircuitDesignPackage.Document.IApp APP, Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> dicEntity
            , int entityType, string parentKey, ref List<string> resultList)
        {
            CircuitDesignPackage.Connectivity.SchmConn schmConn = dicEntity[parentKey] as CircuitDesignPackage.Connectivity.SchmConn;

            //先添加Text的ID给到想要移动的参数中
            foreach (KeyValuePair<string, string> entityConn in schmConn.FollowTexts)
            {
                resultList.Add(entityConn.Value);
            }

            //遍历子节点ID 添加入参数中 并 将各个子节点 带入函数 向下追溯
            foreach (KeyValuePair<string, string> entityConn in schmConn.ChildIds)
            {

                resultList.Add(entityConn.Value);

                FindAllIDToMove(APP, dicEntity, schmConn.Type, entityConn.Key, ref resultList);
            }

        }
        #endregion
    }
}
