/*
 * Checks and repairs strings meant as file names. IsInvalidChar builds a regex character class
 * from Path.GetInvalidFileNameChars and reports any match, while ReplaceValidChar swaps each of
 * those characters for '_'. The length pair reports or truncates names longer than maxLength, so
 * "harness_A" with maxLength 7 becomes "harness".
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CircuitDesignPresentor.Helper
{
    public class InvalidChars
    {
        public static bool IsInvalidChar(string name)
        {
            //check all special characters in string
            Regex r = new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
            if (r.IsMatch(name))
                return true;
            else
                return false;
        }

        public static string ReplaceValidChar(string name)
        {
            char[] invalids = Path.GetInvalidFileNameChars();
            foreach (char invalid in invalids)
            {
                name = name.Replace(invalid, '_');
            }
            return name;
        }

        public static bool IsInvalidLength(string name, int maxLength)
        {
            int nameLength = name.Length;
            if (nameLength > maxLength)
                return true;
            else
                return false;
        }

        public static string ReplaceValidLength(string name, int maxLength)
        {
            int nameLength = name.Length;
            if (nameLength > maxLength)
            {
                name = name.Substring(0, maxLength);
            }
            return name;
        }
    }
}
