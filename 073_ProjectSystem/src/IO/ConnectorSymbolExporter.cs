/*
 * Captures an app, a symbol document with its id, and a destination path at construction; Do takes
 * no arguments and reports success by returning true.
 */
using CircuitDesignPackage.Document;

namespace ProjectSystem.IO
{
  public class ConnectorSymbolExporter
  {
    public const string Extension = "csf";

    private readonly IApp _app;
    private readonly SymbolDocument _csd;
    private readonly string _id;
    private readonly string _fileName;

    public ConnectorSymbolExporter(IApp app, SymbolDocument csd, string fullPath)
    {
      _id = csd.Id;
      _app = app;
      _csd = csd;
      _fileName = fullPath;
    }

    public bool Do()
    {
      return true;
    }
  }
}
