// Written from its callers because no file of the tree held it: the tree keeps only GenerateOption and
// IMetaCollection of the "Facet.Combinatorics" library (053 Facet/Combinatorics/Collection.cs), while
// FindHelper.CostPositionAndCircuitHighlight.cs and OptionBom/CreateHsgBomListByOptions.cs enumerate new Combinations<T>(values, k)
// as lists: every choice of k of the values, each once, in the order of the values (FindHelper.CostPositionAndCircuitHighlight.cs
// counts on size 0 giving the one empty choice).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Facet.Combinatorics
{
    /// <summary>
    /// The combinations of LowerIndex elements out of the given values (UpperIndex of them), without
    /// or with repetition, enumerated in lexicographic order of the value positions.
    /// </summary>
    public class Combinations<T> : IMetaCollection<T>
    {
        private readonly List<T> m_values;
        private readonly int m_lowerIndex;
        private readonly GenerateOption m_type;

        public Combinations(IList<T> values, int lowerIndex)
            : this(values, lowerIndex, GenerateOption.WithoutRepetition)
        {
        }

        public Combinations(IList<T> values, int lowerIndex, GenerateOption type)
        {
            m_values = new List<T>(values);
            m_lowerIndex = lowerIndex;
            m_type = type;
        }

        public long Count
        {
            get
            {
                int n = UpperIndex, k = LowerIndex;
                if (m_type == GenerateOption.WithRepetition) n = n + k - 1;
                if (k < 0 || k > n) return k == 0 ? 1 : 0;
                long result = 1;
                for (int i = 1; i <= k; i++) result = result * (n - k + i) / i;
                return result;
            }
        }

        public GenerateOption Type
        {
            get { return m_type; }
        }

        public int UpperIndex
        {
            get { return m_values.Count; }
        }

        public int LowerIndex
        {
            get { return m_lowerIndex; }
        }

        public IEnumerator<IList<T>> GetEnumerator()
        {
            int n = m_values.Count, k = m_lowerIndex;
            if (k < 0) yield break;
            if (k == 0)
            {
                yield return new List<T>();
                yield break;
            }
            if (n == 0 || (k > n && m_type == GenerateOption.WithoutRepetition)) yield break;

            bool repeat = m_type == GenerateOption.WithRepetition;
            var index = new int[k];
            for (int i = 0; i < k; i++) index[i] = repeat ? 0 : i;
            while (true)
            {
                var item = new List<T>(k);
                foreach (int i in index) item.Add(m_values[i]);
                yield return item;

                // Advance the rightmost position that can still move, then reset the ones after it.
                int p = k - 1;
                while (p >= 0 && index[p] == (repeat ? n - 1 : n - k + p)) p--;
                if (p < 0) yield break;
                index[p]++;
                for (int j = p + 1; j < k; j++) index[j] = repeat ? index[p] : index[j - 1] + 1;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
