/*
 * Pairs an ID with a Name; the public fields s_ID and s_Name back the properties, so writing
 * through either path changes the same value.
 */
namespace WiringSystem.Presentor.Management
{
    public class UserInfo
    {
        public string s_ID;
        public string s_Name;

        public string ID
        {
            get { return s_ID; }
            set { s_ID = value; }
        }
        public string Name
        {
            get { return s_Name; }
            set { s_Name = value; }
        }

        public UserInfo(string ID, string Name)
        {
            this.s_ID = ID;
            this.s_Name = Name;
        }
    }
}
