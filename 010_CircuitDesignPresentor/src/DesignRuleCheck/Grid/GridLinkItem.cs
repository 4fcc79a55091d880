/*
 * Holds the link data for one design rule check grid row: design, schematic and object ids, a
 * reference value, a name, a type and the row id.
 */
namespace CircuitDesignPresentor.DesignRuleCheck.Grid
{
    /// <summary>
    /// Link Item을 보관 함.
    /// </summary>
    public class GridLinkItem
    {
        object _designId;

        public object DesignId
        {
            get { return _designId; }
            set { _designId = value; }
        }

        object _schmId;

        public object SchmId
        {
            get { return _schmId; }
            set { _schmId = value; }
        }

        object _objId;

        public object ObjId
        {
            get { return _objId; }
            set { _objId = value; }
        }

        object _refVal;

        public object RefVal
        {
            get { return _refVal; }
            set { _refVal = value; }
        }

        object _name;

        public object Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        object _type;

        public object Type
        {
            get { return _type; }
            set { _type = value; }
        }

        int _rowid;

        public int RowId
        {
            get { return _rowid; }
            set { _rowid = value; }
        }

        public GridLinkItem()
        {
            // SchmId starts as an empty string, while the other object properties start null and
            // RowId starts at 0; callers may store any object in them.
            SchmId = "";
        }
    }
}
