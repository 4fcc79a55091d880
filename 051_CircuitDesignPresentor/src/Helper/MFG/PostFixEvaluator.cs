/*
 * Evaluates a postfix token list as 0/1 logic and returns true when the final value is 1. Each
 * operation collapses its result to 1 when positive and to 0 otherwise. So + acts as OR, * as AND,
 * and EXPONENTIAL as NOT of its right operand. The stack field persists between calls.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class PostFixEvaluator
    {
		private readonly Stack<IElement> stack = new Stack<IElement>();

		/// <summary>
		/// Example: 1 + 0 gives 1 and 1 * 0 gives 0. For EXPONENTIAL, 1 - 0 gives 1 while 0 - 1
		/// gives 0.
		/// </summary>
		private NumberElement calculate(NumberElement left, NumberElement right, OperatorElement op)
		{
			//non-operator = 1,operator = 0
			double result = double.MaxValue;
			if (left.getNumber().Equals("9999"))		//检测代表不缺的0
			{
				left = new NumberElement("0");
			}

			if (right.getNumber().Equals("9999"))	//检测代表不缺的0
			{
				right = new NumberElement("0");
			}

			switch (op.type)
			{
				case OperatorType.ADD:
					result = left.getNumber() + right.getNumber();
                    result = result > 0 ? 1 : 0;
                    

                    break;
				case OperatorType.MULTIPLY:
					result = left.getNumber() * right.getNumber();
                    result = result > 0 ? 1 : 0;

                    break;
				case OperatorType.EXPONENTIAL:     //exponential代表*here^为星然后取非，返回1代表非星，返回0代表是星
					//Non-Operator =1;x=0
					result = left.getNumber() - right.getNumber();
					result = result > 0 ? 1 : 0;
					break;

			}
			return new NumberElement(result.ToString());
		}

		public bool Evaluate(List<IElement> e)
		{
			var es = new List<IElement>(e);
			foreach (IElement element in es)
			{
				// The exact-type check means only NumberElement values are pushed. An operator
				// with nothing on the stack is skipped.
				if (element.GetType() == typeof(NumberElement))
					stack.Push(element);
				if (element.GetType() == typeof(OperatorElement))
				{
                    if (stack.Count == 0)
                    {
                        continue;
                    }
					NumberElement right = (NumberElement)stack.Pop();
                    NumberElement left = null;
					OperatorElement op = element as OperatorElement;
                    // For EXPONENTIAL, the left operand is built from the right one: 0 when the
                    // right is 1, and 1 otherwise. Nothing else is popped. So -1, in postfix 1 -,
                    // computes 0 - 1 and gives 0, and any value below it on the stack waits for
                    // the next operator.
                    if (stack.Count>0)
                    {
                        if (op.type.Equals(OperatorType.EXPONENTIAL) && right.Equals("9999"))                            //only to *
                        {
                            left = new NumberElement("0");
                        }
                        else if (op.type.Equals(OperatorType.EXPONENTIAL) && !right.Equals("9999"))                           //only for non-*
                            left = right.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1"); //1 cause non *, 0 cause 
                        else                    //其余情况，left为stack层出的
                            left = (NumberElement)stack.Pop();
                    }
                    else
                    {
                        if (op.type.Equals(OperatorType.EXPONENTIAL))                          //only for &~* (~*)
                            left = right.getNumber() == 1 ? new NumberElement("0") : new NumberElement("1");  //如果右盘为非星*，代表整个(~*)非星
                        else                                            //only for config short *|*
                        {
                            // A + or * with only one operand fails the whole expression at once.
                            if (op.type.Equals(OperatorType.ADD))
                            {
                                return false;
                            }
                            if (op.type.Equals(OperatorType.MULTIPLY))
                            {
                                return false;
                            }
                        }
                            
                    }
					NumberElement n = calculate(left, right, op);
					stack.Push(n);
				}
							
			}
            // Results are exactly 0 or 1, so the threshold simply tests for 1. An empty list, such
            // as the one returned for unbalanced parentheses, gives false.
            if (stack.Count == 0)
                return false;
			bool result = ((NumberElement)stack.Pop()).getNumber() >= 0.9999;
			return result;
		}
    }
}
