using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using MongoRepository;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// This class manage the version control of wires.
    /// </summary>
    public class RevisionManager : IEntity
    {
        public RevisionManager()
        {
            // Each new instance gets a fresh ObjectId string, and the text fields start empty
            // rather than null.
            this.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            Action = String.Empty;
            OriginId = String.Empty;
            CopiedId = String.Empty;
            Author = String.Empty;
            Description = String.Empty;
            Date = String.Empty;
        }

        /// <summary>
        /// MessagePack member ids fix each field's place in the stored form, so keep them stable.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        /// <summary>
        /// Action: "Add", "Inherit"
        /// </summary>
        public string Action { get; set; }
        [MessagePackMember(3)]
        /// <summary>
        /// ID of the spec to be inherited
        /// </summary>
        public string OriginId { get; set; }
        [MessagePackMember(4)]
        /// <summary>
        /// ID of specs inherited or added
        /// </summary>
        public string CopiedId { get; set; }
        [MessagePackMember(5)]
        public string Author { get; set; }
        [MessagePackMember(6)]
        public string Description { get; set; }
        [MessagePackMember(7)]
        public string Date { get; set; }
    }

    /// <summary>
    /// This symbols manager the history of a diagram.
    /// </summary>
#if DUPLICATE_COPY // HistoryManager builds from 052_CircuitDesignPackage/src/Manager/HistoryManager.cs
    public class HistoryManager : ICircuitEntity
    {
        #region Private Declaration
        /// <summary>
        /// The labels and the comma are all split points, so splitting an entry keeps only the
        /// field values and the single spaces between them.
        /// </summary>
        private static string[] _spCode = new string[] { ",", "Diagram:", "Name:", "Id:", "Save time:" };
        /// <summary>
        /// Splitting "Diagram: D1, Name: Bob, Id: U7, Save time: 10:30" yields " D1", " ", " Bob",
        /// " ", " U7", " ", " 10:30", so the id is piece 4 and the time is piece 6. An empty field
        /// still leaves a space piece, but a comma or label inside a field shifts these indices.
        /// </summary>
        private static int _id = 4;
        private static int _time = 6;
        #endregion

        #region Constructor
        public HistoryManager()
        {
            this.Id = String.Empty;
            this.SaveTimes = new List<string>();
        }
        #endregion

        #region Public Properties
        [MsgPack.Serialization.MessagePackMemberAttribute(1)]
        public String Id { get; set; }
        [MsgPack.Serialization.MessagePackMemberAttribute(2)]
        public List<string> SaveTimes { get; set; }

        /// <summary>
        /// Adds the user's save time to the history list.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="user"></param>
        /// <param name="time"></param>
        public void SetSaveTime(String diagram, SzUser user, String time)
        {
            // A null user adds no entry.
            if (user == null)
                return;
            this.SetSaveTime(diagram, user.Name, user.Id, time);
        }

        public void SetSaveTime(String diagram, String name, String userId, String time)
        {
            // LastUserId and LastTime parse this text back, so the labels, their order and the ",
            // " separators must stay in step with _spCode, _id and _time.
            SaveTimes.Add("Diagram: " + diagram + ", Name: " + name + ", Id: " + userId + ", Save time: " + time);
        }

        public String LastHistory
        {
            get
            {
                if (SaveTimes.Count == 0)
                    return "";
                return SaveTimes.Last();
            }
        }

        public String LastUserId
        {
            get
            {
                if (SaveTimes.Count == 0)
                    return String.Empty;
                var temp = SaveTimes.Last();
                var list = temp.Split(_spCode, StringSplitOptions.RemoveEmptyEntries);
                // Too few pieces give an empty string instead of an index error.
                if (list.Count() <= _id)
                    return String.Empty;

                return list[_id].ToString().Trim();
            }
        }

        public String LastTime
        {
            get
            {
                if (SaveTimes.Count == 0)
                    return String.Empty;
                var temp = SaveTimes.Last();
                var list = temp.Split(_spCode, StringSplitOptions.RemoveEmptyEntries);
                if (list.Count() <= _time)
                    return String.Empty;

                return list[_time].ToString().Trim();
            }
        }

        #endregion
    }
#endif
}
