/*
 * Indicator entity with a type string and a parent link, exposed through L_IParentReference; both
 * start non-null.
 */
namespace Migration.Logic.Connectivity
{
    public class LC_Indicator : LC_Base, L_IParentReference
    {
        public LC_Indicator()
        {
            Type = "";
            Parent = new LC_ParentInfo();
            BaseId = "";
        }
        public string Type { get; set; }
        public LC_ParentInfo Parent { get; set; }
    }
}
