/*
 * Stores LibraryInfo records under an integer key, then a string key, plus a string-to-string map;
 * the constructor creates both empty so callers can add entries immediately.
 */
using CircuitDesignPackage.Data;
using System.Collections.Generic;

namespace CircuitDesignMain.Gui.Editor.Library.Data
{
    public class LibraryInfoForType
    {
        private Dictionary<int, Dictionary<string, LibraryInfo>> en;

        private Dictionary<string, string> eo;

        public Dictionary<int, Dictionary<string, LibraryInfo>> LibraryInfoForPage
        {
            get => en;
            set => en = value;
        }

        public Dictionary<string, string> MemRevIds
        {
            get => eo;
            set => eo = value;
        }

        public LibraryInfoForType()
        {
            // Assigning through a setter replaces the whole map rather than merging into it.
            this.LibraryInfoForPage = new Dictionary<int, Dictionary<string, LibraryInfo>>();
            this.MemRevIds = new Dictionary<string, string>();
        }
    }
}
