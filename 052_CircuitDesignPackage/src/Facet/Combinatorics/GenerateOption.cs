/*
 * Chooses whether generation allows repetition. It also declares the internal collection contract,
 * which reports its count as a long, its option and its upper and lower index.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Facet.Combinatorics {
    public enum GenerateOption {
        WithoutRepetition,
        WithRepetition
    }

    internal interface IMetaCollection<T> : IEnumerable<IList<T>> {
        long Count{ get; }
        GenerateOption Type { get; }
        int UpperIndex { get; }
        int LowerIndex { get; }
    }
}
