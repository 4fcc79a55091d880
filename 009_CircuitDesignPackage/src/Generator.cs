/*
 * Static helpers. NewId returns a new MongoDB ObjectId as a string, and SSIs splits text at each
 * Environment.NewLine sequence into StringSplitInfo pieces. SSIs tries to match the whole newline
 * sequence at each character. A match closes the buffered text as a piece, and a match with
 * nothing buffered increments the previous piece's NextNewLineCount instead.
 */
using System.Linq;
using MongoDB.Bson;
using System.Collections.Generic;
using CircuitDesignPackage.Misc;

namespace CircuitDesignPackage
{
    public static class Generator
    {
        public static string NewId()
        {
            MongoDB.Bson.ObjectId id = ObjectId.GenerateNewId();

            return id.ToString();
        }

        /// <summary>
        /// txt must not be null. For example, with "\r\n", "a\r\n\r\nb" buffers 'a', then the first
        /// newline adds "a" with 1 and the second increments that piece's NextNewLineCount. "b" is
        /// added at the end with 0. A newline before any piece is dropped.
        /// </summary>
        public static List<StringSplitInfo> SSIs(string txt)
        {
            var newline = System.Environment.NewLine;
            List<StringSplitInfo> ssis = new List<StringSplitInfo>();

            char[] newlineChars = newline.ToArray();
            int newlineLen = newlineChars.Length;

            char[] noSplitedText = txt.ToArray();
            int noSplitedLen = noSplitedText.Length;

            List<char> sb = new List<char>();
            for (int i = 0; i < noSplitedLen; i++)
            {
                char chI = noSplitedText[i];

                int nlCount = 0;
                // Holds the last matched newline character, so that setting i to it lets the
                // loop's i++ resume just after the newline.
                int lastNlIndex = i;
                for (int ni = 0; ni < newlineLen; ni++)
                {
                    int age_I = i + ni;
                    char ageChI = newlineChars[ni];

                    if (age_I < noSplitedLen)
                    {
                        char chAge_I = noSplitedText[age_I];
                        if (chAge_I.Equals(ageChI))
                        {
                            lastNlIndex = age_I;
                            nlCount++;
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // A partial match, such as a lone '\r', fails this test, and the character is kept
                // as ordinary text.
                if (newlineLen == nlCount)
                {
                    i = lastNlIndex;

                    if (sb.Count > 0)
                    {
                        string str = new string(sb.ToArray());
                        ssis.Add(new StringSplitInfo(str, 1));
                    }
                    else
                    {
                        int lastSsiIndex = ssis.Count - 1;
                        if (lastSsiIndex >= 0)
                        {
                            var lastSSI = ssis[lastSsiIndex];
                            lastSSI.NextNewLineCount++;
                        }
                    }
                    sb = new List<char>();
                    continue;
                }

                sb.Add(chI);
            }

            // Trailing text with no newline after it is added with 0.
            if (sb.Count > 0)
                ssis.Add(new StringSplitInfo(new string(sb.ToArray()), 0));

            return ssis;
        }
    }
}
