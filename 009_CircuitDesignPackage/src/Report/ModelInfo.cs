using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Holds the schematic and physical ids that share one model, with a quantity for how many
    /// times the id repeats.
    /// </summary>
    public class ModelInfo
    {
        /// <summary>
        /// 결선 ID
        /// </summary>
        public List<string> SchmIds { get; set; }

        /// <summary>
        /// 물리 ID
        /// </summary>
        public List<string> EntyIds { get; set; }

        /// <summary>
        /// Entity Type
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 중복 ID 개수
        /// </summary>
        public int Qty { get; set; }

        public ModelInfo()
        {
            SchmIds = new List<string>();
            EntyIds = new List<string>();
            // Type -1 means no entity type has been assigned yet.
            Type = -1;
            // A new record counts as one occurrence; callers raise Qty when they merge duplicates.
            Qty = 1;
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="schmIds"></param>
        /// <param name="entyIds"></param>
        /// <param name="unit"></param>
        public ModelInfo(List<string> schmIds, List<string> entyIds, int unit)
        {
            // The lists are stored by reference, so later changes by the caller show up in this
            // record.
            SchmIds = schmIds;
            EntyIds = entyIds;
            Type = -1;
            Qty = unit;
        }

        /// <summary>
        /// 복사 생성자
        /// </summary>
        /// <param name="mi"></param>
        public ModelInfo(ModelInfo mi)
        {
            // This copy shares the same id lists as mi; adding an id to one adds it to both.
            SchmIds = mi.SchmIds;
            EntyIds = mi.EntyIds;
            Type = mi.Type;
            Qty = mi.Qty;
        }
    }
}
