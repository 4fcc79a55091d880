/*
 * Orders objects by the leading non-digit run of their text, then by the number that ends a word,
 * then by the full string, so numbered names sort naturally.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
// using WiringSystem.Model.FunctionUnits; (no file declares this namespace)

namespace WiringSystem.Presentor
{
    public class MyComparer : IComparer
    {
        // 영문자 숫자는 제거
        readonly Regex re1 = new Regex(@"\b\D+");
        readonly Regex re2 = new Regex(@"\d+\b");

        public MyComparer()
        { }

        /// <summary>
        /// Both arguments must be non-null, since ToString is called on each.
        /// </summary>
        public int Compare(object o1, object o2)
        {
            // 영문자만 찾는다
            string s1 = re1.Match(o1.ToString()).Value;
            string s2 = re1.Match(o2.ToString()).Value;
            
            // 숫자만 찾는다.
            string temps1 = re2.Match(o1.ToString()).Value;
            int i1;
            bool test1 = int.TryParse(temps1, out i1);
            int k1 = i1;
            string temps2 = re2.Match(o2.ToString()).Value;
            int i2;
            bool test2 = int.TryParse(temps2, out i2);
            // A missing or overflowing number leaves the key at zero. For example, "W9" and "W10"
            // share the prefix "W" and compare as 9 against 10, so W9 comes first.
            int k2 = i2;

            //string사전식 비교
            if (s1 != s2)
            {
                // String CompareTo is culture-sensitive.
                return s1.CompareTo(s2);
            }
            else if (k1 != k2)
            {
                return k1.CompareTo(k2);
            }
            else
                return o1.ToString().CompareTo(o2.ToString());
        }
    }
}
