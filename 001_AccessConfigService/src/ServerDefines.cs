/*
 * Keys for the endpoint map; Auth, MW, DB, CVL and PS are each filled from one INI section.
 */
using System.Windows.Forms;

namespace AccessConfigService
{
    public class ServerDefines
    {
        public const string Name = "CVA";
        public const string Auth = "Auth";
        public const string Middleware = "MW";
        public const string Database = "DB";
        public const string License = "CVL";
        public const string Patch = "PS";
    }
}
