/*
 * Carries the checkers and both result maps from the adders to DrcExecutor; the constructor
 * creates all three empty, so adders can add to them straight away.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;
using System.Collections.Generic;


namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcResult
    {
        public List<Checker> Checkers { get; set; }

        public Dictionary<DrcResultType, List<DrcResultInfo>> ResultMap { get; set; }

        public Dictionary<string, List<DrcDetailInfo>> DetailResultMap { get; set; }
        
        public DrcResult()
        {
            Checkers = new List<Checker>();
            ResultMap = new Dictionary<DrcResultType, List<DrcResultInfo>>();
            DetailResultMap = new Dictionary<string, List<DrcDetailInfo>>();
        }
    }
}
