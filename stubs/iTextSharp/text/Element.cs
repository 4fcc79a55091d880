// Stand-in for iTextSharp 4.x (not the real library): Element alignment values, IElement and Chunk, written from the calls this project makes.
namespace iTextSharp.text
{
    /// <summary>Something that can be added to a Document.</summary>
    public interface IElement
    {
    }

    /// <summary>Alignment values shared by the elements.</summary>
    public static class Element
    {
        public const int ALIGN_LEFT = 0;
    }

    /// <summary>A piece of text of the document flow; NEWLINE is a line break.</summary>
    public class Chunk : IElement
    {
        public static readonly Chunk NEWLINE = new Chunk("\n");

        internal Chunk(string content)
        {
            Content = content ?? string.Empty;
        }

        internal string Content { get; private set; }
    }
}
