/*
 * A symbol node's settable parent id and name.
 */
namespace CircuitDesignPackage.Document {
    public interface ISymbolNode {
        string ParentId { get; set; }
        string Name { get; set; }
    }
}
