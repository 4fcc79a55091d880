/*
 * Decides whether a part number's option settings satisfy an option expression, and checks an
 * expression's syntax. Pass puts 1 or 0 in place of each option name, then hands the text to
 * Parser, InfixToPostfix and PostFixEvaluator in that order. ReplaceOperand limits each
 * replacement to whole operands.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
namespace CircuitDesignPresentor.Helper.MFG
{
    public static class MFGPartnumberHelper
    {
		/// <summary>
        /// 根据opt表达式判断此wire是否是次wire group中的
        /// </summary>
        /// <param name="partnumber"></param>
        /// <param name="optionExpression"></param>
        /// <returns></returns>
		public static bool Pass(MFGPartNumberData partnumber, string optionExpression)
		{
			// No part number or no expression means no restriction. A part number with no options
			// matches nothing.
			if (partnumber == null) return true;
			if (string.IsNullOrEmpty(optionExpression)) return true;
			if (partnumber.OptionFair.Count == 0) return false;			

			string opt = string.Copy(optionExpression.Trim());

			char[] delimiterChars = { '(', ')', '+', '*', '^', '-', '[', ']', ' ' };
			List<string> oplist = opt.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries).ToList();

			// Except also drops duplicate names, so each unknown name is replaced only once.
			var result = oplist.Except(partnumber.OptionFair.Keys);
			if (result.Count() != 0)
			{
				// Unknown option names are replaced with 0 only where they stand as a whole operand.
				opt = result.Aggregate(opt, (current, option) => ReplaceOperand(current, option.ToString(), "0"));
			}

			#region 替换1，0(CSS_BI4这种没有前后缀的搜索条件被替换)
			// Known options become 1 when set and 0 otherwise, again by whole-operand replacement in
			// dictionary order.
			foreach (var rec in partnumber.OptionFair)
			{
				string str = "";
				if (rec.Value)
					str = "1";
				else
					str = "0";

				opt = ReplaceOperand(opt, rec.Key, str);
			}
			#endregion
			// If no replacement changed the text, the result is false. Example: with options
			// A=true and B=false, A*B becomes 1*0, postfix 1 0 *, which evaluates to 0, so false;
			// A+B gives true.
			if (optionExpression.Equals(opt)) return false;
			string expression = opt;
			Parser parser = new Parser();
			List<IElement> e = parser.Parse(expression);

			InfixToPostfix itp = new InfixToPostfix();
			e = itp.ConvertFromInfixToPostFix(e);

			PostFixEvaluator etp = new PostFixEvaluator();
			bool b = etp.Evaluate(e);
			return b;

		}
		/// <summary>
		/// 检查此连接器的optionStr是否合法，主要取决合法的操作符及其所在的位置
		/// 检查括号，每个左括号之前要么是空格要么是符号，每个右括号之后要么是空格要么是符号，&前后都不能有符号，
		/// </summary>
		/// <param name="optionStr"></param>
		/// <returns></returns>
		public static bool InvalidOptionExpressionCheck(string optionStr)
		{
			// Returns true when the text looks well formed and false at the first broken rule. A
			// single character must be a letter or a digit.
			string str = optionStr;
			if (str.Length == 1)
			{
				if (!CheckEnglishNumber(str))
					return false;
			}
			var leftBra = CircuitDesignPackage.Misc.OptHelper.LeftBraIndex(str);//记录左括号的位置
			var rightBra = CircuitDesignPackage.Misc.OptHelper.RightBraIndex(str);//记录右括号的位置
			var andBra = CircuitDesignPackage.Misc.OptHelper.AndIndex(str);
			var orBra = CircuitDesignPackage.Misc.OptHelper.OrIndex(str);
			var notBra = CircuitDesignPackage.Misc.OptHelper.NotIndex(str);

			if (leftBra.Count != rightBra.Count) return false;

			if (leftBra.Count != 0)
			{
				// Even with balanced counts, a ')' before the first '(' or a '(' after the last
				// ')' is rejected; for example, )A( fails.
				if (leftBra[leftBra.Count - 1] > rightBra[rightBra.Count - 1]) return false;
				if (leftBra[0] > rightBra[0]) return false;
			}
			//State the grammar constraint
			foreach (var l in leftBra)
			{
				if (l == 0)
					continue;
				// A '(' that is not at the start must follow a space, one of * + ^ - ( {, or a
				// '['. So A(B) fails.
				if (!(str[l - 1] != ' ' && str[l - 1] != '*' && str[l - 1] != '+' && str[l - 1] != '^' && str[l - 1] != '-' && str[l - 1] != '(' && str[l - 1] != '{') || str[l - 1] == '[')
					continue;
				else
				{
					return false;
				}
			}
			foreach (var r in rightBra)
			{
				if (r == str.Length - 1)
					continue;
				// A ')' that is not at the end must be followed by a space, one of * + ^ - ) }, or
				// a ']'.
				if (!(str[r + 1] != ' ' && str[r + 1] != '*' && str[r + 1] != '+' && str[r + 1] != '^' && str[r + 1] != '-' && str[r + 1] != ')' && str[r + 1] != '}') || str[r + 1] == ']')
				{
					continue;
				}
				else
				{
					return false;
				}
			}
			//&检测
			foreach (var a in andBra)
			{
				// Neither & nor | may start or end the text or touch * or +.
				if (a == 0 || a == str.Length - 1)
				{
					return false;
				}
				if (str[a - 1] == '*' || str[a - 1] == '+')
				{
					return false;
				}
				if (str[a + 1] == '*' || str[a + 1] == '+')
				{
					return false;
				}
			}
			//|检测
			foreach (var o in orBra)
			{
				if (o == 0 || o == str.Length - 1)
				{
					return false;
				}
				if (str[o - 1] == '*' || str[o - 1] == '+')
				{
					return false;
				}
				if (str[o + 1] == '*' || str[o + 1] == '+')
				{
					return false;
				}
			}
			//~检测
			foreach (var nb in notBra)
			{
				// A ~ may start the text but not end it. It must follow a space, *, + or an
				// opening bracket, and may not come before *, + or a closing bracket.
				if (nb == 0)
					continue;
				if (nb == str.Length - 1)
				{
					return false;
				}

				if (str[nb - 1] != ' ' && str[nb - 1] != '*' && str[nb - 1] != '+' && str[nb - 1] != '(' && str[nb - 1] != '{' && str[nb - 1] != '[')
				{
					return false;
				}
				if (str[nb + 1] == '*' || str[nb + 1] == '+' || str[nb + 1] == ')' || str[nb + 1] == '}' || (str[nb + 1] == ']'))
				{
					return false;
				}
			}
			return true;
		}

		#region 辅助形方法
		/// <summary>
		/// 检查字符串中是否有英文或数字，无则返回False
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool CheckEnglishNumber(string str)
		{
			// True when the text holds at least one ASCII letter or digit.
			bool result = true;
			Regex regex = new Regex("[a-zA-Z]");
			bool isRightC = regex.IsMatch(str);
			Regex regex2 = new Regex("[0-9]");
			bool isRightN = regex2.IsMatch(str);

			if (!isRightC && !isRightN)
				result = false;

			return result;
		}

		private static string ReplaceOperand(string text, string operand, string value)
		{
			// Most keys are absent from a given expression; those need no regex.
			if (text.IndexOf(operand, StringComparison.Ordinal) < 0)
				return text;
			// The lookarounds require the operand to be bounded by the edge of the text or by one
			// of ( ) + * ^ - [ ] or a space. So replacing CSS_BI4 leaves CSS_BI45 intact.
			string pattern = @"(?<![^()+*^\-\[\] ])" + Regex.Escape(operand) + @"(?![^()+*^\-\[\] ])";
			return Regex.Replace(text, pattern, value);
		}
		#endregion

	}
}
