// Written from its callers (OptionEvalChecker, HarnessCodeEvalChecker) because no file of the tree
// held it.
using System;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Walks an expression text one character at a time for the option and harness code checkers.
    /// Past the end, Peek returns '\0', so scanning loops stop there.
    /// </summary>
    public class TextParser
    {
        public const char NullChar = '\0';

        private string _text;
        private int _pos;

        public TextParser(string text)
        {
            Reset(text);
        }

        public string Text { get { return _text; } }

        /// <summary>
        /// Index of the current character.
        /// </summary>
        public int Position { get { return _pos; } }

        public int Remaining { get { return _text.Length - _pos; } }

        public bool EndOfText { get { return _pos >= _text.Length; } }

        public void Reset(string text)
        {
            _text = text ?? string.Empty;
            _pos = 0;
        }

        /// <summary>
        /// The current character, or '\0' at the end of the text.
        /// </summary>
        public char Peek()
        {
            return Peek(0);
        }

        /// <summary>
        /// The character ahead characters after the current one, or '\0' outside the text.
        /// </summary>
        public char Peek(int ahead)
        {
            int pos = _pos + ahead;
            if (pos < 0 || pos >= _text.Length)
                return NullChar;
            return _text[pos];
        }

        public void MoveAhead()
        {
            MoveAhead(1);
        }

        /// <summary>
        /// Moves on by ahead characters, stopping at the end of the text.
        /// </summary>
        public void MoveAhead(int ahead)
        {
            _pos = Math.Min(_pos + ahead, _text.Length);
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
