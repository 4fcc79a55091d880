/*
 * Serializable record that pairs a project id with a list of design ids, stored under MessagePack
 * keys 10 and 11.
 */
using System.Collections.Generic;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class BuildListDB : CircuitDocument
    {
        public BuildListDB()
        {
            ProjectId = string.Empty;
            DesignIds = new List<string>();
        }
        public BuildListDB(string prjId)

        {
            ProjectId = prjId;
            DesignIds = new List<string>();
        }
        /// <summary>
        /// Keeps the caller's list instance, so later changes to dgnIds show up in DesignIds.
        /// </summary>
        public BuildListDB(string prjId, List<string> dgnIds)
        {
            ProjectId = prjId;
            DesignIds = dgnIds;
        }
        [MessagePackMember(10)]
        public string ProjectId { get; set; }

        [MessagePackMember(11)]
        public List<string> DesignIds { get; set; }
    }
}
