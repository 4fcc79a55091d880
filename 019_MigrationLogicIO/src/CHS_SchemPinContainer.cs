using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
// using CadSystem; (no file declares this namespace)

namespace Migration.Logic.IO
{
    /// <summary>
    /// container for schem pins
    /// </summary>
    public class CHS_SchemPinContainer : CHS_Schem
    {
        /// <summary>
        /// Starts with an empty pin list and an empty attachment id, so readers never see null.
        /// </summary>
        public CHS_SchemPinContainer()
        {
            SchemPins = new List<CHS_SchemPin>();
            SchemAttachmentId = "";
        }
        public List<CHS_SchemPin> SchemPins { get; set; }
        public List<string> SchemPinIds
        {
            // Computed on each read from SchemPins, so it always reflects the current list.
            get { return ToList<CHS_SchemPin>(SchemPins); }
        }

        public Dictionary<string, string> SchemPinIdMap
        {
            get { return ToDictionary<CHS_SchemPin>(SchemPins); }
        }

        /// <summary>
        /// id of the attachment item on the same graphic
        /// </summary>
        public String SchemAttachmentId { get; set; }
    }
}
