/*
 * Turns the prime implicants chosen by PrimeImplicantsChartTable into text. Each prime is an index
 * into the parallel lists mini_vals and mini_subs. formatPrime renders one term, addFormatedPrimes
 * joins terms, and formatOutput puts the essential primes in front of every minimal combination of
 * non-essential primes, with "OR" between alternative solutions. A format flag of 0 means sum of
 * products, with "+" between terms and "*" inside them; any other value swaps the two.
 */
using System;
using System.Collections.Generic;

namespace ExpressionReducer.TruthTableSolver
{
    public class Format
    {
        public string formatOutput(int[] values, List<int> mini_vals, List<int> mini_subs,string [] terms_names, int sum_of_products_or_product_of_sums, int one_sol_or_all_possible)
        {
            PrimeImplicantsChartTable imp_rm_steps = new PrimeImplicantsChartTable(values, mini_vals, mini_subs, one_sol_or_all_possible);
            List<int> essential_primes_v = imp_rm_steps.getEssentialPrimesIndexs();
            List<List<int>> non_essential_primes_m = imp_rm_steps.getMinimumeCompinationOfNonEssentialTable();

            List<string> essential_primes_st_v = new List<string>();
            string solution = "" ;
            List<string> minimizedSolution_m = new List<string>();

            //fill essential_primes_st_v with the formated strings of the essential primes
            for (int i = 0; i < essential_primes_v.Count; i++)
            {
                String str = formatPrime(mini_vals[essential_primes_v[i]], mini_subs[essential_primes_v[i]], terms_names, sum_of_products_or_product_of_sums);
                essential_primes_st_v.Add(str);
            }
            // add the essential primes together to get the right solution
            if (essential_primes_st_v.Count > 0)
                solution = addFormatedPrimes(essential_primes_st_v, sum_of_products_or_product_of_sums);

            //fill minimizedSolution_m with the formated strings of the essential primes combined with the minimized primes
            //in every cell of the array there is a minimized solution 
            for (int i = 0; i < non_essential_primes_m.Count; i++)
            {
                List<string> non_essential_primes_st_v = new List<string>();
                List<int> non_essential_primes_v = non_essential_primes_m[i];

                for (int j = 0; j < non_essential_primes_v.Count; j++)
                {
                    String str = formatPrime(mini_vals[non_essential_primes_v[j]], mini_subs[non_essential_primes_v[j]], terms_names, sum_of_products_or_product_of_sums);
                    non_essential_primes_st_v.Add(str);
                }
                minimizedSolution_m.Add(addFormatedPrimes(non_essential_primes_st_v, sum_of_products_or_product_of_sums));
            }

            //combine the solutions in minimizedSolution_m with the essential primes and combine them with OR 
            string result = "";
            // With no non-essential combinations the essential part alone is the result, and it is
            // empty if there were no essential primes either.
            if (minimizedSolution_m.Count == 0)
            {
                result = solution;
            }
            else
            {
                for (int i = 0; i < minimizedSolution_m.Count; i++)
                {
                    // With essential part "(A)", combinations "(B)" and "(C)" and format 0, this
                    // builds "(A)+(B)OR(A)+(C)".
                    result += solution + ((solution.Length > 0) ? (sum_of_products_or_product_of_sums == 0 ? "+" : "*") : "") + minimizedSolution_m[i] + ((i != minimizedSolution_m.Count - 1) ? "OR" : "");
                }
            }
            return result ;
        }

        /// <summary>
        /// Reads value and sub bit by bit from the lowest bit, pairing it with the last name. A set
        /// sub bit leaves the variable out. A value bit of 0 under format 0, or 1 under format 1,
        /// adds "^". Names A, B, C with value 5, sub 2 and format 0 give "(A*C)"; if every sub bit
        /// is set, the result is "()".
        /// </summary>
        private string formatPrime(int value, int sub, string[] terms_names,int format)
        {
            string result = "";
            Boolean insert_operant = false;

            for (int i = terms_names.Length - 1; i >= 0; i--)
            {
                if (sub % 2 == 0)//if the term is a "*"
                {
                    if ((value % 2 == 0 && format == 0) || (value % 2 == 1 && format == 1))
                    {
                        result = "^" + terms_names[i] + ((insert_operant) ? (format == 0 ? "*" : "+") : "") + result;
                    }
                    else
                    {
                        result = terms_names[i] + ((insert_operant) ? (format == 0 ? "*" : "+") : "") + result;
                    }
                    insert_operant = true;
                }
                sub = sub / 2;
                value = value / 2;
            }
            result = "(" + result + ")";
            return result;
        }

        private string addFormatedPrimes(List<string> essential_primes_st_v,int format)
        {
            string result = "";
            // Index 0 is read unconditionally, so the list must hold at least one term.
            result = essential_primes_st_v[0];
            for (int i = 1; i < essential_primes_st_v.Count; i++)
            {
                result += ((format == 0) ? "+" : "*") + essential_primes_st_v[i];
            }
            return result;
        }
    }
}
