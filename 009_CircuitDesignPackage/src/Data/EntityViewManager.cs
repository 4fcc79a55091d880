/*
 * Holds one displayable entry made of a key, a label, an untyped value and a visibility flag. The
 * four-argument constructor sets all of them at once, and the parameterless one sets empty
 * defaults.
 */
namespace CircuitDesignPackage.Data
{
    public class EntityViewManager
    {
        #region [1] 선언부
        string primaryKey;
        string labelName;
        object value;
        bool visible;
        #endregion

        #region [2] 속성부
        public string PrimaryKey { get => primaryKey; set => primaryKey = value; }
        public string LabelName { get => labelName; set => labelName = value; }
        public object Value { get => value; set => this.value = value; }
        public bool Visible { get => visible; set => visible = value; }
        #endregion

        #region [3] 생성부
        public EntityViewManager(string primaryKey, string labelName, object value, bool visible)
        {
            PrimaryKey = primaryKey;
            LabelName = labelName;
            Value = value;
            Visible = visible;
        }

        /// <summary>
        /// Key and label start empty, the entry starts hidden, and Value stays null until a caller
        /// assigns it.
        /// </summary>
        public EntityViewManager()
        {
            PrimaryKey = string.Empty;
            LabelName = string.Empty;
            Value = null;
            Visible = false;
        }
        #endregion
    }
}
