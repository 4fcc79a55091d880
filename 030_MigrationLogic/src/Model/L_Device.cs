/*
 * Device model part with no fields beyond those of L_Base.
 */
using Lemonade;

namespace Migration.Logic.Model
{
    public class L_Device : L_Base
    {
        public L_Device()
        {
        }
    }
}
