/*
 * Holds the settings of one text search, its flags, keyword and location, together with a map of
 * keywords, each stored with the value 0 when first added.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Misc
{
    public class SearchOptions
    {
        public SearchOptions()
        {
            SeparateUpperLowerChar = false;
            EntireMatch = false;
            SearchKeyword = string.Empty;
            SearchLocation = SearchLocation.CurrentDiagram;
            PreFindSearchKeywords = new Dictionary<string, int>();
        }

        public bool SeparateUpperLowerChar { get; set; }
        public bool EntireMatch { get; set; }
        public string SearchKeyword { get; set; }
        public SearchLocation SearchLocation { get; set; }
        public Dictionary<string, int> PreFindSearchKeywords { get; set; }

        /// <summary>
        /// Adds keyword only when absent and returns true; a duplicate returns false and keeps its
        /// stored value.
        /// </summary>
        public bool AddPreFindSearchKeyword(string keyword)
        {
            if (!PreFindSearchKeywords.ContainsKey(keyword))
            {
                PreFindSearchKeywords.Add(keyword, 0);
                return true;
            }
            return false;
        }
    }
}
