// Written from its caller because no file of the tree held it: OptionBomCost's option-expression
// reducer (053 OptionBom_CostTeam/OptionBomCost.cs) hands it the output column of a truth table (one
// entry per row, 1 where the expression is true; row i holds the bits of i, the first variable as the
// top bit), the variable names, the output form (0 sum of products, 1 product of sums) and whether one
// or all minimum solutions are wanted, calls Solve and reads solution. Solve is the Quine-McCluskey
// reduction on the tree's Tlist terms (a value and "sub" bits, a set sub bit being a removed
// variable); Format.formatOutput turns the prime implicants into the expression text.
using System.Collections.Generic;
using System.Linq;

namespace ExpressionReducer.TruthTableSolver
{
    /// <summary>Minimizes a boolean function given as a truth-table output column.</summary>
    public class Solver
    {
        private readonly int[] m_values;
        private readonly string[] m_termsNames;
        private readonly int m_format;
        private readonly int m_oneSolutionOrAllPossible;

        /// <summary>The minimized expression; empty when no row is true (false for a product of sums).</summary>
        public string solution = "";

        public Solver(int[] values, string[] termsNames, int sumOfProductsOrProductOfSums, int oneSolutionOrAllPossible)
        {
            m_values = values;
            m_termsNames = termsNames;
            m_format = sumOfProductsOrProductOfSums;
            m_oneSolutionOrAllPossible = oneSolutionOrAllPossible;
        }

        public void Solve()
        {
            // A sum of products covers the true rows, a product of sums the false ones.
            int wanted = m_format == 0 ? 1 : 0;
            int[] terms = Enumerable.Range(0, m_values.Length).Where(i => m_values[i] == wanted).ToArray();
            if (terms.Length == 0)
            {
                solution = "";
                return;
            }

            var current = new Tlist();
            foreach (int t in terms) current.addNode(t);

            var primes = new Tlist();
            while (current.getSize() > 0)
            {
                var next = new Tlist();
                var seen = new HashSet<long>();
                for (Node a = current.getHead(); a != null; a = a.getNext())
                {
                    for (Node b = a.getNext(); b != null; b = b.getNext())
                    {
                        if (a.getSub() != b.getSub()) continue;
                        int diff = a.getValue() ^ b.getValue();
                        // Two terms combine when they differ in exactly one variable that is still present.
                        if (diff == 0 || (diff & (diff - 1)) != 0) continue;
                        a.setMark(true);
                        b.setMark(true);
                        int value = a.getValue() & ~diff;
                        int sub = a.getSub() | diff;
                        if (seen.Add(((long)value << 32) | (uint)sub)) next.addNode(value, sub, false);
                    }
                }
                for (Node n = current.getHead(); n != null; n = n.getNext())
                    if (!n.getMark()) primes.addNode(n.getValue(), n.getSub(), false);
                current = next;
            }

            solution = new Format().formatOutput(terms, primes.getValues(), primes.getSubs(), m_termsNames, m_format, m_oneSolutionOrAllPossible);
        }
    }
}
