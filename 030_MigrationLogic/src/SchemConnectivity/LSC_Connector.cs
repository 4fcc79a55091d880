/*
 * Schematic connector holding an attachment id, a pivot connector id, and two string-to-string
 * maps of pin ids and family connector ids. The constructor creates both maps empty and sets every
 * string, including BaseId, to empty.
 */
using Lemonade;
using Migration.Logic.Container;
using System;
using System.Collections.Generic;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Connector : LSC_Base
    {
        public LSC_Connector() : base()
        {
            SchemAttachmentId = "";
            SchemPivotConnectorId = "";
            SchemPinIds = new Dictionary<string, string>();
            SchemFamilyConnectorIds = new Dictionary<string, string>();

            BaseId = "";
        }

        public String SchemAttachmentId { get; set; }

        public String SchemPivotConnectorId { get; set; }

        public Dictionary<String, String> SchemPinIds { get; set; }

        public Dictionary<String, String> SchemFamilyConnectorIds { get; set; }
    }
}
