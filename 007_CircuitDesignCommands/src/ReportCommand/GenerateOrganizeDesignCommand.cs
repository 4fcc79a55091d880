/*
 * Report command that keeps a project id given when it is built. Run does no work and always
 * returns true.
 */
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPresentor.CompositeAction;
using Lemonade.Mathmatics;
// using CircuitDesignPackage.Function; (no file declares this namespace)
// using CircuitDesignPackage.DefinedQueries; (no file declares this namespace)


namespace CircuitDesignCommands.ReportCommand
{
    public class GenerateOrganizeDesignCommand : CircuitCommand
    {   
        #region Variable
        /// <summary>
        /// Project identifier from the constructor. Nothing in this class reads it.
        /// </summary>
        private string _ProjectId;
        #endregion

        #region Constructor

        public GenerateOrganizeDesignCommand(ICircuitDesign design, string projectId) : base(design) {
            _ProjectId = projectId;
        }

        #endregion

        #region Override Methods

        public override bool Run()
        {
            return true;
        }       

        #endregion

    }
}
