/*
 * Copies the fields shared by model items from a source to a target, for use by copy constructors.
 * SetBaseProperty copies the BaseItem fields. SetPartAssignmentProperty calls it, then copies the
 * PartAssignment fields: it rebuilds each associated assignment and copies its item through the
 * virtual Copy, and rebuilds installation instructions through their copy constructors.
 * CopyStrings turns null into an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;

namespace WiringSystem.Model
{
    /// <summary>
    /// 모델 복사 지원 유틸리티 클래스
    /// </summary>
    public class ModelCopyHelper
    {
        /// <summary>
        /// 기본 속성 복제
        /// </summary>
        /// <param name="src">from</param>
        /// <param name="dst">to</param>
        public static void SetBaseProperty(BaseItem src, BaseItem dst)
        {
            // Copying the Id replaces the fresh id the target got in the BaseItem constructor, so
            // a copy and its source share one Id.
            dst.Id = src.Id;    //! 원본 모델의 Id도 유지한다.
            dst.Alias = src.Alias;
            // Each entry becomes a new CustomAttribute object in the target's own map, not a
            // shared reference to the source object.
            foreach (CustomAttribute attr in src.Attributes)
            {
                dst.AddAttribute(new CustomAttribute(attr));
            }
            
            // Category and MaterialType are not copied; the target keeps its own values, which is
            // why copy constructors such as Node's set Category again.
            dst.Name = src.Name;
            dst.OptionExpression = new OptionExpression(src.OptionExpression);
            dst.OptionExpressionId = src.OptionExpressionId;
            dst.GroupNo = src.GroupNo;
        }

        /// <summary>
        /// PartAssignment 속성 복제
        /// </summary>
        /// <param name="srcPa">from</param>
        /// <param name="dstPa">to</param>
        public static void SetPartAssignmentProperty(PartAssignment srcPa, PartAssignment dstPa)
        {
            SetBaseProperty(srcPa, dstPa);

            dstPa.PartNumber = srcPa.PartNumber;
            dstPa.AssemblyAssignmentId = srcPa.AssemblyAssignmentId;
            dstPa.PartId = srcPa.PartId;

            foreach (KeyValuePair<string, AssignmentInfo> map in srcPa.AssociatedPartAssignments)
            {
                // The AssignmentInfo is rebuilt from the key and category, and its item is copied
                // only when one is present.
                AssignmentInfo copyAssignment = new AssignmentInfo(map.Key, map.Value.Category);
                if (map.Value.AssignmentItem != null)
                {
                    // Calls the subclass override of Copy; a type that keeps the base Copy leaves
                    // a null AssignmentItem in the copy.
                    copyAssignment.AssignmentItem = map.Value.AssignmentItem.Copy();
                }

                dstPa.AssociatedPartAssignments.Add(map.Key, copyAssignment);
            }

            foreach (InstallationInstruction instruction in srcPa.InstallationInstructions)
            {
                dstPa.InstallationInstructions.Add(new InstallationInstruction(instruction));
            }

            dstPa.Description = srcPa.Description;
            // IncludeBOM is copied last along with Description, so these target values match the
            // source after the call.
            dstPa.IncludeBOM = srcPa.IncludeBOM;
        }

        /// <summary>
        /// 문자열 리스트 복제
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<string> CopyStrings(IEnumerable<string> ids)
        {
            // A null input gives an empty list. Otherwise ToList makes a new list, so the result
            // never aliases the caller's collection.
            if (ids == null) return new List<string>();
            return ids.ToList();
        }
    }
}
