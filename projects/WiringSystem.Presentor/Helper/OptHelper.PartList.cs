// Written from its callers because no file of the tree held it: BOMHelper.GetCompressDic (053
// Bom/BOMHelper.CircuitUnions.cs) and LocBOMResultForm (053 Gui/LocBOMResultForm.cs, "the deny list from the
// master BOM's PartList") pass its result to PartListOfCases, which reads each entry as a group of
// option codes joined by ',' of which exactly one is on in every valid combination (PartListOfCases
// adds the TA8,TD2,TA9,TD3 group itself the same way). The option rules that 053 names through
// Helper.OptHelper are CircuitDesignPackage.Misc.OptHelper's, which this class derives from.
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Helper
{
    public class OptHelper : CircuitDesignPackage.Misc.OptHelper
    {
        /// <summary>
        /// The mutually exclusive option groups of a master BOM: options that occur together in the
        /// option cases (OptionFair) of its part numbers, where every case that holds all of them has
        /// exactly one of them on. Each group is given as its codes in order, joined by ','.
        /// </summary>
        public static List<string> GetExclusiveOptList(IList<PartList> partLists)
        {
            var result = new List<string>();
            if (partLists == null) return result;

            List<Dictionary<string, bool>> cases = partLists.Where(pl => pl != null && pl.OptionFair != null)
                .SelectMany(pl => pl.OptionFair).Where(c => c != null).ToList();
            List<string> options = cases.SelectMany(c => c.Keys).Distinct().OrderBy(o => o).ToList();

            var grouped = new HashSet<string>();
            foreach (string first in options)
            {
                if (grouped.Contains(first)) continue;
                var group = new List<string> { first };
                foreach (string other in options)
                {
                    if (other == first || grouped.Contains(other)) continue;
                    if (group.All(member => AreExclusive(cases, member, other))) group.Add(other);
                }
                if (group.Count < 2 || !ExactlyOneOn(cases, group)) continue;

                foreach (string member in group) grouped.Add(member);
                result.Add(string.Join(",", group));
            }
            return result;
        }

        /// <summary>True when some case holds both options and no case has both on.</summary>
        private static bool AreExclusive(List<Dictionary<string, bool>> cases, string a, string b)
        {
            bool together = false;
            foreach (var c in cases)
            {
                if (!c.ContainsKey(a) || !c.ContainsKey(b)) continue;
                together = true;
                if (c[a] && c[b]) return false;
            }
            return together;
        }

        /// <summary>True when every case that holds all the options has exactly one of them on.</summary>
        private static bool ExactlyOneOn(List<Dictionary<string, bool>> cases, List<string> group)
        {
            foreach (var c in cases)
            {
                if (!group.All(c.ContainsKey)) continue;
                if (group.Count(o => c[o]) != 1) return false;
            }
            return true;
        }
    }
}
