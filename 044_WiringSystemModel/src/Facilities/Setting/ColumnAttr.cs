/*
 * Column display settings: Visible maps a column key to a flag and Caption maps it to its text.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities.Setting
{
    /// <summary>
    /// Attr Info
    /// </summary>
    public class ColumnAttr
    {
        /// <summary>
        /// 필드 유효성 
        /// </summary>
        public Dictionary<string, bool> Visible { set; get; }

        /// <summary>
        /// 필드 Description
        /// </summary>
        public Dictionary<string, string> Caption { set; get; }

        public ColumnAttr()
        {
            this.Visible = new Dictionary<string, bool>();

            // always needed
            if (!this.Visible.ContainsKey("Id"))
            {
                this.Visible.Add("Id", false);
            }

            this.Caption = new Dictionary<string, string>();
        }
    }
}
