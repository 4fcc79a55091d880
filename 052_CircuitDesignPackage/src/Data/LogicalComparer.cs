/*
 * Orders report objects by size and then by name, using a natural string order in which digit runs
 * compare as numbers. SizeCompare falls back to StringCompare on ties; StringCompare walks both
 * strings in step and calls CompareNum whenever both sit on a digit, which uses ScanNumEnd to find
 * each run's end and first non-zero digit.
 */
using System;
using CircuitDesignPackage.Report;

namespace CircuitDesignPackage.Data
{
    public class LogicalComparer
    {
        /// <summary>
        /// Height decides first, then width, then entity name; e.g. heights 10 and 10 with widths 5
        /// and 8 give -1 without reading names, but a full tie needs both models and their Enty
        /// non-null.
        /// </summary>
        public static int SizeCompare(double width1, double width2, double height1, double height2, ObjectModel om1, ObjectModel om2)
        {
            int result = height1.CompareTo(height2);

            if(result == 0)
            {
                result = width1.CompareTo(width2);

                if(result == 0)
                {
                    return StringCompare(om1.Enty.Name, om2.Enty.Name);
                }
            }

            return result;
        }
            
        public static int StringCompare(string s1, string s2)
        {
            
            // Null sorts before any string and empty before any non-empty one, which keeps the
            // index-0 checks below in range.
            if (s1 == null && s2 == null) return 0;
            else if (s1 == null) return -1;
            else if (s2 == null) return 1;

            if (s1.Equals(string.Empty) && s2.Equals(string.Empty)) return 0;
            else if (s1.Equals(string.Empty)) return -1;
            else if (s2.Equals(string.Empty)) return 1;

            // handle sort for special chars and numbers
            bool char1 = char.IsLetterOrDigit(s1, 0);
            bool char2 = char.IsLetterOrDigit(s2, 0); 
            // For example "_x" sorts before "a", since an underscore is neither letter nor digit.
            if (char1 && !char2) return 1;
            else if (!char1 & char2) return -1;

            int i = 0, j = 0, strcmp = 0;
            while (true)
            {
                // Scan integer values 
                bool digit1 = char.IsDigit(s1, i);
                bool digit2 = char.IsDigit(s2, j);

                // if both s1, s2 are not numbers
                if (!digit1 && !digit2)
                {
                    bool isLetter1 = char.IsLetter(s1, i);
                    bool isLetter2 = char.IsLetter(s2, j);

                    // if both s1, s2 are all letters or not letters 
                    if ((isLetter1 & isLetter2) 
                        ||
                        (  !isLetter1 &  !isLetter2 ))
                    {

                        if (isLetter1 & isLetter2)
                        {
                            // Letters compare case-insensitively, so "ab" and "AB" return 0; two
                            // non-letters compare by char code.
                            strcmp = ( char.ToLower( s1[i] ) ).CompareTo( char.ToLower( s2[j] ) );
                        }
                        else
                        {
                            strcmp = s1[i].CompareTo(s2[j]);
                        }

                        if (strcmp != 0)
                            return strcmp;
                    }
                    else
                    {
                        if( !isLetter1 &  isLetter2  ) return -1;

                        if (isLetter1 & !isLetter2 ) return 1;
                    }
                }
                else if (digit1 && digit2)
                {
                    // CompareNum leaves i and j on the last digit of each run, so the increments
                    // below step past the whole number; "R2" against "R10" gives -1, as 2 has
                    // fewer significant digits.
                    strcmp = CompareNum(s1, ref i, s2, ref j);
                    if (strcmp != 0)
                        return strcmp;
                }
                else
                {
                    if (digit1) { return -1; }  //Number before letter
                    if (digit2) { return 1; }
                }

                i++;
                j++;
                // When one string runs out and every compared position matched, the shorter sorts
                // first, e.g. "AB" before "AB1".
                if (i >= s1.Length && j >= s2.Length)
                {
                    return 0;
                }
                else if (i >= s1.Length) return -1;
                else if (j >= s2.Length) return 1;
            }
        }

        /// <summary>
        /// Compares by count of significant digits, then digit by digit; "007" against "12" has
        /// counts 1 and 2, so -1.
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            int nzStart1 = i1, nzStart2 = i2; // nz = non zero
            int end1 = i1, end2 = i2;

            ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            ScanNumEnd(s2, i2, ref end2, ref nzStart2);
            int start1 = i1; i1 = end1 - 1;
            int start2 = i2; i2 = end2 - 1;

            int nzLength1 = end1 - nzStart1;
            int nzLength2 = end2 - nzStart2;

            if (nzLength1 < nzLength2)
                return -1;
            else if (nzLength1 > nzLength2)
                return 1;
            else
            {
                // The loop stops at i1, the run's last digit, so an all-zero run like "00" has no
                // significant digits and goes straight to the length check.
                for (int i = nzStart1, j = nzStart2; i <= i1; i++, j++)
                {
                    int result = s1[i].CompareTo(s2[j]);
                    if (result != 0) return result;
                }
                // num1 = num2
                int length1 = end1 - start1;
                int length2 = end2 - start2;

                // 동일 숫자로서, 하나는 접두어 0을 포함하고, 다른 하나는 포함하지 않는 경우, 
                // 접두어 0을 포함한 숫자가 앞선다.
                // "01" < "1"

                if (length1 == length2) return 0; // same string
                else if (length1 > length2) return -1;
                else return 1;
            }
        }

        /// <summary>
        /// Sets end one past the digit run and nzStart to its first non-zero digit, or to end when
        /// all are zeros; returning at the string's end keeps IsDigit in range.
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
                if (end >= s.Length) 
                    return;
            }
        }
    }
}
