/*
 * Bundles a Usage, a SchmConn and a ShareConn with a list of iTextSharp rectangles, created empty
 * in the constructor, for collecting the click areas of a PDF link.
 */
using iTextSharp.text;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;


namespace ProjectSystem.IO
{
  public class PdfGoToLink
  {
    public PdfGoToLink(Usage u, SchmConn s, ShareConn sc)
    {
      Usage = u;
      SchmConn = s;
      ShareConn = sc;
      ClickRects = new List<Rectangle>();
    }
    public Usage Usage { get; set; }
    public SchmConn SchmConn { get; set; }
    public ShareConn ShareConn { get; set; }
    public List<Rectangle> ClickRects { get; set; }
  }
}
