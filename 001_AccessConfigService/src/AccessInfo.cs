/*
 * Holds a user name, an IP address string and a port number, each property reading and writing its
 * own backing field with no checks.
 */
using Lemonade;

namespace AccessConfigService
{
    public class AccessInfo
    {
        private string _User;
        private string _IP;
        private int _Port;

        /// <summary>
        /// Leaves User and IP null and Port zero until their setters are called; no range or format
        /// is enforced on any value.
        /// </summary>
        public AccessInfo() { }

        public string User
        {
            get
            {
                return this._User;
            }
            set
            {
                this._User = value;
            }
        }

        public string IP
        {
            get
            {
                return this._IP;
            }
            set
            {
                this._IP = value;
            }
        }

        public int Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
            }
        }
    }
}
