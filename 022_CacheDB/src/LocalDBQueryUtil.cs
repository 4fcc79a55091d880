/*
 * Static NHibernate helpers that build HQL strings and run create, read, update and delete against
 * a given session. The generic methods use the entity class's short name as the HQL entity. Every
 * query string is assembled in one shared static StringBuilder, which each builder clears before
 * use. The one exception is CreateWhereQuery called from Delete, which keeps the prefix Delete has
 * already written. Create and Update each wrap their loop in one transaction, while reads and
 * deletes open none here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using System.Diagnostics;

namespace CacheDB
{
    public static class LocalDBQueryUtil
    {
        static LocalDBQueryUtil()
        {
            _sb = new StringBuilder();
        }

        // CREATE
        public static void Create<T>(ISession s, IList<T> objs) where T : class
        {
            // Null or empty lists return before a transaction is opened; otherwise every object is
            // saved and all of them commit together.
            if (objs == null || objs.Count == 0) return;
            using (ITransaction transaction = s.BeginTransaction())
            {
                foreach (T t in objs)
                {
                    s.Save(t);
                }
                transaction.Commit();
            }

        }

        // READ
        public static T FindFirst<T>(ISession s, string c_name, string c_val) where T : class
        {
            IList<T> ts = Find<T>(s, c_name, c_val);
            // Returns the first match in whatever order the query yields, or null when nothing
            // matches.
            if (ts.Count > 0) return ts[0];
            return default(T);
        }

        public static IList<T> Find<T>(ISession s, string c_name, string c_val)
        {
            Type t = typeof(T);
            // typeof(T).Name is the short class name, such as CBlob, and is used directly as the
            // HQL entity name.
            return Find<T>(s, t.Name, c_name, c_val);
        }

        private static IList<T> Find<T>(ISession s, string table, string c_name, string c_val)
        {

            string q = CreateWhereQuery(table, c_name, c_val);
            IQuery iq = s.CreateQuery(q);
            IList<T> ts = null;
            try
            {
                // A failing query is written to debug output and turned into an empty list, so
                // callers cannot tell an error from no rows.
                ts = iq.List<T>();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            if (ts != null) return ts;

            return new List<T>();
        }

        public static IList<T> FindAll<T>(ISession s) where T : class
        {
            Type t = typeof(T);
            return FindAll<T>(s, t.Name);
        }

        private static IList<T> FindAll<T>(ISession s, string table) where T : class
        {
            _sb.Clear();
            _sb.Append(EXP_FROM);
            _sb.Append(SPACE);
            _sb.Append(table);
            string q = _sb.ToString();
            IQuery iq = s.CreateQuery(q);
            // Builds a query such as "from CBlob" and lets any query exception propagate, unlike
            // Find.
            return iq.List<T>();
        }

        // UPDATE
        public static void Update<T>(ISession s, IList<T> objs) where T : class
        {
            if (objs == null || objs.Count == 0) return;
            using (ITransaction transaction = s.BeginTransaction())
            {
                foreach (T t in objs)
                {
                    // Merge copies each object's state onto the persistent instance with the same
                    // id, so detached objects can be passed in.
                    s.Merge(t);
                }
                transaction.Commit();
            }
        }

        // DELETE		
        public static int Delete(ISession s, string table, string c_name, string c_val)
        {

            _sb.Clear();
            _sb.Append(EXP_DEL);
            _sb.Append(SPACE);
            // clear is false, so the where clause is appended after "delete ", giving for example
            // "delete from CBlob where Id='a1'". ExecuteUpdate returns the affected row count.
            string q = CreateWhereQuery(table, c_name, c_val, false);
            IQuery iq = s.CreateQuery(q);
            int rows = iq.ExecuteUpdate();
            return rows;
        }

        public static int DeleteTable(ISession s, string table)
        {

            _sb.Clear();
            _sb.Append(EXP_DEL);
            _sb.Append(SPACE);
            _sb.Append(EXP_FROM);
            _sb.Append(SPACE);
            _sb.Append(table);
            // A query such as "delete from CBlob" removes every row of that entity.
            IQuery iq = s.CreateQuery(_sb.ToString());
            int rows = iq.ExecuteUpdate();
            return rows;
        }
        public static int DeleteTable<T>(ISession s) where T : class
        {
            Type t = typeof(T);
            return DeleteTable(s, t.Name);
        }

        // CREATE WHERE
        public static string CreateWhereQuery(string table,string c_name,string c_val,bool clear = true)
        {
            // Passing false keeps a prefix already in _sb, which Delete relies on.
            if (clear) 
                _sb.Clear();
            _sb.Append(EXP_FROM);
            _sb.Append(SPACE);
            _sb.Append(table);
            _sb.Append(SPACE);
            _sb.Append(EXP_WHERE);
            _sb.Append(SPACE);
            _sb.Append(c_name);
            _sb.Append(EXP_EQUAL);
            _sb.Append(EXP_APOSTROPHE);
            // Each apostrophe in the value is doubled, so O'Neil becomes 'O''Neil'; a null value
            // appends nothing and yields ''. For example, ("CBlob","Id","a1") yields "from CBlob
            // where Id='a1'".
            _sb.Append(c_val == null ? null : c_val.Replace(EXP_APOSTROPHE, EXP_APOSTROPHE + EXP_APOSTROPHE));
            _sb.Append(EXP_APOSTROPHE);

            return  _sb.ToString();
        }

        /// <summary>
        /// A single buffer is shared by every query builder; each result is copied out with
        /// ToString before the next call reuses it.
        /// </summary>
        private static StringBuilder _sb;

        public const string COL_ID          = "Id";
        public const string EXP_FROM        = "from";
        public const string EXP_DEL         = "delete";
        public const string EXP_WHERE       = "where";
        public const string EXP_EQUAL       = "=";
        public const string EXP_APOSTROPHE  = "'";
        public const string SPACE           = " ";
        public const string DOT             = ".";			

    }

}
