/*
 * String conversion helpers: printing an int's 32 bits, listing every bit string with a given
 * count of ones, parsing text into a typed value, taking a bare file name from a backslash path,
 * lenient double parsing and stripping whitespace. Each method is an independent static helper
 * with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lemonade
{
    public class StringUtil
    {
        /// <summary>
        /// Bits are appended lowest first and the result reversed, so the highest bit leads. For
        /// example, 5 gives 29 zeros followed by "101".
        /// </summary>
        public static string ToBitString(int iVal)
        {
            StringBuilder sb = new StringBuilder();
            int bitVal = 0;
            for (int i = 0; i < 32; ++i)
            {
                bitVal = 1 << i;
                int val = bitVal & iVal;
                // Bit 31 makes the masked value negative, so it is tested with "!= 0" and a
                // negative int such as -1 prints "1" for its top bit.
                string str = val != 0 ? "1" : "0";
                sb.Append(str);
            }

            string str2 = sb.ToString();
            Char[] chArray = str2.ToCharArray();
            Array.Reverse(chArray);
            return new string(chArray);
        }
        /// <summary>
        /// Yields every string of length characters holding exactly bits ones, splitting the length
        /// in halves and sharing the ones between them. For length 3 and bits 1, first is 1 and
        /// last is 2, so i runs 0 to 1, giving "001", "010" and "100". The caller keeps length at
        /// least 1 and bits between 0 and length.
        /// </summary>
        public static IEnumerable<string> ToBitStrings(int length, int bits)
        {
            if (length == 1)
            {
                yield return bits.ToString();
            }
            else
            {
                int first = length / 2;
                int last = length - first;

                // low and high keep each half's share of ones between zero and that half's length;
                // if none fits, nothing is yielded.
                int low = Math.Max(0, bits - last);
                int high = Math.Min(bits, first);

                for (int i = low; i <= high; i++)
                    foreach (var f in ToBitStrings(first, i))
                        foreach (var l in ToBitStrings(last, bits - i))
                            yield return f + l;
            }
        }

        /// <summary>
        /// The branch is chosen by the runtime type of the current value, so a null reference value
        /// falls to the last branch. Text that does not parse throws from the Convert call.
        /// </summary>
        public static void ToValue<T>(string str, ref T value)
        {
            if (value is int)
            {
                int val = Convert.ToInt32(str);
                object t = Convert.ChangeType(val, typeof(T));
                value = (T)t;
            }
            else if (value is double)
            {
                double val = Convert.ToDouble(str);
                object t = Convert.ChangeType(val, typeof(T));
                value = (T)t;
            }
            else if (value is bool)
            {
                bool val = Convert.ToBoolean(str);
                object t = Convert.ChangeType(val, typeof(T));
                value = (T)t;
            }
            else
            {
                string val = str;
                object t = Convert.ChangeType(val, typeof(T));
                value = (T)t;
            }
        }


        /// <summary>
        /// 파일명을 얻어온다. "\\" 와 "." 을 사용하는 문자 관계는 
        /// 확장자 포함 파일명과 제외한 파일명만 얻어올 수 있다.
        /// </summary>
        /// <example>
        /// <listing version="3.0">
        /// c:\img\abc.bmp
        /// c:\\img\\abc.bmp 를 입력하면
        /// abc 가 출력
        /// </listing>
        /// </example>
        /// <param name="filePath"> 파일명을 포함한 경로 </param>
        public static string GetFileName(string filePath)
        {
            string aa = filePath;

            char[] spliter = { '\\' };
            char[] spliter2 = { '.' };
            // Splits only on backslashes, then keeps the text before the first dot, so
            // "c:\img\abc.tar.gz" gives "abc". A path with no backslash is taken whole.
            string[] sp = aa.Split(spliter);
            int len = sp.Length;
            len = len - 1;
            string bb = sp[len];

            string[] sp2 = bb.Split(spliter2);
            string returnStr = sp2[0];

            return returnStr;
        }




        public static double ToDouble(string s)
        {
            double num = 0.0;
            // Text that does not parse, such as "abc", gives 0.0 instead of throwing.
            return double.TryParse(s, out num) ? Convert.ToDouble(s) : 0.0;
        }

        /// <summary>
        /// 사이 공백을 제거한다.
        /// </summary>
        public static string RemoveSpace(string str)
        {
            // [^\S] matches every whitespace character, so leading, trailing and inner spaces,
            // tabs and line breaks all go: " a b " becomes "ab".
            return System.Text.RegularExpressions.Regex.Replace(str, @"[^\S]", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);
        }



    }
}
