using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    /// <summary>
    /// Access and canvas colour settings, stored as an entity with its own id.
    /// </summary>
    public class UserConstraint : MongoRepository.IEntity
    {
        public UserConstraint()
        {
            // A fresh id is assigned here, and both maps start empty rather than null.
            Id = Generator.NewId();
            NoLimitUserAccess = false;
            ParticipantUsers = new Dictionary<string, int>();
            CanvasColorKeyPerUsers = new Dictionary<string, string>();
        }

        public string Id { get; set; }

        public bool NoLimitUserAccess { get; set; } // true : user 들의 접속 제한 없음, false : CheckingUser 만 접속 가능

        /// <summary>
        /// key : user id, value : 0/1 -> enable/prevent
        /// </summary>
        public Dictionary<string, int> ParticipantUsers { get; set; }

        /// <summary>
        /// key : user id, value : canvas color key
        /// </summary>
        public Dictionary<string, string> CanvasColorKeyPerUsers { get; set; }
    }
}
