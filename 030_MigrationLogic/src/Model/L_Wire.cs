/*
 * Wire model part adding Length, CSA, Spec, Option and a HighCurrent flag to L_Base. The numeric
 * fields start at 0.0, the strings start empty, and HighCurrent starts false.
 */
using Lemonade;
using System;

namespace Migration.Logic.Model
{
    public class L_Wire : L_Base
    {
        public L_Wire()
        {
            Length = 0.0;
            CSA = 0.0;
            Spec = "";
            Material = "";
            Option = "";

            HighCurrent = false;
        }

        public double Length
        {
            get;
            set;
        }

        public double CSA
        {
            get;
            set;
        }

        public String Spec
        {
            get;
            set;
        }

        public String Option
        {
            get;
            set;
        }

        public Boolean HighCurrent
        {
            get;
            set;
        }
    }
}
