/*
 * Describes a wire as an id, a visibility flag, a connection reference string and an ordered list
 * of segments.
 */
using System.Collections.Generic;
namespace Migration.XMLPackage.SchemDesign
{
    //电线
    public class schemwire
    {
        public string id { get; set; }
        public bool visibility { get; set; }
        public string connref { get; set; }
        //segments线条序列
        public List<schemsegment> list_segment { get; set; }

        /// <summary>
        /// Starts hidden, with empty strings and a non-null empty segment list that callers can add
        /// to directly.
        /// </summary>
        public schemwire()
        {
            this.id = "";
            this.visibility = false;
            this.connref = "";
            this.list_segment = new List<schemsegment>();

        }

    }

}
