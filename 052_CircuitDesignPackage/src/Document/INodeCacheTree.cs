/*
 * Pairs an add and a remove node cache, each with a flag and a clear method, plus a build step.
 */
namespace CircuitDesignPackage.Document {
    public interface INodeCacheTree {
        bool OnAddNodeCache { get; set; }
        bool ClearAddNodeCache();
        void BuildNodeCache();

        bool OnRmvNodeCache { get; set; }
        bool ClearRmvNodeCache();
    }
}
