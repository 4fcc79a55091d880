/*
 * UserViewManager is the grid's row type, with one instance per user and Selection as the checkbox
 * value. UserAttrNames gives the matching field names.
 */
namespace CADVizorSetting.Module.Sub.User
{
    public class UserViewManager
    {
        public bool Selection { get; set; }
        public string Id { get; set; }
        public string Domain { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }

        public UserViewManager(bool selection, string id, string domain, string name, string phone, string email)
        {
            Selection = selection;
            Id = id;
            Domain = domain;
            Name = name;
            Phone = phone;
            Email = email;
        }
    }

    /// <summary>
    /// Each constant must equal a UserViewManager property name, because grid columns are looked up
    /// by field name.
    /// </summary>
    public class UserAttrNames
    {
        public const string Selection = "Selection";
        public const string Id = "Id";
        public const string Domain = "Domain";
        public const string Name = "Name";
        public const string Phone = "Phone";
        public const string Email = "Email";
    }
}
