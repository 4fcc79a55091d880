/*
 * Holds one PDF link record: a usage, a schematic connection and a share connection given at
 * construction, plus a list of iTextSharp rectangles for the clickable areas. All four are plain
 * get/set properties.
 */
using iTextSharp.text;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using System.Collections.Generic;

namespace ProjectSystem.IO
{
    public class PdfGoToLink
    {
        #region property

        Usage _usage;
        public Usage Usage
        {
            get { return _usage; }
            set { _usage = value; }
        }

        SchmConn _schmConn;
        public SchmConn SchmConn
        {
            get { return _schmConn; }
            set { _schmConn = value; }
        }
        ShareConn _shareConn;
        public ShareConn ShareConn
        {
            get { return _shareConn; }
            set { _shareConn = value; }
        }

        List<Rectangle> _clickRects;
        public List<Rectangle> ClickRects
        {
            get { return _clickRects; }
            set { _clickRects = value; }
        }
        #endregion
        #region initialize

        public PdfGoToLink(Usage u, SchmConn s, ShareConn sc)
        {
            this.Usage     = u;
            this.SchmConn  = s;
            this.ShareConn = sc;

            // The rectangle list starts empty, so callers can add areas right away; the setter can
            // still replace it.
            this.ClickRects = new List<Rectangle>();
        }
        #endregion
    }
}
