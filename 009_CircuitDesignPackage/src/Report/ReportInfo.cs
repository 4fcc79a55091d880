/*
 * Bundles the inputs for one report run. The project id, build list name, design ids and check
 * info are stored as passed, while the part-number list starts empty and the check count starts at
 * zero.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager.List;

namespace CircuitDesignPackage.Report
{
    public class ReportInfo
    {
        public string _projectId { set; get; }
        public string _buildListNm { set; get; }
        public List<string> _designIds { set; get; } 

        public int pnCheckCnt { set; get; }

        public List<PartNumber> _pns { set; get; }
        public ReportCheckInfo _rci { set; get; }
        
        /// <summary>
        /// designIds and rci are stored by reference, not copied, so later changes to the caller's
        /// list show up here.
        /// </summary>
        public ReportInfo(string projectId, string blNm, List<string> designIds, ReportCheckInfo rci)
        {
            _projectId = projectId;
            _buildListNm = blNm;
            _designIds = designIds;
            pnCheckCnt = 0;
            _pns = new List<PartNumber>();
            _rci = rci;
        }
    }

}
