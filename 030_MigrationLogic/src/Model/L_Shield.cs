/*
 * Shield model part; every field it carries is inherited from L_Base.
 */
using Lemonade;

namespace Migration.Logic.Model
{
    public class L_Shield : L_Base
    {
        public L_Shield() : base()
        {

        }
    }
}
