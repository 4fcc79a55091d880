/*
 * Declares plain data classes with no behaviour of their own. LicenseManager and
 * LicenseUsageManager implement MongoRepository's IEntity, so each has a string Id and a
 * dictionary keyed by string, holding License or LicenseUsage values respectively. LicenseContent
 * carries the terms of one license, with defaults set in its constructor, and CheckInfo groups the
 * four strings passed to its constructor. Every property is a simple get/set over a private field,
 * so any checking of values happens in the code that fills these objects.
 */
using System;
using System.Collections.Generic;
using MongoRepository;

namespace LicensePackage
{
    public class LicenseManager : MongoRepository.IEntity
    {
        /// <summary>
        /// Id starts empty rather than generated, unlike LicenseUsageManager, so a distinct
        /// identity comes only from a later assignment to Id.
        /// </summary>
        public LicenseManager()
        {
            Id = "";
            // The dictionary is created here so Licenses is non-null right after construction; the
            // setter still accepts any value, including null.
            Licenses = new Dictionary<string, License>();
        }
        private string _Id;
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        private Dictionary<string, License> _Licenses;
        public Dictionary<string, License> Licenses
        {
            get
            {
                return _Licenses;
            }
            set
            {
                _Licenses = value;
            }
        }
    }

    public class LicenseContent
    {
        public LicenseContent()
        {
            // Each instance gets a fresh GUID string as Key, so two new LicenseContent objects
            // have different keys unless Key is overwritten.
            Key = Guid.NewGuid().ToString();
            // Both dates are kept as strings and start empty; no date format is parsed or checked
            // here.
            StartDate = "";
            EndDate = "";
            Quantity = 0;
            // Tickets defaults to -1, while Quantity defaults to 0.
            Tickets = -1;
            Type = LicenseType.Term;
            // PriceType holds the enum member's name as text, for example "Standard"; the setter
            // accepts any string, not only PricePolicy names.
            PriceType = PricePolicy.Standard.ToString();
        }
        private string _Key;
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        private string _StartDate;
        public string StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                _StartDate = value;
            }
        }
        private string _EndDate;
        public string EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }
        private int _Quantity;
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }
        private int _Tickets;
        public int Tickets
        {
            get
            {
                return _Tickets;
            }
            set
            {
                _Tickets = value;
            }
        }
        private LicenseType _Type;
        public LicenseType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        private string _PriceType;
        public string PriceType
        {
            get
            {
                return _PriceType;
            }
            set
            {
                _PriceType = value;
            }
        }
    }

    public class CheckInfo
    {
        /// <summary>
        /// Copies the four arguments as given, with no null checks; serviceName is stored in Name.
        /// </summary>
        public CheckInfo(string serviceName, string domain, string appId, string user)
        {
            Name = serviceName;
            Domain = domain;
            AppId = appId;
            User = user;
        }
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        private string _Domain;
        public string Domain
        {
            get
            {
                return _Domain;
            }
            set
            {
                _Domain = value;
            }
        }
        private string _AppId;
        public string AppId
        {
            get
            {
                return _AppId;
            }
            set
            {
                _AppId = value;
            }
        }

        private string _User;
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
    }

    public class LicenseUsageManager : IEntity
    {
        public LicenseUsageManager()
        {
            // ObjectId.GenerateNewId yields a new 24-hex-character string for each instance, so
            // unlike LicenseManager every new usage manager starts with its own Id.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            // Usages is non-null after construction, but like Licenses it can be replaced through
            // the setter.
            Usages = new Dictionary<string, LicenseUsage>();
        }
        private string _Id;
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        private Dictionary<string, LicenseUsage> _Usages;
        public Dictionary<string, LicenseUsage> Usages
        {
            get
            {
                return _Usages;
            }
            set
            {
                _Usages = value;
            }
        }
    }
}
