/*
 * Splits an option expression, already reduced to digits and operators, into number and operator
 * tokens. Letters, spaces, '/' and any other characters are dropped. Both methods fill and return
 * the same field, so each call empties the list an earlier call returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Helper.MFG
{
	public class Parser
	{
		private readonly List<IElement> e = new List<IElement>();
		public List<IElement> Parse(string s)
		{
			e.Clear();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (char.IsDigit(c))
					sb.Append(c);
				if (i + 1 < s.Length)
				{
					char nextChar = s[i + 1];
					// A digit run is emitted as soon as the next character is not a digit, and the
					// last run is emitted after the loop. Example: 10+1 yields 10, +, 1.
					if (!char.IsDigit(nextChar) && sb.Length > 0)
					{
						e.Add(new NumberElement(sb.ToString()));
						sb.Remove(0, sb.Length);
					}
				}
				if (c == '+' ||
					c == '*' ||
					c == '^' ||
					c == '-' ||
					c == '(' ||
					c == ')')
					e.Add(new OperatorElement(c));
			}
			if (sb.Length > 0)
				e.Add(new NumberElement(sb.ToString()));
			return e;
		}
        /// <summary>
        /// Runs the same scan as Parse, but the numbers stay as text in NumberElement_BitArray.
        /// </summary>
        public List<IElement> Parse2(string s)
        {
            e.Clear();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (char.IsDigit(c))
                    sb.Append(c);
                if (i + 1 < s.Length)
                {
                    char nextChar = s[i + 1];
                    if (!char.IsDigit(nextChar) && sb.Length > 0)
                    {
                        e.Add(new NumberElement_BitArray(sb.ToString()));
                        sb.Remove(0, sb.Length);
                    }
                }
                if (c == '+' ||
                    c == '*' ||
                    c == '^' ||
                    c == '-' ||
                    c == '(' ||
                    c == ')')
                    e.Add(new OperatorElement(c));
            }
            if (sb.Length > 0)
                e.Add(new NumberElement_BitArray(sb.ToString()));
            return e;
        }
    }
}
