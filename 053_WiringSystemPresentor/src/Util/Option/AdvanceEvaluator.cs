using System.Windows.Forms;
// using WiringSystem.Presentor.Core; (no file declares this namespace)
// using WiringSystem.Presentor.Core.RepositoryMatcher; (no file declares this namespace)
// using WiringSystem.Presentor.Data; (nothing in this file uses it; its one file, Data/DBInfo.cs, does not compile yet)
using WiringSystem.Presentor.Helper;
// using WIRELIB = TalrimexLib.Wire.Data; (no file declares this namespace)

namespace WiringSystem.Presentor.Util.Option
{
    public enum State
    {
        /// <summary>
        /// None = 0 is the initial state before any token has been read.
        /// </summary>
        None = 0,
        Operand = 1,
        Operator = 2,
        UnaryOperator = 3
    }

    public enum OptionStatus
    {
        /// <summary>
        /// OK = 0 is the default value, so an unset status reads as OK.
        /// </summary>
        OK = 0,
        UndefinedOption = 1,
    }
}
