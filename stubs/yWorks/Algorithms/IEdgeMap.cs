// Stand-in for yFiles for .NET (not the real library): data providers and edge maps, written from the calls LayoutAlgorithm makes.
using System.Collections.Generic;

namespace yWorks.yFiles.Algorithms
{
    /// <summary>Gives a value for a graph element (null when it has none).</summary>
    public interface IDataProvider
    {
        object Get(object dataHolder);
    }

    /// <summary>A value per edge, read by layout algorithms through IDataProvider.</summary>
    public interface IEdgeMap : IDataProvider
    {
        void Set(object edge, object value);
    }

    /// <summary>IEdgeMap kept in a dictionary.</summary>
    internal sealed class DictionaryEdgeMap : IEdgeMap
    {
        private readonly Dictionary<object, object> _values = new Dictionary<object, object>();

        public object Get(object dataHolder)
        {
            object value;
            return dataHolder != null && _values.TryGetValue(dataHolder, out value) ? value : null;
        }

        public void Set(object edge, object value)
        {
            _values[edge] = value;
        }
    }
}
