using System;
using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using CircuitDesignPackage.Document;
using NetDataAccess;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Manages design data saving history. Each diagram save makes this object's SaveTimes ++ and add result of SetSaveTime()
    /// </summary>
    public class HistoryManager : ICircuitEntity
    {
        /// <summary>
        /// Id starts empty rather than generated, so the owner has to set it.
        /// </summary>
        public HistoryManager()
        {
            Id = string.Empty;
            SaveTimes = new List<string>();
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        /// <summary>
        /// All saving designs
        /// </summary>
        [MessagePackMember(2)]
        public List<string> SaveTimes { get; set; }

        /// <summary>
        /// Split separators for history entries in the format SetSaveTime writes. _id and _time
        /// index the pieces left after empty entries are removed.
        /// </summary>
        private static string[] _spCode = new string[] { ",", "Diagram:", "Name:", "Id:", "Save time:" };
        private static int _id = 4;
        private static int _time = 6;

        /// <summary>
        /// String info for save.
        /// </summary>
        /// <param name="diagram"> diagram info</param>
        /// <param name="user"> user info</param>
        /// <param name="time"> saving time</param>
        public void SetSaveTime(string diagram, SzUser user, string time)
        {
            // Nothing is recorded when the user is null.
            if (user == null) return;
            SetSaveTime(diagram, user.Name, user.Id, time);
        }

        /// <summary>
        /// String info for save.
        /// </summary>
        /// <param name="diagram"> diagram info</param>
        /// <param name="name"> user name</param>
        /// <param name="userId">user id</param>
        /// <param name="time"> saving time</param>
        public void SetSaveTime(string diagram, string name, string userId, string time)
        {
            // The field labels must match _spCode, or LastUserId and LastTime cannot find their
            // pieces. A value that itself contains a comma or a label shifts the indices.
            SaveTimes.Add("Diagram: " + diagram + ", Name: " + name + ", Id: " + userId + ", Save time: " + time);
        }

        /// <summary>
        /// All infomation of the last saving record
        /// </summary>
        public string LastHistory
        {
            get
            {
                if (SaveTimes.Count == 0) return "";
                return SaveTimes.Last();
            }
        }

        /// <summary>
        /// The user id of the last saving record
        /// </summary>
        public string LastUserId
        {
            get
            {
                if (SaveTimes.Count == 0) return string.Empty;

                string lastHistory = SaveTimes.Last();

                // "Diagram: D, Name: N, Id: U, Save time: T" splits into seven non-empty pieces:
                // "Diagram", " D", " Name", " N", " Id", " U" and " Save time" (shown trimmed
                // here). The ", " before each label and "Id:" inside "Diagram:" leave those
                // fragments, and " T" is lost because "Save time:" ends the string. Index 4 is "
                // Id", not the user id, so changing the format or separators moves both indices.
                string[] splits = lastHistory.Split(_spCode, StringSplitOptions.RemoveEmptyEntries);
                if (splits.Count() <= _id) return string.Empty;

                return splits[_id].ToString().Trim();
            }
        }

        /// <summary>
        /// The time of the last saving record
        /// </summary>
        public string LastTime
        {
            get
            {
                if (SaveTimes.Count == 0) return string.Empty;

                string lastHistory = SaveTimes.Last();

                string[] splits = lastHistory.Split(_spCode, StringSplitOptions.RemoveEmptyEntries);
                // With the sample above there are seven pieces, so index 6 is " Save time" and the
                // save time itself is not among them.
                if (splits.Count() <= _time) return string.Empty;

                return splits[_time].ToString().Trim();
            }
        }
    }
}
