/*
 * Holds the outcome of a design rule check: the checkers that ran, result infos grouped by
 * DrcResultType and detail infos keyed by a string. The constructor creates all three collections
 * empty, so callers can add entries without null checks.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcResult
    {
        #region === Public Property ===
        public List<Checker> Checkers { get; set; }
        public Dictionary<DrcResultType, List<DrcResultInfo>> ResultMap { get; set; }
        public Dictionary<String, List<DrcDetailInfo>> DetailResultMap { get; set; }
        #endregion

        #region === Constructor ===
        public DrcResult() 
        {
            this.Checkers = new List<Checker>();
            this.ResultMap = new Dictionary<DrcResultType, List<DrcResultInfo>>();
            this.DetailResultMap = new Dictionary<string, List<DrcDetailInfo>>();
        }
        #endregion
    }
}
