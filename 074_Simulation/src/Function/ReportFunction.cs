/*
 * Declares an internal class whose only member is an empty parameterless constructor, so creating
 * one has no effect.
 */
using CircuitDesignPackage;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Calc; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;


namespace Simulation.Function
{
    class ReportFunction
    {

        
        public ReportFunction()
        {
           
           
        }


       
        
    }
}
