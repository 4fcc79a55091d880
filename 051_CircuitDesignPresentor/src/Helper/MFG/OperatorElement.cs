/*
 * Classifies one operator character and keeps it for ToString. '^' and '-' both map to
 * EXPONENTIAL, which PostFixEvaluator treats as a one-operand negation. ',', '.' and unlisted
 * characters leave type at the enum default.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public class OperatorElement : IElement
    {
		public OperatorType type;
		private readonly char c;
		public OperatorElement(char op)
		{
			c = op;
			switch (op)
			{
				case '+':
					type = OperatorType.ADD;
					break;
				case '*':
					type = OperatorType.MULTIPLY;
					break;
				case '/':
					type = OperatorType.DIVIDE;
					break;
				case '^':
					type = OperatorType.EXPONENTIAL;
					break;
				case '-':
					type = OperatorType.EXPONENTIAL;
					break;
				case '(':
					type = OperatorType.OPAREN;
					break;
				case ')':
					type = OperatorType.CPAREN;
					break;
				case ',':
					break;
				case '.':
					break;
			}
		}

		public override string ToString()
		{
			return c.ToString();
		}
    }
}
