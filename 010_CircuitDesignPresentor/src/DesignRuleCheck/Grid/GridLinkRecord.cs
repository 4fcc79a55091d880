/*
 * Holds a grid sentence with its square brackets stripped, plus a one-entry word list and style
 * map. Parse keeps the raw, unstripped sentence as the only word and stores the first supplied
 * style under key 0.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.DesignRuleCheck.Grid
{
    public class GridLinkRecord
    {
        private readonly List<GridLinkItem> _styles;

        public GridLinkRecord(string sentence, List<GridLinkItem> styles)
        {
            _styles = styles;
            Sentence = RemoveBrace(sentence);
            Styles = new Dictionary<int, GridLinkItem>();
            Words = new List<string>(); 
            Parse(sentence);
        }

        public Dictionary<int, GridLinkItem> Styles { get; private set; }

        public List<string> Words { get; set; }

        public string Sentence { get; set; }

        private string RemoveBrace(string s)
        {
            var temp = s.Replace("[", "");
            var result = temp.Replace("]", "");

            return result;
        }

        private void Parse(string sentence)
        {
            Words.Add(sentence);
            // Throws ArgumentOutOfRangeException when the styles list is empty.
            Styles.Add(0, _styles[0]);
        }
    }
}
