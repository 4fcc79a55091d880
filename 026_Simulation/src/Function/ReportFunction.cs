/*
 * Declares an internal class ReportFunction whose only member is an empty public constructor.
 */
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Useful;
using NPOI.SS.UserModel;

namespace Simulation.Function
{
    class ReportFunction
    {
        public ReportFunction()
        {

        }
    }
}
