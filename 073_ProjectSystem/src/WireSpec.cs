/*
 * Holds one wire's properties as settable fields and builds a slash-joined key from five of them
 * when asked.
 */
using System;

namespace ProjectSystem
{
    public class WireSpec
    {
        /// <summary>
        /// Strings start empty and CSA at zero, so reading a property before it is set never
        /// returns null.
        /// </summary>
        public WireSpec()
        {
            CSA = 0.0;
            Name = "";
            Color = "";
            Material = "";
            HarnessCode = "";
            AppCode = "";
            Desc = "";
            LibraryId = "";
            Dummy = "";
        }

        public double CSA
        {
            get;
            set;
        }
        public String Name
        {
            get;
            set;
        }
        public String Color
        {
            get;
            set;
        }
        public String Material
        {
            get;
            set;
        }
        public String HarnessCode
        {
            get;
            set;
        }
        public String AppCode
        {
            get;
            set;
        }
        public String Desc
        {
            get;
            set;
        }
        public String LibraryId
        {
            get;
            set;
        }

        /// <summary>
        /// Only SetDummy writes this, so it goes stale when the five source fields change until
        /// SetDummy is called again.
        /// </summary>
        public String Dummy
        {
            get ;
            private set ;
        }

        public void SetDummy()
        {
            // CSA is formatted with the current culture; for example H1, 0.5, RD, A and Cu give
            // "H1/0.5/RD/A/Cu".
            Dummy = HarnessCode + "/" + CSA.ToString() + "/" + Color + "/" + AppCode + "/" + Material;
        }
    }
}
