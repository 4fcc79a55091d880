/*
 * Checks and adjusts names against the platform's invalid file-name characters and a maximum
 * length.
 */
using System;
using System.Text.RegularExpressions;

namespace CircuitDesignPresentor.Helper
{
    public class InvalidChars
    {
        public static Boolean IsInvalidChar(String name)
        {
            // The invalid characters are escaped and wrapped in one character class, so a single
            // match anywhere flags the name.
            String regex = "[" + Regex.Escape(new String(System.IO.Path.GetInvalidFileNameChars())) + "]";
            Regex r = new Regex(regex);
            if (r.IsMatch(name))
                return true;
            return false;
        }
        public static String ReplaceValidChar(String name)
        {
            char[] invalidchar = System.IO.Path.GetInvalidFileNameChars();
            foreach (char @char in invalidchar)
            {
                // Each invalid character becomes an underscore, so the length is unchanged.
                name = name.Replace(@char, '_');
            }
            return name;
        }

        public static Boolean IsInvalidLength(String name, int maxLength)
        {
            int nameLenth = name.Length;
            if (nameLenth > maxLength)
                return true;
            return false;
        }
        /// <summary>
        /// Keeps the first maxLength characters; names at or under the limit come back as they are.
        /// </summary>
        public static String ReplaceValidLength(String name, int maxLength)
        {
            int nameLenth = name.Length;
            if (nameLenth > maxLength)
            {
                name = name.Substring(0, maxLength);
            }
            return name;
        }
    }
}
