// Written from its caller because no file of the tree held it: CommonExclusivePrtExcelSaver (053
// Bom/CommonExclusivePrtExcelSaver.cs) asks Enviroment.SearchMultiLanuageKey for the display texts of
// its Excel sheet by key ("Yes" for a used cell, "VirtualPartNumberNoString" for the heading of the
// virtual part number column). No language table of the tree holds these keys, so the texts are the
// English ones chosen for this build; an unknown key is shown as itself.
using System.Collections.Generic;

namespace WiringSystem.Presentor
{
    /// <summary>Display texts of the program by key.</summary>
    public static class Enviroment
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "Yes", "Yes" },
            { "No", "No" },
            { "VirtualPartNumberNoString", "Virtual part number" },
        };

        public static string SearchMultiLanuageKey(string key)
        {
            if (string.IsNullOrEmpty(key)) return string.Empty;
            return Texts.TryGetValue(key, out var text) ? text : key;
        }
    }
}
