/*
 * Record that ties a connector number and a group number to two lists of sub-part strings, plus an
 * isAllSub flag.
 */
using System.Collections.Generic;
namespace WiringSystem.Presentor
{
    public class ConnSubGrpMap
    {
        public ConnSubGrpMap()
        {
            ConnInternalNumber = "";
            // The flag starts true, and both lists start empty rather than null, so callers can
            // add to them at once.
            isAllSub = true;
            ConnGrpNo = "";
            FullTimeSubPart = new List<string>();
            ConnSubPart = new List<string>();
        }
        public string ConnInternalNumber { get; set; }
        public bool isAllSub { get; set; }
        public string ConnGrpNo { get; set; }
        public List<string> FullTimeSubPart { get; set; }
        public List<string> ConnSubPart { get; set; }
    }
}
