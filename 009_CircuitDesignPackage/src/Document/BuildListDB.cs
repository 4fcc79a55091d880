/*
 * A CircuitDocument that records a project id and a list of design ids, serialized as MessagePack
 * members 10 and 11.
 */
using System.Collections.Generic;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class BuildListDB : CircuitDocument
    {
        private string prjId;
        [MessagePackMember(10)]
        public string ProjectId
        {
            get { return prjId; }
            set { prjId = value; }
        }

        private List<string> dgnIds;
        [MessagePackMember(11)]
        public List<string> DesignIds
        {
            get { return dgnIds; }
            set { dgnIds = value; }
        }

        public BuildListDB()
        {
            this.ProjectId = string.Empty;
            this.DesignIds = new List<string>();
        }
        public BuildListDB(string prjId)
        {
            this.ProjectId = prjId;
            this.DesignIds = new List<string>();
        }
        /// <summary>
        /// The list passed in is stored as it is, not copied, so later changes the caller makes to
        /// it show up in DesignIds.
        /// </summary>
        public BuildListDB(string prjId, List<string> dgnIds)
        {
            this.ProjectId = prjId;
            this.DesignIds = dgnIds;
        }
    }
}
