using System;

namespace CircuitDesignPresentor.Util
{
    ///<summary>
    /// The class provides methods for comparing strings Logically,
    /// treating the contained digits as a single numerical value 
    /// so that "abc9" < "abc10" rather than the opposite - with 
    /// String.CompareTo(String) and String.Compare(String,String). 
    /// </summary>
    public class StringLogicalComparer
    {
        /// <summary>
        /// Returns an int indicating the Logical comparison of two strings. 
        /// The parameter named s1 is less than the parameter named s2 if 
        /// this method returns an int 
        /// less than 0. s1 is greater than s2 if it returns 
        /// an int greater than zero. Zero is returned 
        /// if s1 equals s2.
        /// </summary>
        /// <param name="s1">String 1 to comare.</param>
        /// <param name="s2">String 2 to comare.</param>
        /// <returns>an int indicating the Logical comparison of
        /// two strings.</returns>
        public static int Compare(string s1, string s2)
        {
            if (s1 == null && s2 == null) return 0; // should never be null anyway
            else if (s1 == null) return -1;
            else if (s2 == null) return 1;

            if (s1.Equals(String.Empty) && s2.Equals(String.Empty)) return 0;
            else if (s1.Equals(String.Empty)) return -1;
            else if (s2.Equals(String.Empty)) return 1;

            // A string that starts with a letter or digit sorts after one that starts with any
            // other character, e.g. "_a" < "a" and "-5" < "1".
            bool i1_letterOrDigit = Char.IsLetterOrDigit(s1, 0);
            bool i2_letterOrDigit = Char.IsLetterOrDigit(s2, 0);
            if (i1_letterOrDigit && !i2_letterOrDigit) return 1;
            else if (!i1_letterOrDigit && i2_letterOrDigit) return -1;

            // Outside number runs, both indices always advance together. CompareNum leaves each
            // index on the last digit of its own run, so the two positions can drift apart after
            // numbers of different length.
            int i1 = 0, i2 = 0; // pointers to current comparison positions

            int result = 0;
            while (true)
            {
                // IsDigit accepts any Unicode decimal digit. ScanNumEnd, however, skips only the
                // ASCII '0' as a leading zero.
                bool i1_digit = Char.IsDigit(s1, i1);
                bool i2_digit = Char.IsDigit(s2, i2);

                // if not both on numeric sequences, then do character comparison
                if (!i1_digit && !i2_digit)
                {
                    bool i1_letter = Char.IsLetter(s1, i1);
                    bool i2_letter = Char.IsLetter(s2, i2);
                    // don't let '_' sort higher than letters
                    if ((i1_letter && i2_letter) || !(i1_letter || i2_letter))
                    {
                        if (i1_letter && i2_letter)
                        {
                            // ignore case for the sake of this comparison
                            result = Char.ToLower(s1[i1]).CompareTo(Char.ToLower(s2[i2]));
                        }
                        else
                        {
                            // neither is a letter, so take '_' into account
                            result = s1[i1].CompareTo(s2[i2]);
                        }

                        if (result != 0)
                        {
                            // chars are not equal
                            return result;
                        }
                    }
                    else if (!i1_letter && i2_letter)
                    {
                        // non-letter before letter
                        return -1;
                    }
                    else if (i1_letter && !i2_letter)
                    {
                        // letter after non-letter
                        return 1;
                    }
                }
                else if (i1_digit && i2_digit)
                {
                    // we have a number
                    result = CompareNum(s1, ref i1, s2, ref i2);

                    if (result != 0)
                    {
                        return result;
                    }
                }
                else if (i1_digit)
                {
                    // s1 is a number but s2 is not, number before other chars
                    return -1;
                }
                else if (i2_digit)
                {
                    // s2 is a number but s1 is not, other chars after number
                    return 1;
                }

                // After a number run this steps past its last digit. When one string is a prefix
                // of the other, the shorter sorts first ("abc" < "abc1"). Strings differing only
                // in letter case return 0 ("Abc" vs "abc").
                i1++;
                i2++;

                // check boundary conditions
                if (i1 >= s1.Length && i2 >= s2.Length) return 0;
                else if (i1 >= s1.Length) return -1;
                else if (i2 >= s2.Length) return 1;
            }
        }

        /// <summary>
        /// Compares the digit runs starting at i1 and i2 by numeric value and returns with both
        /// indices on the last digit of their runs.
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            // find the ending position of the number sequence
            int nzStart1 = i1;
            int nzStart2 = i2;

            int end1 = i1;
            int end2 = i2;

            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);

            // have find ending points of number sequence
            // read (ignoring leading zeros) and compare both sequences
            int line1 = i1, line2 = i2;
            i1 = end1 - 1;
            i2 = end2 - 1;

            int len1 = end1 - nzStart1;
            int len2 = end2 - nzStart2;
            // Significant digit counts decide first: "abc9" vs "abc10" gives 1 < 2, so -1.
            if (len1 < len2) //Fewer significant digits means smaller
                return -1;
            if (len1 > len2)
                return 1;

            int t1 = nzStart1;
            int t2 = nzStart2;

            int result;
            // Both significant lengths are equal here, so t2 stays within s2.
            while (t1 <= i1)
            {
                result = s1[t1].CompareTo(s2[t2]);
                if (result != 0)
                {
                    return result;
                }

                t1++;
                t2++;
            }

            // Equal values with more leading zeros sort first. "a007" vs "a07" has runs of 3 and 2
            // characters, giving -1.
            len1 = end1 - line1;
            len2 = end2 - line2;
            if (len1 == len2)
            {
                return 0;
            }
            else
            {
                if (len1 > len2)
                {
                    //We use - here because if s1 has more leading 0's than s2
                    //Then s1 is smaller then s2
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Sets end to one past the last digit and nzStart to the first non-'0' digit, or to end if
        /// the run is all zeros. So "000" and "0" both have significant length 0, and "000" then
        /// sorts before "0".
        /// </summary>
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
        {
            nzStart = start;
            end = start;
            bool countNZ = true;
            do
            {
                if (countNZ && s[end].Equals('0'))
                {
                    nzStart++;
                }
                else
                {
                    countNZ = false;
                }

                end++;
            } while (end < s.Length && Char.IsDigit(s, end));
        }
    }
}
