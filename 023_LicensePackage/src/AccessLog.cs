/*
 * Records one access as a local timestamp, formatted by the current culture, and the license type
 * used, which defaults to Term.
 */
using System;

namespace LicensePackage
{
    public class AccessLog : System.Object
    {
        public AccessLog()
        {
            Time = System.DateTime.Now.ToString();
            LicenseType = LicenseType.Term;
        }

        public string Time { get; set; }
        public LicenseType LicenseType { get; set; }
    }
}
