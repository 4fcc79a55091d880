// Stand-in for iTextSharp 4.x (not the real library): the PDF objects the callers build (PdfObject, PdfName, PdfBorderArray, PdfIndirectReference), written from the calls this project makes.
using System;
using System.Globalization;
using PdfSharp.Pdf;

namespace iTextSharp.text.pdf
{
    /// <summary>A PDF object that can be put into a dictionary such as an annotation.</summary>
    public abstract class PdfObject
    {
        internal abstract PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document);
    }

    /// <summary>A PDF name such as /Border.</summary>
    public class PdfName : PdfObject
    {
        public static readonly PdfName BORDER = new PdfName("Border");

        internal PdfName(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A name cannot be empty.", nameof(name));
            Value = name[0] == '/' ? name : "/" + name;
        }

        /// <summary>The name with its leading slash.</summary>
        internal string Value { get; private set; }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            return new PdfSharp.Pdf.PdfName(Value);
        }
    }

    /// <summary>The border of an annotation: horizontal and vertical corner radius and width.</summary>
    public class PdfBorderArray : PdfObject
    {
        private readonly float[] m_values;

        public PdfBorderArray(float hRadius, float vRadius, float width)
        {
            m_values = new[] { hRadius, vRadius, width };
        }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            PdfArray array = new PdfArray(document);
            foreach (float value in m_values)
                array.Elements.Add(new PdfReal(value));
            return array;
        }
    }

    /// <summary>A reference to a page of the document, by page number (from 1).</summary>
    public class PdfIndirectReference : PdfObject
    {
        internal PdfIndirectReference(int pageNumber)
        {
            PageNumber = pageNumber;
        }

        internal int PageNumber { get; private set; }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            if (PageNumber < 1 || PageNumber > document.Pages.Count)
                throw new InvalidOperationException("The document has no page " + PageNumber.ToString(CultureInfo.InvariantCulture) + ".");
            return document.Pages[PageNumber - 1].Reference;
        }
    }
}
