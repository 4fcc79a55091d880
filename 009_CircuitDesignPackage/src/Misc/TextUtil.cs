/*
 * Declares two data types. SymbolXmlMatchTable is a set of public string fields with no behaviour,
 * all null until assigned. StringSplitInfo pairs one text piece with an integer count.
 */
using System;
using System.Windows.Forms;
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex;

 

namespace CircuitDesignPackage.Misc
{
    public class SymbolXmlMatchTable
    {
        public string XmlObjId;
        public string XmlSymbolId;
        public string LibraryId;
        public string Series;
        public string VendorPartnumber;
        public string CustomerPartnumber;
        public string Type;
        public string SubType;
    }
    public class StringSplitInfo
    {
        /// <summary>
        /// There is no parameterless constructor, so both values must be supplied at creation; the
        /// setters still allow later change.
        /// </summary>
        public StringSplitInfo(string singleTxt, int nextNewLineCount) { SingleText = singleTxt; NextNewLineCount = nextNewLineCount; }
        private string _single;
        public string SingleText
        {
            get { return _single; }
            set { _single = value; }
        }
        private int _next;
        public int NextNewLineCount
        {
            get { return _next; }
            set { _next = value; }
        }
    }
}
