/*
 * Holds a DataTable reference together with an integer node id and a name key, all set by the
 * constructor and left writable.
 */
using System.Data;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPackage.Setting
{
    public class SettingDataTable
    {
        public SettingDataTable(DataTable dt, int nid, string nameKey)
        {
            Table = dt;
            NodeID = nid;
            NameKey = nameKey;
        }

        public DataTable Table { get; set; }
        public int NodeID { get; set; }
        public string NameKey { get; set; }
    }
}
