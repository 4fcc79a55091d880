// Written from their callers because no file of the tree held them: the rows of the two grids of
// DesignRuleCheckPanel. DRCMainDataGrid is one design rule check (new DRCMainDataGrid(Id,
// category, check, errors.Count, 0)); DRCErrorListDataGrid is one finding of a check, made by the
// FBDHelper.DRCCircuitNN checks as new DRCErrorListDataGrid(id, type, name, pin, error, color) and
// copied by the panel with the check's Id as ParentId and a note. The panel binds both to
// grids, hides the Id, Type, Color and ParentId columns by name, and colours a row by Color.
// The panel counts a check's open findings in Count and moves one to ExceptionCount for each finding
// it marks as an exception; Category and CheckItem, which the panel never names, follow the
// constructor arguments.
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class DRCMainDataGrid
    {
        public DRCMainDataGrid(string id, string category, string checkItem, int count, int exceptionCount)
        {
            Id = id;
            Category = category;
            CheckItem = checkItem;
            Count = count;
            ExceptionCount = exceptionCount;
        }

        public string Id { get; set; }
        public string Category { get; set; }
        public string CheckItem { get; set; }
        public int Count { get; set; }
        public int ExceptionCount { get; set; }
    }

    public class DRCErrorListDataGrid
    {
        public DRCErrorListDataGrid(string id, string type, string name, string pin, string errorList, string color)
            : this(id, type, name, pin, errorList, color, "", "")
        {
        }

        public DRCErrorListDataGrid(string id, string type, string name, string pin, string errorList, string color, string parentId, string note)
        {
            Id = id;
            Type = type;
            Name = name;
            Pin = pin;
            ErrorList = errorList;
            Color = color;
            ParentId = parentId;
            Note = note;
        }

        /// <summary>
        /// Id (or unique name) of the figure or model item the finding is about.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Kind of item: "Node", "Connector", "Segment", "Jig", "Cavity", ...
        /// </summary>
        public string Type { get; set; }

        public string Name { get; set; }
        public string Pin { get; set; }

        /// <summary>
        /// What the check found.
        /// </summary>
        public string ErrorList { get; set; }

        /// <summary>
        /// Row colour name, "Red" or "Blue".
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Id of the DRCMainDataGrid row (the check) the finding belongs to.
        /// </summary>
        public string ParentId { get; set; }

        public string Note { get; set; }
    }
}
