// Stand-in for iTextSharp 4.x (not the real library): PdfAnnotation (link annotations), PdfAction (JavaScript actions) and PdfDestination, written from the calls this project makes.
using System;
using System.Collections.Generic;
using PdfSharp.Pdf;

namespace iTextSharp.text.pdf
{
    /// <summary>An action run when a link is clicked.</summary>
    public class PdfAction : PdfObject
    {
        private readonly string m_javaScript;

        private PdfAction(string javaScript)
        {
            m_javaScript = javaScript;
        }

        /// <summary>An action that runs the JavaScript code.</summary>
        public static PdfAction JavaScript(string code, PdfWriter writer)
        {
            if (code == null)
                throw new ArgumentNullException(nameof(code));
            return new PdfAction(code);
        }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            PdfDictionary action = new PdfDictionary(document);
            action.Elements.SetName("/S", "/JavaScript");
            action.Elements.SetString("/JS", m_javaScript);
            return action;
        }
    }

    /// <summary>An annotation of a page; links are made with CreateLink.</summary>
    public class PdfAnnotation : PdfObject
    {
        public static readonly PdfName HIGHLIGHT_NONE = new PdfName("N");

        private readonly Dictionary<string, PdfObject> m_entries = new Dictionary<string, PdfObject>(StringComparer.Ordinal);
        private readonly Rectangle m_rectangle;

        private PdfAnnotation(Rectangle rectangle)
        {
            m_rectangle = rectangle;
        }

        /// <summary>Colour of the annotation border and of its icon.</summary>
        public Color Color { get; set; }

        /// <summary>A link over the rectangle (page coordinates) that runs the action.</summary>
        public static PdfAnnotation CreateLink(PdfWriter writer, Rectangle rectangle, PdfName highlight, PdfAction action)
        {
            if (rectangle == null)
                throw new ArgumentNullException(nameof(rectangle));
            PdfAnnotation annotation = new PdfAnnotation(rectangle);
            annotation.m_entries["/Subtype"] = new PdfName("Link");
            if (highlight != null)
                annotation.m_entries["/H"] = highlight;
            if (action != null)
                annotation.m_entries["/A"] = action;
            return annotation;
        }

        /// <summary>Sets an entry of the annotation dictionary.</summary>
        public void Put(PdfName key, PdfObject value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                m_entries.Remove(key.Value);
            else
                m_entries[key.Value] = value;
        }

        /// <summary>The annotation as a PDFsharp annotation, its rectangle moved by the page origin.</summary>
        internal PdfSharp.Pdf.Annotations.PdfAnnotation ToPdfSharpAnnotation(PdfSharp.Pdf.PdfDocument document, float originX, float originY)
        {
            LinkAnnotation dictionary = new LinkAnnotation(document);
            dictionary.Elements.SetName("/Type", "/Annot");
            foreach (KeyValuePair<string, PdfObject> entry in m_entries)
                dictionary.Elements[entry.Key] = entry.Value.ToPdfItem(document);

            PdfArray rect = new PdfArray(document);
            rect.Elements.Add(new PdfReal(m_rectangle.Left - originX));
            rect.Elements.Add(new PdfReal(m_rectangle.Bottom - originY));
            rect.Elements.Add(new PdfReal(m_rectangle.Right - originX));
            rect.Elements.Add(new PdfReal(m_rectangle.Top - originY));
            dictionary.Elements["/Rect"] = rect;

            if (Color != null)
                dictionary.Color = Color.ToXColor();
            return dictionary;
        }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            return ToPdfSharpAnnotation(document, 0, 0);
        }

        /// <summary>A PDFsharp annotation whose entries are all set from this annotation.</summary>
        private sealed class LinkAnnotation : PdfSharp.Pdf.Annotations.PdfAnnotation
        {
            public LinkAnnotation(PdfSharp.Pdf.PdfDocument document)
                : base(document)
            {
            }
        }
    }

    /// <summary>Where a link or bookmark shows a page; FIT shows the whole page.</summary>
    public class PdfDestination : PdfObject
    {
        public const int FIT = 1;

        public PdfDestination(int type, float left, float bottom, float right, float top)
        {
            if (type != FIT)
                throw new ArgumentOutOfRangeException(nameof(type), "Only FIT destinations are supported.");
            // A FIT destination shows the whole page, so the rectangle is not needed.
        }

        internal PdfIndirectReference Page { get; private set; }

        internal int PageNumber
        {
            get { return Page != null ? Page.PageNumber : 0; }
        }

        /// <summary>The page the destination shows.</summary>
        public void AddPage(PdfIndirectReference page)
        {
            Page = page;
        }

        internal override PdfItem ToPdfItem(PdfSharp.Pdf.PdfDocument document)
        {
            PdfArray array = new PdfArray(document);
            array.Elements.Add(Page.ToPdfItem(document));
            array.Elements.Add(new PdfSharp.Pdf.PdfName("/Fit"));
            return array;
        }
    }
}
