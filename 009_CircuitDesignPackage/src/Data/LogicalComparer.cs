/*
 * Orders objects by size and then by name, using a natural string order in which runs of digits
 * compare as numbers. SizeCompare falls back to StringCompare on the entity names. StringCompare
 * walks both strings in step and hands each pair of digit runs to CompareNum. CompareNum uses
 * ScanNumEnd to find where each run ends and where its leading zeros stop, then moves the caller's
 * indexes to the run's last digit.
 */
using CircuitDesignPackage.Report;

namespace CircuitDesignPackage.Data
{
    public class LogicalComparer
    {
        public static int SizeCompare(double width1, double width2, double height1, double height2, ObjectModel om1, ObjectModel om2)
        {
            // Height decides first, width only breaks height ties, and names only break ties on
            // both: width 10 and height 5 sorts before width 2 and height 8 because 5 < 8.
            int order = height1.CompareTo(height2);

            if (order == 0)
            {
                order = width1.CompareTo(width2);

                if (order == 0)
                {
                    return StringCompare(om1.Enty.Name, om2.Enty.Name);
                }
            }

            return order;
        }
        /// <summary>
        /// Null sorts before any string and an empty string before any non-empty one; two nulls or
        /// two empty strings are equal.
        /// </summary>
        public static int StringCompare(string s1, string s2)
        {
            //logical Compare sub Func

            if (s1 == null && s2 == null) return 0;
            else if (s1 == null) return -1;
            else if (s2 == null) return 1;
            else if (s1.Equals(string.Empty) && s2.Equals(string.Empty)) return 0;
            else if (s1.Equals(string.Empty)) return -1;
            else if (s2.Equals(string.Empty)) return 1;

            // Only the first character is checked here: a string starting with a letter or digit
            // sorts after one starting with anything else, so "-a" comes before "a".
            bool isLetters1 = char.IsLetterOrDigit(s1, 0);
            bool isLetters2 = char.IsLetterOrDigit(s2, 0);

            if (isLetters1 && !isLetters2) return 1;
            if (!isLetters1 && isLetters2) return -1;

            int i1 = 0;
            int i2 = 0;
            int result = 0;

            while (true)
            {
                bool isDigit1 = char.IsDigit(s1, i1);
                bool isDigit2 = char.IsDigit(s2, i2);

                if (!isDigit1 && !isDigit2)//문자 비교
                {
                    bool letter1 = char.IsLetter(s1, i1);
                    bool letter2 = char.IsLetter(s2, i2);

                    // Two letters compare case-insensitively, so "a" and "A" tie; two non-letters
                    // compare by character code; a non-letter sorts before a letter.
                    if ((letter1 && letter2) || (!letter1 && !letter2))
                    {
                        if (letter1 && letter2)
                        {
                            result = char.ToLower(s1[i1]).CompareTo(char.ToLower(s2[i2]));
                        }
                        else
                        {
                            result = s1[i1].CompareTo(s2[i2]);
                        }
                        if (result != 0) return result;
                    }
                    else
                    {
                        if (!letter1 && letter2) return -1;
                        if (letter1 && !letter2) return 1;
                    }
                }
                else if (isDigit1 && isDigit2)// 둘 다 숫자일때
                {
                    // CompareNum leaves i1 and i2 on the last digit of each run, so the increments
                    // below step past the whole number.
                    result = CompareNum(s1, ref i1, s2, ref i2);
                    if (result != 0) return result;
                }
                else
                {
                    // A digit sorts before a non-digit, so "a1" comes before "ab".
                    if (isDigit1)
                    {
                        return -1;
                    }

                    if (isDigit2)
                    {
                        return 1;
                    }
                }
                i1++;
                i2++;

                // If one string runs out while every compared position was equal, the shorter
                // string sorts first: "ab" before "abc".
                if (i1 >= s1.Length && i2 >= s2.Length)
                {
                    return 0;
                }

                if (i1 >= s1.Length)
                {
                    return -1;
                }

                if (i2 >= s2.Length)
                {
                    return 1;
                }
            }
     
        }

        /// <summary>
        /// Compares by count of significant digits, then digit by digit, and only then by total run
        /// length, where more leading zeros sort first: "9" &lt; "10" (1 vs 2 significant digits),
        /// and "007" &lt; "7" (same digit, run length 3 vs 1).
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            //logical sort function
            int nzStart1 = i1, nzStart2 = i2; // nz == Non Zero
            int end1 = i1, end2 = i2;

            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);

            int start1 = i1;
            i1 = end1 - 1;

            int start2 = i2;
            i2 = end2 - 1; 

            int nz1 = end1 - nzStart1;
            int nz2 = end2 - nzStart2; 

            if (nz1 < nz2) return -1;
            if (nz1 > nz2) return 1;

            for (int a = nzStart1, b = nzStart2; a <= i1; ++a, ++b)
            {
                int result = s1[a].CompareTo(s2[b]);
                if (result != 0) return result;
            }

            int z1 = end1 - start1; 
            int z2 = end2 - start2; 

            if (z1 == z2) return 0;
            if (z1 > z2) return -1;
            return 1;
        }

        /// <summary>
        /// Leaves end one past the run's last digit and nzStart on its first nonzero digit; for
        /// "00" from index 0 both become 2, giving zero significant digits.
        /// </summary>
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
        {
            nzStart = start;
            end = start;

            bool countZeros = true;

            while (char.IsDigit(s, end))
            {
                if (countZeros && s[end].Equals('0'))
                {
                    nzStart++;
                }
                else countZeros = false;

                end++;
  
                if (end >= s.Length) break;
            }
        }
    }
}
