/*
 * Creates new string ids from MongoDB ObjectIds and splits text into lines on Environment.NewLine.
 * SSIs scans the text one character at a time and buffers ordinary characters. A complete newline
 * sequence turns a non-empty buffer into a StringSplitInfo entry.
 */
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage
{
    public static class Generator
    {
        public static string NewId()
        {
            return ObjectId.GenerateNewId().ToString();
        }

        /// <summary>
        /// With newline "\n", "ab\ncd" yields ("ab", 1) and ("cd", 0). A run ended by a newline
        /// gets 1, and the unterminated final run gets 0.
        /// </summary>
        public static List<Misc.StringSplitInfo> SSIs(string txt)
        {
            var nl = Environment.NewLine;

            List<Misc.StringSplitInfo> lines = new List<Misc.StringSplitInfo>();

            char[] a = nl.ToArray();
            int ac = a.Length;
            char[] b = txt.ToArray();
            int bc = b.Length;

            //Environment.NewLine
            List<char> ss = new List<char>();
            for (int i = 0; i < bc; i++)
            {
                char item = b[i];
                int nlCnt = 0;
                int iEnd = i;
                // Counts how many characters of the newline sequence match from position i. A
                // sequence cut short by the end of the text never reaches ac, so under "\r\n" a
                // lone final "\r" is kept as text.
                for (int k = 0; k < ac; k++)
                {
                    int j = i + k;
                    char c = a[k];

                    if (j < bc)
                    {
                        if (b[j].Equals(c))
                        {
                            iEnd = j;
                            nlCnt++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (nlCnt == ac) //find Environment.NewLine
                {
                    // Moves past the whole newline sequence so its remaining characters are not
                    // scanned again.
                    i = iEnd;
                    // An empty buffer means consecutive newlines. No empty entry is added, and the
                    // previous entry's NextNewLineCount is bumped instead. Newlines before any
                    // text are dropped.
                    if (ss.Count > 0)
                    {
                        string newLine = new string(ss.ToArray());
                        lines.Add(new Misc.StringSplitInfo(newLine, 1));
                    }
                    else
                    {
                    //이전에 추가된 정보에 줄바꿈 갯수 1증가
                    var cnt = lines.Count - 1;
                        if(!(cnt < 0))
                        {
                            var item2 = lines[cnt];
                            item2.NextNewLineCount++;
                        }

                    }
                    ss = new List<char>();
                }
                else
                {
                    ss.Add(item);
                }
            }

            if(ss.Count > 0)
                lines.Add(new Misc.StringSplitInfo(new string(ss.ToArray()), 0));


            return lines;
        }
    }
}
