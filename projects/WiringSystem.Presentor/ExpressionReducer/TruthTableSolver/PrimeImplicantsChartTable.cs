// Written from its caller because no file of the tree held it: Format.formatOutput (053
// ExpressionReducer/TruthTableSolver/Format.cs) builds the prime implicant chart of a Quine-McCluskey
// reduction from the minterms and the prime implicants (value and "sub" bits, a set sub bit being a
// removed variable), then formats the essential primes and the minimum covers of the rest; it joins
// several covers with "OR" when all possible solutions are asked for.
using System.Collections.Generic;
using System.Linq;

namespace ExpressionReducer.TruthTableSolver
{
    /// <summary>
    /// Prime implicant chart: which prime implicant covers which minterm, the essential primes and
    /// the smallest sets of the other primes that cover what the essential ones leave.
    /// </summary>
    public class PrimeImplicantsChartTable
    {
        private readonly List<int> m_essential = new List<int>();
        private readonly List<List<int>> m_minimumCombinations = new List<List<int>>();

        /// <param name="values">The minterms to cover.</param>
        /// <param name="primeValues">Value bits of each prime implicant.</param>
        /// <param name="primeSubs">Removed-variable bits of each prime implicant.</param>
        /// <param name="oneSolutionOrAllPossible">0 keeps the first minimum cover, any other value keeps all minimum covers.</param>
        public PrimeImplicantsChartTable(int[] values, List<int> primeValues, List<int> primeSubs, int oneSolutionOrAllPossible)
        {
            int primeCount = primeValues.Count;
            var minterms = values.Distinct().ToList();

            // A minterm covered by exactly one prime makes that prime essential.
            foreach (int m in minterms)
            {
                var covering = Enumerable.Range(0, primeCount).Where(p => Covers(primeValues[p], primeSubs[p], m)).ToList();
                if (covering.Count == 1 && !m_essential.Contains(covering[0])) m_essential.Add(covering[0]);
            }
            m_essential.Sort();

            var left = minterms.Where(m => !m_essential.Any(p => Covers(primeValues[p], primeSubs[p], m))).ToList();
            if (left.Count == 0) return;

            var candidates = Enumerable.Range(0, primeCount)
                .Where(p => !m_essential.Contains(p) && left.Any(m => Covers(primeValues[p], primeSubs[p], m))).ToList();

            // Smallest covers first: the first size that covers everything left gives the answer.
            for (int size = 1; size <= candidates.Count && m_minimumCombinations.Count == 0; size++)
            {
                foreach (var combination in Combinations(candidates, size))
                {
                    if (!left.All(m => combination.Any(p => Covers(primeValues[p], primeSubs[p], m)))) continue;
                    m_minimumCombinations.Add(combination);
                    if (oneSolutionOrAllPossible == 0) break;
                }
            }
        }

        /// <summary>Indexes of the essential prime implicants, in ascending order.</summary>
        public List<int> getEssentialPrimesIndexs()
        {
            return new List<int>(m_essential);
        }

        /// <summary>
        /// The minimum covers of the minterms the essential primes leave, each a list of prime
        /// indexes; empty when the essential primes cover everything.
        /// </summary>
        public List<List<int>> getMinimumeCompinationOfNonEssentialTable()
        {
            return m_minimumCombinations.Select(c => new List<int>(c)).ToList();
        }

        private static bool Covers(int value, int sub, int minterm)
        {
            return (minterm & ~sub) == (value & ~sub);
        }

        private static IEnumerable<List<int>> Combinations(List<int> items, int size)
        {
            var index = Enumerable.Range(0, size).ToArray();
            while (true)
            {
                yield return index.Select(i => items[i]).ToList();
                int k = size - 1;
                while (k >= 0 && index[k] == items.Count - size + k) k--;
                if (k < 0) yield break;
                index[k]++;
                for (int j = k + 1; j < size; j++) index[j] = index[j - 1] + 1;
            }
        }
    }
}
