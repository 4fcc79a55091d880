/*
 * Pin entity linking to its parent, a node id and the id of its connected pin. It has a Parent but
 * does not implement L_IParentReference.
 */
namespace Migration.Logic.Connectivity
{
    public class LC_Pin : LC_Base
    {
        public LC_Pin()
        {
            BaseId = "";
            Parent = new LC_ParentInfo();
            NodeId = "";
            ConnectedPinId = "";
        }

        public LC_ParentInfo Parent { get; set; }
        public string NodeId { get; set; }
        public string ConnectedPinId { get; set; }
    }
}
