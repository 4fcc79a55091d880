/*
 * Holds one row of property data for a grid: a string ID, a property name, a value of any type and
 * the parent's ID. The constructor gives the string members their starting values, and the
 * properties read and write the backing fields directly.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 向 XtraGrid 传递属性的类
    /// </summary>
    public class PropertyData
    {
        /// <summary>
        /// ID, Properties and ParentID start as empty strings rather than null, while Value stays
        /// null until assigned.
        /// </summary>
        public PropertyData()
        {
            ID = string.Empty;
            Properties = string.Empty;
            ParentID = string.Empty;
        }
        string id;
        string properties;
        object value;
        string parentID;
        /// <summary>
        /// 数据 ID，字符类型
        /// </summary>
        public string ID
        {
            get 
            {
               
                return this.id; 
            }
            set { id = value; }
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Properties
        {
            get { return properties; }
            set { properties = value; }
        }
        /// <summary>
        /// 属性的值
        /// </summary>
        public object Value
        {
            get { return value; }
            // The setter needs this.value, because inside a setter the bare name refers to the
            // incoming value and would hide the field.
            set { this.value = value; }
        }
        /// <summary>
        /// 父节点的 ID
        /// </summary>
        public string ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
        }
    }
}
