/*
 * Holds an app id and a string-to-string map; the constructor makes both non-null so callers can
 * fill them directly.
 */
using System.Collections.Generic;

namespace NetDataPkg
{
    public class Permission
    {
        public Permission()
        {
            AppId = string.Empty;
            Value = new Dictionary<string, string>(); //AppId, restricted User
        }

        public string AppId { get; set; }//permiossion Id
        public Dictionary<string, string> Value { get; set; }//permission's restricted User
    }
}
