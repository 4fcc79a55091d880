/*
 * Holds a connector's identifying fields as plain string properties whose setters store any value,
 * including null, with no checks.
 */
namespace ProjectSystem.Util
{
    public class ConnectorSpec
    {
        private string _key;
        private string _name;
        private string _partnumber;
        private string _customPartNumber;
        private string _vendorPartNumber;
        private string _libKey;
        private string _revision;

        /// <summary>
        /// Sets Key and the three part-number properties to empty strings and Revision to "1"; Name
        /// and LibKey are not set, so they read as null until assigned.
        /// </summary>
        public ConnectorSpec()
        {
            Key = string.Empty;
            PartNumber = string.Empty;
            CustomerPartNumber = string.Empty;
            VendorPartNumber = string.Empty;
            Revision = "1";
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string PartNumber
        {
            get { return _partnumber; }
            set { _partnumber = value; }
        }

        /// <summary>
        /// Backed by the field _customPartNumber.
        /// </summary>
        public string CustomerPartNumber
        {
            get { return _customPartNumber; }
            set { _customPartNumber = value; }
        }

        public string VendorPartNumber
        {
            get { return _vendorPartNumber; }
            set { _vendorPartNumber = value; }
        }

        public string LibKey
        {
            get { return _libKey; }
            set { _libKey = value; }
        }

        /// <summary>
        /// Held as text, so the constructor's default is the string "1", not a number.
        /// </summary>
        public string Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

    }
}
