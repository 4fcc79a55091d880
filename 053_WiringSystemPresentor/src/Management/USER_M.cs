/*
 * Holds one user record as a repository entity. It has string fields such as UserId, UserNm,
 * PassWd, UserTp, UserTeam and LicenseId, two int counters, and two lists, MenuAthList and
 * MenuConnStatus. The constructor gives every property a non-null start value, so a new instance
 * can be read field by field without null checks.
 */
using System.Collections.Generic;
// using WiringSystem.Model.Interfaces; (no file declares this namespace)
using WiringSystem.Model;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class USER_M : MongoRepository.Entity
    {
        public USER_M()
        {
            // Id gets a fresh ObjectId string here, so new instances differ in Id before they are
            // stored.
            this.Id = ObjectId.GenerateNewId().ToString();
            UserId = "";
            UserNm = "";
            PassWd = "";
            UserTp = "";
            UserTeam = "";
            UserAth = "";
            UserAth2 = "";
            OrgUserId = "";
            // ConnStatus and PwErrorCnt start at 0 and every string starts empty; nothing in this
            // class changes them afterwards.
            ConnStatus = 0;
            // Both lists start empty rather than null, so callers can add entries at once.
            MenuAthList = new List<MENUAthList>();
            MenuConnStatus = new List<MENUConnStatus>();
            PwErrorCnt = 0;
            LicenseId = "";
            RegYn = "";
            IpAddress = "";
            TrialVersionYn = "";
        }

        public string UserId
        {
            get;
            set;
        }

        public string UserNm
        {
            get;
            set;
        }

        public string PassWd
        {
            get;
            set;
        }

        public string UserTp
        {
            get;
            set;
        }

        public string UserTeam
        {
            get;
            set;
        }

        public string UserAth
        {
            get;
            set;
        }

        public string UserAth2
        {
            get;
            set;
        }

        public string OrgUserId
        {
            get;
            set;
        }

        public List<MENUAthList> MenuAthList
        {
            get;
            set;
        }

        public List<MENUConnStatus> MenuConnStatus
        {
            get;
            set;
        }

        public int PwErrorCnt
        {
            get;
            set;
        }

        public int ConnStatus
        {
            get;
            set;
        }


        public string LicenseId
        {
            get;
            set;
        }

        public string RegYn
        {
            get;
            set;
        }

        public string IpAddress
        {
            get;
            set;
        }

        public string TrialVersionYn
        {
            get;
            set;
        }
    }
}
