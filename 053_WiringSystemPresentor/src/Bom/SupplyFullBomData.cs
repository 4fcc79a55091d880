/*
 * Bundles a full BOM list with a list of heat tube rows; both start null.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class SupplyFullBomData
    {
        public List<CompareBOMData> fullBOM { get; set; }
        public List<HEATTubeDataForTXT> tmlDic { get; set; }

        public SupplyFullBomData()
        { }
    }     
}
