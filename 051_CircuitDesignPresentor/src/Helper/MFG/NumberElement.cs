/*
 * Wraps a parsed double for the postfix evaluator; ToString truncates it to an integer, so 0.9
 * prints as 0.
 */
using System;

namespace CircuitDesignPresentor.Helper.MFG
{
	public class NumberElement : IElement
	{
		private readonly double number;
		public double getNumber()
		{
			return number;
		}
		public NumberElement(string number)
		{
			this.number = Double.Parse(number);
		}
		public override string ToString()
		{
			return ((int)number).ToString();
		}
	}
}
