/*
 * LSC_Base gives schematic items a BaseId, which its own constructor leaves null. LSC_Conductor
 * adds a list of segment schem ids and sets BaseId to empty.
 */
using Lemonade;
using Migration.Logic.Container;
using System;
using System.Collections.Generic;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Base : L_ILogicEntity
    {
        public LSC_Base()
        {

        }

        public string BaseId { get; set; }
    }

    public class LSC_Conductor : LSC_Base
    {
        public LSC_Conductor() : base()
        {
            SegmentSchemIds = new List<String>();

            BaseId = "";
        }

        public List<String> SegmentSchemIds { get; set; }
    }
}
