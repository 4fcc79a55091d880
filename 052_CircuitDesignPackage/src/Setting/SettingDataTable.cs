/*
 * Pairs a DataTable with a node id and a name key, all set by the constructor and changeable
 * afterwards.
 */
using System.Data;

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
