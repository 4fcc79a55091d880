using System.Collections.Generic;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 토폴로지 부분 클래스 복제 보조 클래스
    /// </summary>
    public class TopologyCopyHelper
    {
        /// <summary>
        /// 토폴로지 아이템의 기본 속성 복제
        /// </summary>
        /// <param name="src">원본</param>
        /// <param name="dst">대상</param>
        public static void SetBaseProperty(TopologyItem src, TopologyItem dst)
        {
            // Base properties come first; the assignment and instruction entries are then added
            // into the existing dst collections.
            ModelCopyHelper.SetBaseProperty(src, dst);
            foreach (KeyValuePair<string, AssignmentInfo> map in src.AssignmentMap)
            {
                // Dictionary.Add throws if dst already holds the same key.
                dst.AssignmentMap.Add(map.Key, new AssignmentInfo(map.Value));
            }
            foreach (ProcessingInstruction instruction in src.ProcessingInstructions)
            {
                dst.ProcessingInstructions.Add(new ProcessingInstruction(instruction));
            }
        }

    }
}
