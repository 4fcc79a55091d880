/*
 * Reference to a parent entity by its BaseId plus a type name string, both empty initially.
 */
namespace Migration.Logic.Connectivity
{
    public class LC_ParentInfo : L_ILogicEntity
    {
        public LC_ParentInfo()
        {
            BaseId = "";
            TypeName = "";
        }

        public string BaseId { get; set; }
        public string TypeName { get; set; }
    }
}
