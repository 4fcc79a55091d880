using System;
using System.Collections.Generic;
using System.Linq;
using MongoRepository;
using Lemonade;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Foundation;
using MongoDB.Bson.Serialization.Attributes;

namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 결속체 정보.
    /// </summary>
    [BsonKnownTypes(typeof(Node), typeof(Segment))]
	public abstract class TopologyItem : BaseItem
    {
        protected TopologyItem()
            : base()
        {
            // Keyed by AssignmentInfo.Id.
            m_assignments = new Dictionary<string, AssignmentInfo>();
            ProcessingInstructions = new List<ProcessingInstruction>();
        }

        /// <summary>
        /// 부자재 할당
        /// </summary>
        /// <param name="info">추가할 할당 정보</param>
        /// <returns></returns>
        public bool AddAssignment(AssignmentInfo info)
        {
            // A null info is rejected here, before its Id is read.
            if (info == null) return false;
            return DictionaryUtil.Add(m_assignments, info.Id, info);
        }

        /// <summary>
        /// 부자재 할당 제거
        /// </summary>
        /// <param name="assignmentId">부자재 할당 정보의 식별자</param>
        /// <returns>제거에 성공하면 true, 실패 하면 false</returns>
        public bool RemoveAssignment(string assignmentId)
        {
            return DictionaryUtil.Remove(m_assignments, assignmentId);
        }

        /// <summary>
        /// 부자재 할당 검색
        /// </summary>
        /// <param name="assignmentId">검색할 부자재 할당 정보의 식별자</param>
        /// <returns>검색된 부자재 할당 정보, 없으면 null</returns>
        public AssignmentInfo FindAssignment(string assignmentId)
        {
            // An unknown id returns null.
            if (DictionaryUtil.Contains(m_assignments, assignmentId))   return m_assignments[assignmentId];
            return null;
        }

        /// <summary>
        /// 등록된 부자재 할당 목록
        /// </summary>
        public IEnumerable<AssignmentInfo> Assignments { get { return m_assignments.Values; } }

        /// <summary>
        /// 등록된 부자재 할당 맵
        /// </summary>
        public IDictionary<string, AssignmentInfo> AssignmentMap
        {
            get { return m_assignments; }
            // The setter replaces the dictionary itself, for use when loading from storage.
            set { m_assignments = value; }
        }

        /// <summary>
        /// 기본 전산 지시, 오버라이드 전산 지시
        /// </summary>
        public IList<ProcessingInstruction> ProcessingInstructions { get; set; }

        private IDictionary<string, AssignmentInfo> m_assignments;

    }

}
