/*
 * A named option with a description; both strings start empty, so an unset option still has
 * non-null values.
 */
namespace Migration.XMLPackage.XmlModel
{
    /// <summary>
    /// 数据的定义顺序和awxml的定义顺序有关，属于强关联关系
    /// 将提出的struct中的属性加到library中
    /// </summary>

    #region library相关类定义
    public class option
    {
        public option()
        {
            this.name = "";
            this.description = "";
        }
        public string name { get; set; }
        public string description { get; set; }
    }
    #endregion
    
    
}
