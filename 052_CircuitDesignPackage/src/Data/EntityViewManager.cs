/*
 * Holds one labelled value under PrimaryKey together with a visibility flag. The class has no
 * logic of its own, and its properties are set only through the constructors or the setters.
 */
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Data
{
    public class EntityViewManager
    {
        public string PrimaryKey { get; set; }
        public string LabelName { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; }


        public EntityViewManager(string primaryKey, string labelName, object value, bool visible)
        {
            PrimaryKey = primaryKey;
            LabelName = labelName;
            Value = value;
            Visible = visible;
        }

        /// <summary>
        /// The defaults leave the entry hidden, with empty keys and a null value.
        /// </summary>
        public EntityViewManager()
        {
            PrimaryKey = string.Empty;
            LabelName = string.Empty;
            Value = null;
            Visible = false;
        }
    }
}
