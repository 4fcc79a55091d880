/*
 * Records a PDF zoom-to-fit target: a page number, an id, and the left, bottom, right and top
 * edges of the area to show.
 */
namespace ProjectSystem.IO
{
    public class PdfZoomFitDestination
    {
        public PdfZoomFitDestination(int page, string id, float l, float b, float r, float t)
        {
            this.Page = page;
            this.Id = id;
            this.Left = l;
            this.Bottom = b;
            this.Right = r;
            this.Top = t;
        }

        public int Page { get; set; }
        public string Id { get; set; }
        public float Left { get; set; }
        public float Bottom { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
    }
}
