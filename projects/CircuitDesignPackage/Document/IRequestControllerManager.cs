// Written from its callers because no file of the tree held it: IRequestManager joins it with
// IPnlRequestManager, and RequestManager (037 Action/RequestManager.cs) implements all three; the
// one state RequestManager holds beyond the other two interfaces is the unit node map.
using System.Collections.Generic;
using CircuitDesignPackage.Entity.Request;

namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// The request-controller side of the requirement tree state.
    /// </summary>
    public interface IRequestControllerManager
    {
        /// <summary>
        /// Unit request nodes by id.
        /// </summary>
        Dictionary<string, GroupRequest> unitNodes { get; set; }
    }
}
