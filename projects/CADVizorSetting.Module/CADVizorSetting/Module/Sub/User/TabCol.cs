// Written from its caller (028 Sub/User/PnlAuth.cs) because no file of the tree holds it: the
// column a list box of the user's rights belongs to, read from the list's Tag ("Role").
namespace CADVizorSetting.Module.Sub.User
{
    public enum TabCol
    {
        None,
        Role,
        Checked,
        Password
    }
}
