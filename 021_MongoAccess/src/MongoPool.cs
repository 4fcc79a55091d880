/*
 * Hands out one cached MongoDriverWrapper per database name, all sharing the server address and
 * optional password fixed at construction. It also reads a user's domain from the auth database.
 * GetDatabase builds each wrapper's connection string from the base address and the name, and
 * stores the wrapper under that string, so later calls with the same name get the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MongoAccess
{
    public class MongoPool
    {
        private Dictionary<string, MongoDriverWrapper> _dbs;
        private string _baseAddress;
        private string _domainSep;
        private object _lockObj;

        public MongoPool(string address, int port, string pass)
        {
            _dbs = new Dictionary<string, MongoDriverWrapper>();
            string connectionStr = "mongodb://" + address + ":" + port.ToString();
            _baseAddress = MongoPool.GetConnectionStr_Pass(connectionStr, pass);
            _domainSep = "/";
            _lockObj = new object();
        }

        /// <summary>
        /// 获取带有密码的连接字符串
        /// </summary>
        /// <param name="connectionStr">原始连接字符串</param>
        /// <param name="pass">密码</param>
        /// <returns></returns>
        public static string GetConnectionStr_Pass(string connectionStr, string pass)
        {
            if (string.IsNullOrEmpty(pass))
            {
                return connectionStr;
            }
            else
            {
                return connectionStr.Replace("mongodb://", "mongodb://torroro:" + Uri.EscapeDataString(pass) + "@");
            }
        }

        public MongoDriverWrapper GetDatabase(string dbName)
        {
            // The lock makes the lookup and the add on the shared dictionary one step.
            lock (_lockObj)
            {
                if (string.IsNullOrEmpty(dbName))
                    return null;

                string key = _baseAddress + _domainSep + dbName;
                if (_dbs.ContainsKey(key))
                    return _dbs[key];

                // A malformed key throws from the wrapper constructor before Add, so nothing is
                // cached for it.
                MongoDriverWrapper wrapper = new MongoDriverWrapper(key);
                _dbs.Add(key, wrapper);
                return wrapper;
            }
        }

        /// <summary>
        /// An unknown user, a missing Domain field and a failed lookup all give an empty string,
        /// because qr is never read.
        /// </summary>
        public string GetDomain(string user)
        {
            MongoDriverWrapper authDb = GetDatabase("auth");
            if (authDb == null)
                return string.Empty;

            QueryResponse qr = QueryResponse.Ok;
            MongoDB.Bson.BsonDocument userDoc = authDb.Find("SzUser", user, out qr);
            if (userDoc == null)
                return string.Empty;
            if (!userDoc.Contains("Domain"))
                return string.Empty;
            else
                return userDoc.GetValue("Domain").ToString();
        }
    }
}
