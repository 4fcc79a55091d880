// Written from its callers because no file of the tree held it: ReportData (052 MFGData.cs, 009
// ReportData.cs) is the only type that names it, and no caller reads a member through it.
namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// Marks a row of manufacturing output (ReportData).
    /// </summary>
    public interface IManufactureEntity
    {
    }
}
