/*
 * Plain record for a user-defined property: name, data type, description, pin property and status,
 * all strings. It is not an IEntity, and every field starts as an empty string.
 */
namespace NetDataPkg
{
    public class UserPropertyElement
    {
        public string Id { get; set; }
        public string Datatype { get; set; }
        public string Propdesc { get; set; }
        public string Pinproperty { get; set; }
        public string Propertystatus { get; set; }
        public string Userpropertyname { get; set; }

        public UserPropertyElement()
        {
            Id = string.Empty;
            Datatype = string.Empty;
            Propdesc = string.Empty;
            Pinproperty = string.Empty;
            Propertystatus = string.Empty;
            Userpropertyname = string.Empty;
        }
    }
}
