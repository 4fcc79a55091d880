using MsgPack.Serialization;
using System.Collections.Generic;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// Exchange 에서 각 CD Project에 등록된 프로젝트 ID list
    /// </summary>
    public class OpenProjectList
    {
        Dictionary<string, string> _projects;
        /// <summary>
        /// Key 1 fixes the serialized layout.
        /// </summary>
        [MessagePackMember(1)]
        public Dictionary<string, string> Projects
        {
            get { return _projects; }
            set { _projects = value; }
        }

        public OpenProjectList()
        {
            // Starts empty so callers can add without a null check.
            Projects = new Dictionary<string, string>();
        }
    }
}
