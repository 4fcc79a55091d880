/*
 * Multicore model part adding only SheathType, which starts empty after the base constructor runs.
 */
using Lemonade;
using System;

namespace Migration.Logic.Model
{
    public class L_Multicore : L_Base
    {
        public L_Multicore()
            : base()
        {
            SheathType = "";
        }

        public String SheathType
        {
            get;
            set;
        }
    }
}
