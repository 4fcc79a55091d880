/*
 * Implements the merging stage of Quine–McCluskey minimisation on terms written as strings of '0',
 * '1' and '-'. qmTools tests whether one term covers another and counts characters. qmAlg keeps
 * one array of terms per stage in etape. Each reshape call merges pairs from the previous stage
 * that differ in one position and carries unmerged terms forward. Callers repeat reshape until it
 * returns 0, leaving crtPoz on the last stage that produced merges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QM
{
    public class qmTools
    {

        /// <summary>
        /// True when el is covered by at least one non-null, non-empty term of colectie; an empty
        /// collection gives false.
        /// </summary>
        public static bool eInAcoperire(string el, string[] colectie)
        {
            return colectie.Where(e => e != null).Where(e => e != "").Any(e => eInTermen(el, e));
        }

        /// <summary>
        /// Each position of alaMic must equal alaMare's character there unless alaMare holds '-',
        /// so "0101" is in "01-1" but not in "00-1". alaMare must be at least as long as alaMic or
        /// indexing throws.
        /// </summary>
        public static bool eInTermen(string alaMic, string alaMare)
        {
            return !(alaMic.Where((t, i) => t != alaMare[i] && alaMare[i] != '-').Any());
        }

        public static int numaraCaractere(string s, char c)
        {
            int q = 0;
            for (int i = 0; i < s.Length; i++)
                if (s[i] == c)
                    q++;

            return q;
        }

    }

    public class qmAlg
    {
        public int NrVar, NrCols = 0, NrLins = 0, crtPoz;
        public string[][] etape = new string[16][];
        /// <summary>
        /// Per-stage lists of terms picked during reshape; a slot is created when its stage first
        /// produces merges.
        /// </summary>
        public System.Collections.Generic.LinkedList<string>[] selected = new System.Collections.Generic.LinkedList<string>[16];
        public bool[] term;
        public qmAlg() { qr = 0; etape[1] = new string[16]; }
        private string[] minterms;
        /// <summary>
        /// Builds the next stage from etape[crtPoz] and returns 1, or returns 0 with crtPoz
        /// unchanged when no pair merges. etape[crtPoz] must hold equal-length terms and
        /// selected[crtPoz] must already exist.
        /// </summary>
        public int reshape(int caseCount)
        {
            // Stage arrays have 16 slots, so crtPoz cannot pass 15.
            crtPoz++;
            int aux = 0;
            comp cmp = new comp();
            int k = 0;
            bool amGasit = false;
            int lgcrt = caseCount;
            etape[crtPoz] = new string[0];
            string[] vTemp = new string[lgcrt];
            int rez;
            System.Collections.Generic.List<string> allTerms = new System.Collections.Generic.List<string>();
            for (int i = 0; i < etape[crtPoz - 1].Length; i++)
                if (etape[crtPoz - 1][i] != null)
                {
                    aux = i + 1;
                    while (aux < etape[crtPoz - 1].Length)
                    {
                        if (etape[crtPoz - 1][aux] != null)
                        {
                            int d = cmp.Difference(etape[crtPoz - 1][aux], etape[crtPoz - 1][i]);
                            // Only pairs differing in exactly one position combine.
                            if (d == 1)
                            {
                                amGasit = true;
                                // With one difference this adds exactly one term, the pair with
                                // '-' at that position: "0101" and "0111" give "01-1". k is that
                                // term's index in allTerms.
                                for (int j = 0; j < etape[crtPoz - 1][aux].Length; j++)
                                {
                                    if (etape[crtPoz - 1][aux][j] != etape[crtPoz - 1][i][j])
                                    {
                                        allTerms.Add(etape[crtPoz - 1][aux]);
                                        allTerms[k] = allTerms[k].Remove(j, 1);
                                        allTerms[k] = allTerms[k].Insert(j, "-");
                                        k++;
                                    }
                                }
                            }
                        }
                        ++aux;
                    }
                }

            // A term produced by several pairs is kept once.
            etape[crtPoz] = allTerms.Distinct().ToArray();

            if (amGasit == true)
            {
                selected[crtPoz] = new System.Collections.Generic.LinkedList<string>();
                var r2 = etape[crtPoz].ToList();
                // Previous-stage terms covered by no new term cannot merge further. They are kept
                // for later stages, and those whose dash count matches the previous stage are
                // recorded as selected there.
                foreach (var v in etape[crtPoz - 1].Where(e => e != null && !qmTools.eInAcoperire(e, etape[crtPoz])))
                {
                    if (qmTools.numaraCaractere(v, '-') == crtPoz - 1)
                        selected[crtPoz - 1].AddLast(v);
                    if (k >= etape[crtPoz].Length) { r2.Add(v); } else { etape[crtPoz][k++] = v; }
                }
                etape[crtPoz] = r2.Distinct().ToArray();

                rez = 1;
            }
            else
            {
                // Nothing merged, so the stage index rolls back and the previous stage stays
                // final.
                crtPoz--;
                rez = 0;
            }
            return rez;
        }

        public void eliminaDuplicati(string[] array)
        {
            for (int i = 0; i < etape[crtPoz].Length; i++)
            {
                for (int j = i + 1; j < etape[crtPoz].Length; j++)
                    while (etape[crtPoz][j] != null && etape[crtPoz][i] != null && etape[crtPoz][j] != "" && etape[crtPoz][j].CompareTo(array[i]) == 0)
                    {
                        for (int k = j; k < array.Length - 1; k++)
                            array[k] = array[k + 1];
                        array[array.Length - 1] = null;

                    }
            }
        }
        /// <summary>
        /// Orders terms by their count of '1' characters, with null after any string; "0110"
        /// against "1000" yields 1.
        /// </summary>
        public class comp : System.Collections.Generic.IComparer<string>
        {
            public int Compare(string a, string b)
            {
                int a1 = 0, a2 = 0;
                if (a == null && b == null) return 0;
                else if (a == null) return 1;
                else if (b == null) return -1;
                else
                {
                    for (int i = 0; i < a.Length; i++) if (a[i] == '1') a1++;
                    for (int i = 0; i < b.Length; i++) if (b[i] == '1') a2++;
                    return a1 - a2;
                }
            }

            /// <summary>
            /// Counts differing positions; b must be at least as long as a.
            /// </summary>
            public int Difference(string a, string b)
            {
                int clmn = 0;
                for (int i = 0; i < a.Length; i++) if (a[i] != b[i]) clmn++;
                return clmn;
            }

        }
        private int qr;

        public System.Collections.Generic.LinkedList<string> finale;
        public string function;

    }
}
