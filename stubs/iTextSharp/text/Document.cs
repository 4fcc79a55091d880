// Stand-in for iTextSharp 4.x (not the real library): Document, the page sequence of a PDF file, written from the calls this project makes.
using System;
using iTextSharp.text.pdf;

namespace iTextSharp.text
{
    /// <summary>
    /// A PDF document being written. Pages are made as content arrives: NewPage ends the
    /// current page only if something was put on it, and a page takes the PageSize that is
    /// set when it is started. Close writes the file through the PdfWriter.
    /// </summary>
    public class Document
    {
        public Document()
            : this(new Rectangle(595, 842), 36, 36, 36, 36)
        {
        }

        public Document(Rectangle pageSize)
            : this(pageSize, 36, 36, 36, 36)
        {
        }

        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            if (pageSize == null)
                throw new ArgumentNullException(nameof(pageSize));
            PageSize = pageSize;
        }

        /// <summary>Size of the page being written, or of the next page when none is started.</summary>
        public Rectangle PageSize { get; private set; }

        internal PdfWriter Writer { get; set; }

        internal bool IsOpen { get; private set; }

        /// <summary>Size for the pages started from now on.</summary>
        public bool SetPageSize(Rectangle pageSize)
        {
            if (pageSize == null)
                throw new ArgumentNullException(nameof(pageSize));
            PageSize = pageSize;
            return true;
        }

        public void Open()
        {
            if (Writer == null)
                throw new InvalidOperationException("No PdfWriter is attached to the document; call PdfWriter.GetInstance first.");
            IsOpen = true;
        }

        /// <summary>Ends the current page; returns false when it was still empty (nothing is ended then).</summary>
        public bool NewPage()
        {
            if (!IsOpen)
                return false;
            return Writer.EndPage();
        }

        /// <summary>Adds an element to the document flow; a line break only marks the page as used.</summary>
        public bool Add(IElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            if (!IsOpen)
                throw new InvalidOperationException("The document is not open.");
            Writer.EnsurePage();
            return true;
        }

        /// <summary>Ends the last page and writes the PDF file.</summary>
        public void Close()
        {
            if (!IsOpen)
                return;
            IsOpen = false;
            Writer.Finish();
        }
    }
}
