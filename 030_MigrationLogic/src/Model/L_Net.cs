/*
 * Net model part whose data all comes from L_Base.
 */
using Lemonade;

namespace Migration.Logic.Model
{
    public class L_Net : L_Base
    {
        public L_Net() : base()
        {
        }
    }
}
