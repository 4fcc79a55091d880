// Stand-in for iTextSharp 4.x (not the real library): PdfWriter, which writes a Document to a stream through PDFsharp, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace iTextSharp.text.pdf
{
    /// <summary>
    /// Writes the pages of a Document into a PDFsharp document and saves it to the stream
    /// when the Document is closed. Drawing goes through DirectContent.
    /// </summary>
    public class PdfWriter
    {
        private readonly Document m_document;
        private readonly Stream m_stream;
        private readonly PdfSharp.Pdf.PdfDocument m_pdf = new PdfSharp.Pdf.PdfDocument();
        private readonly List<KeyValuePair<string, PdfDestination>> m_destinations = new List<KeyValuePair<string, PdfDestination>>();
        private readonly PdfContentByte m_directContent;
        private PdfPage m_page;
        private XGraphics m_graphics;
        private Rectangle m_pageRectangle;
        private bool m_finished;

        private PdfWriter(Document document, Stream stream)
        {
            m_document = document;
            m_stream = stream;
            m_directContent = new PdfContentByte(this);
        }

        /// <summary>Attaches a writer to the document; the PDF goes to the stream, which is closed with the document.</summary>
        public static PdfWriter GetInstance(Document document, Stream stream)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            PdfWriter writer = new PdfWriter(document, stream);
            document.Writer = writer;
            return writer;
        }

        /// <summary>The drawing surface of the current page.</summary>
        public PdfContentByte DirectContent
        {
            get { return m_directContent; }
        }

        /// <summary>Size of the current page.</summary>
        public Rectangle PageSize
        {
            get { return m_pageRectangle ?? m_document.PageSize; }
        }

        /// <summary>
        /// Bookmarks: a list of Hashtables with "Title", "Action" ("GoTo") and "Page"
        /// ("number XYZ left top zoom" or "number Fit"), written when the document is closed.
        /// </summary>
        public IList Outlines { get; set; }

        /// <summary>Setting false starts the current page though nothing is drawn on it, so that it is written.</summary>
        public bool PageEmpty
        {
            get { return m_page == null; }
            set { if (!value) EnsurePage(); }
        }

        /// <summary>Adds the annotation to the current page.</summary>
        public void AddAnnotation(PdfAnnotation annotation)
        {
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            EnsurePage();
            m_page.Annotations.Add(annotation.ToPdfSharpAnnotation(m_pdf, m_pageRectangle.Left, m_pageRectangle.Bottom));
        }

        /// <summary>A reference to page number (from 1); the page may be written later.</summary>
        public PdfIndirectReference GetPageReference(int page)
        {
            if (page < 1)
                throw new ArgumentOutOfRangeException(nameof(page), "Page numbers start at 1.");
            return new PdfIndirectReference(page);
        }

        /// <summary>Ends the document if Document.Close has not done so.</summary>
        public void Close()
        {
            Finish();
        }

        /// <summary>Number of the current page (from 1), starting it if needed.</summary>
        internal int CurrentPageNumber
        {
            get
            {
                EnsurePage();
                return m_pdf.Pages.Count;
            }
        }

        /// <summary>Graphics of the current page, in PDF page coordinates (origin lower left, y up).</summary>
        internal XGraphics Graphics
        {
            get
            {
                EnsurePage();
                return m_graphics;
            }
        }

        internal void AddLocalDestination(string name, PdfDestination destination)
        {
            m_destinations.Add(new KeyValuePair<string, PdfDestination>(name, destination));
        }

        /// <summary>Starts a page with the document's page size unless one is open.</summary>
        internal void EnsurePage()
        {
            if (m_finished)
                throw new InvalidOperationException("The document is closed.");
            if (!m_document.IsOpen)
                throw new InvalidOperationException("The document is not open.");
            if (m_page != null)
                return;

            m_pageRectangle = m_document.PageSize;
            m_page = m_pdf.AddPage();
            m_page.Width = XUnit.FromPoint(m_pageRectangle.Width);
            m_page.Height = XUnit.FromPoint(m_pageRectangle.Height);
            m_graphics = XGraphics.FromPdfPage(m_page);
            // PDFsharp draws from the upper left with y downwards; iTextSharp callers give PDF
            // coordinates (lower left, y upwards) relative to the page rectangle's origin.
            m_graphics.TranslateTransform(0, m_pageRectangle.Height);
            m_graphics.ScaleTransform(1, -1);
            m_graphics.TranslateTransform(-m_pageRectangle.Left, -m_pageRectangle.Bottom);
            m_directContent.ResetState();
        }

        /// <summary>Ends the current page; false when no page was started.</summary>
        internal bool EndPage()
        {
            if (m_page == null)
                return false;
            m_graphics.Dispose();
            m_graphics = null;
            m_page = null;
            m_pageRectangle = null;
            return true;
        }

        /// <summary>Ends the last page, adds destinations and bookmarks, and saves the file to the stream.</summary>
        internal void Finish()
        {
            if (m_finished)
                return;
            if (m_pdf.Pages.Count == 0 && m_document.IsOpen)
                EnsurePage();
            EndPage();
            m_finished = true;

            foreach (KeyValuePair<string, PdfDestination> entry in m_destinations)
            {
                int pageNumber = entry.Value.PageNumber;
                if (pageNumber >= 1 && pageNumber <= m_pdf.Pages.Count)
                    m_pdf.AddNamedDestination(entry.Key, pageNumber, PdfNamedDestinationParameters.CreateFit());
            }
            if (Outlines != null)
                AddOutlines();

            m_pdf.Save(m_stream, true);
        }

        private void AddOutlines()
        {
            foreach (object item in Outlines)
            {
                Hashtable bookmark = item as Hashtable;
                if (bookmark == null)
                    continue;
                string title = bookmark["Title"] as string ?? string.Empty;
                string page = bookmark["Page"] as string;
                if (string.IsNullOrEmpty(page))
                    continue;

                string[] parts = page.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int pageNumber;
                if (!int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out pageNumber)
                    || pageNumber < 1 || pageNumber > m_pdf.Pages.Count)
                    continue;

                PdfPage target = m_pdf.Pages[pageNumber - 1];
                PdfOutline outline = m_pdf.Outlines.Add(title, target);
                if (parts.Length > 1 && string.Equals(parts[1], "XYZ", StringComparison.OrdinalIgnoreCase))
                {
                    outline.PageDestinationType = PdfPageDestinationType.Xyz;
                    outline.Left = Number(parts, 2);
                    outline.Top = Number(parts, 3);
                    double? zoom = Number(parts, 4);
                    outline.Zoom = zoom.HasValue && zoom.Value > 0 ? zoom : null;
                }
                else
                {
                    outline.PageDestinationType = PdfPageDestinationType.Fit;
                }
            }
        }

        private static double? Number(string[] parts, int index)
        {
            double value;
            if (index < parts.Length && double.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return null;
        }
    }
}
