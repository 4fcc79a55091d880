// Written from its caller (OptionEvalProcessor, 053 Util/Option/OptionException.cs) because no file of
// the tree held it. CircuitDesignPresentor has one of the same kind (projects/CircuitDesignPresentor/
// Helper/TextParser.cs), which this assembly cannot reach.
using System;

namespace WiringSystem.Presentor.Util.Option
{
    /// <summary>
    /// Walks an option expression one character at a time. Past the end, Peek returns '\0', so
    /// scanning loops stop there.
    /// </summary>
    public class TextParser
    {
        public const char NullChar = '\0';

        private readonly string _text;
        private int _pos;

        public TextParser(string text)
        {
            _text = text ?? string.Empty;
            _pos = 0;
        }

        /// <summary>
        /// Index of the current character.
        /// </summary>
        public int Position { get { return _pos; } }

        public bool EndOfText { get { return _pos >= _text.Length; } }

        /// <summary>
        /// The current character, or '\0' at the end of the text.
        /// </summary>
        public char Peek()
        {
            return _pos < _text.Length ? _text[_pos] : NullChar;
        }

        public void MoveAhead()
        {
            _pos = Math.Min(_pos + 1, _text.Length);
        }

        public void MovePastWhitespace()
        {
            while (Char.IsWhiteSpace(Peek()))
                MoveAhead();
        }

        /// <summary>
        /// The text from start up to, not including, end.
        /// </summary>
        public string Extract(int start, int end)
        {
            return _text.Substring(start, end - start);
        }
    }
}
