/*
 * Splice model part with no data beyond the L_Base fields.
 */
using Lemonade;

namespace Migration.Logic.Model
{
    public class L_Splice : L_Base
    {
        public L_Splice()
        {
        }
    }
}
