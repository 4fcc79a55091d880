// using Lemonade.Defines; (no file declares this namespace)
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    /// <summary>
    /// Maps names to pen and text decorations. Both dictionaries start empty.
    /// </summary>
    public class GraphicsSet
    {
        public GraphicsSet()
        {
            PenDecorations = new Dictionary<string, PenDecoration>();
            TextDecorations = new Dictionary<string, TextDecoration>();
        }

        /// <summary>
        /// Each source value is passed to a new PenDecoration or TextDecoration, so the
        /// dictionaries themselves are not shared. A null source, or null source dictionaries,
        /// leaves them empty.
        /// </summary>
        public GraphicsSet(GraphicsSet gs) : this()
        {
            if (gs == null) return;

            if (gs.PenDecorations != null)
            {
                foreach (var kvp in gs.PenDecorations)
                {
                    PenDecorations.Add(kvp.Key, new PenDecoration(kvp.Value));
                }
            }

            if (gs.TextDecorations != null)
            {
                foreach (var kvp in gs.TextDecorations)
                {
                    TextDecorations.Add(kvp.Key, new TextDecoration(kvp.Value));
                }
            }
        }

        public Dictionary<string, PenDecoration> PenDecorations { get; set; }
        public Dictionary<string, TextDecoration> TextDecorations { get; set; }
    }
}
