/*
 * Turns the infix token list from Parser into postfix order with an operator stack, ready for
 * PostFixEvaluator. The converted field is both the working output and the list returned, so each
 * call clears what an earlier call returned, and ToString reads it. Unbalanced parentheses yield
 * an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class InfixToPostfix
    {
		private readonly List<IElement> converted = new List<IElement>();
		/// <summary>
		/// A smaller number binds tighter. Parentheses get int.MaxValue, so an ordinary operator
		/// never pops past an open parenthesis.
		/// </summary>
		private static int  Precedence(OperatorElement c)
		{
			switch (c.type)
			{
				case (OperatorType.EXPONENTIAL): return 2; // exponent has highest precedence. 
				case (OperatorType.MULTIPLY):
				case (OperatorType.DIVIDE): return 3; // multiply/divide have second highest precedence. 
				case (OperatorType.ADD):
				case (OperatorType.SUBTRACT): return 4; // add/subtract have lowest precedence. 
				default: return int.MaxValue;
			}
		}
		public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
		{
			// Pops while the stack top binds at least as tightly as the incoming operator. Example
			// for 1*1+1: when + arrives, 4 >= 3 pops * to the output, giving 1 1 * 1 +. A closing
			// parenthesis, at int.MaxValue, pops everything down to the open parenthesis, which is
			// then dropped.
			while (st.Count > 0 && Precedence((OperatorElement)element) >= Precedence((OperatorElement)top))
			{
				IElement temp = st.Pop();
				if (((OperatorElement)temp).type == OperatorType.OPAREN)
				{
					return;
				}
				else
				{
					converted.Add(temp);
					if (st.Count > 0)
						top = st.First();
				}
			}													
		}
		public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
		{
			converted.Clear();
			var es = new List<IElement>(e);
			Stack<IElement> st = new Stack<IElement>();
			int parenthCounter = 0;
			foreach (IElement element in es)
			{
				if (element.GetType() == typeof(OperatorElement))
				{
					if (st.Count == 0 || ((OperatorElement)element).type == OperatorType.OPAREN)
					{
						st.Push(element);
						if (((OperatorElement)element).type == OperatorType.OPAREN)
							parenthCounter++;
					}
					else
					{
						IElement top = st.First();
						if (((OperatorElement)element).type == OperatorType.CPAREN)
						{
							ProcessOperators(st, element, top);
							parenthCounter--;
						}
						else if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top))
							st.Push(element);
						else
						{
							ProcessOperators(st, element, top);
							st.Push(element);
						}
					}
				}
				else
				{
					converted.Add(element);
				}
			}
            //括号检测
            if (parenthCounter!=0)
            {
                // A count other than zero means the parentheses are unbalanced; the empty result
                // makes PostFixEvaluator return false.
                converted.Clear();
                return converted;
            }
            while (st.Count > 0)
			{
				IElement ele = st.Pop();
				converted.Add(ele);
			}
			return converted;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (IElement element in converted)
			{
				sb.Append(element.ToString() + " ");
			}
			return sb.ToString();
		}
    }
}
