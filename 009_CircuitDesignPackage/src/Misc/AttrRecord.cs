/*
 * Holds one record's column values as strings, starting with an empty list.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Misc
{
    public class AttrRecord
    {
        public AttrRecord()
        {
            ColDatas = new List<string>();
        }

        public List<string> ColDatas { get; set; }
    }
}
