/*
 * Top-level container for a project, holding identity fields, a shared model document, shares and
 * designs keyed by BaseId, a name-template map, options, and a harness code typed from the XML
 * model. Add, remove and find for designs and shares each delegate to L_Helper on the matching
 * map. Unlike the other containers, it does not implement L_ILogicEntity, and its parent id
 * property is spelled ParentID.
 */
using Migration.Logic.Model;
using Migration.XMLPackage.XmlModel;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_Project
    {
        public L_Project()
        {
            BaseId = "";
            Name = "";
            Description = "";
            ShareModelDocument = new L_ModelDocument();
            ShareMap = new Dictionary<string, L_Share>();
            DesignMap = new Dictionary<string, L_Design>();
            NameTemplate = new Dictionary<string, string>();
            ParentID = "";
            HarnessCode = new objecttypeinfo();
            OptionList = new Dictionary<string, option>();
            DiagrmDesignMap = new Dictionary<string, string>();
            DRNum = "";
        }

        public string BaseId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public L_ModelDocument ShareModelDocument { get; set; }
        public Dictionary<string, L_Share> ShareMap { get; set; }
        public Dictionary<string, L_Design> DesignMap { get; set; }
        /// <summary>
        /// A string-to-string map that callers fill and read; the add and remove methods here do
        /// not update it.
        /// </summary>
        public Dictionary<string, string> DiagrmDesignMap { get; set; }
        public objecttypeinfo HarnessCode { get; set; }
        public Dictionary<string, option> OptionList { get; set; }
        /// <summary>
        /// Unlike L_Design.AddDiagram, this leaves design.ParentId unchanged; a null design throws
        /// on design.BaseId.
        /// </summary>
        public bool AddDesign(L_Design design)
        {
            return L_Helper.AddItem<string, L_Design>(DesignMap, design.BaseId, design);
        }
        public bool RemoveDesign(string designId)
        {
            return L_Helper.RemoveItem<string, L_Design>(DesignMap, designId);
        }
        public L_Design FindDesign(string designId)
        {
            return L_Helper.FindItem<string, L_Design>(DesignMap, designId);
        }

        public bool AddShare(L_Share share)
        {
            return L_Helper.AddItem<string, L_Share>(ShareMap, share.BaseId, share);
        }

        public bool RemoveShare(string id)
        {
            return L_Helper.RemoveItem<string, L_Share>(ShareMap, id);
        }

        public L_Share FindShare(string id)
        {
            return L_Helper.FindItem<string, L_Share>(ShareMap, id);
        }

        /// <summary>
        /// Live view of ShareMap values with no defined order.
        /// </summary>
        public IEnumerable<L_Share> Shares
        {
            get
            {
                return ShareMap.Values;
            }
        }

        public Dictionary<string, string> NameTemplate { get; set; }

        public string DRNum { get; set; }
        public string ParentID { get; set; }
    }
}
