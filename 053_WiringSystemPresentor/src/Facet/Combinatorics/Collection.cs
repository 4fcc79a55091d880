using System;
using System.Collections;
using System.Collections.Generic;

namespace Facet.Combinatorics
{
  /// <summary>
  /// Type of combination/variation generation.
  /// </summary>
  public enum GenerateOption
  {
    /// <summary>
    /// Creates variations without repetitions.
    /// </summary>
    WithoutRepetition,
    
    /// <summary>
    /// Creates variations with repetitions.
    /// </summary>
    WithRepetition
  }
	
  /// <summary>
  /// Enumerates each generated arrangement as a list and reports its size and settings without
  /// generating them.
  /// </summary>
  internal interface IMetaCollection<T> : IEnumerable<IList<T>>
  {
    /// <summary>
    /// Count of elements within the collection if we call GetEnumerator.
    /// </summary>
    Int64 Count { get; }

    /// <summary>
    /// Type of combination/variation generation.
    /// </summary>
    GenerateOption Type { get; }

    /// <summary>
    /// Gets the length of the upper index.
    /// </summary>
    Int32 UpperIndex { get; }

    /// <summary>
    /// Gets the length of the lower index.
    /// </summary>
    Int32 LowerIndex { get; }
  }
}
