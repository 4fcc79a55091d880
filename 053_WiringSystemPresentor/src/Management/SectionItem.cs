/*
 * A section item record that sits under a step and links to parent and child section items by
 * string id.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;
using WiringSystem.Model;
// using WiringSystem.Presentor.Conversion; (no file declares this namespace)
// using Lemonade.CollectionHelper.Graph; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    public class SectionItem : Entity
    {
 
        /// <summary>
        /// Name, Description and SegmentTapeColor stay null here, and the inherited Id is not
        /// assigned.
        /// </summary>
        public SectionItem(string parentStepId)
        {
            ParentStepId = parentStepId;
            CustomCode = "";
            PartNumber = ""; 
            ERPCode = "";
            ParentSectionItem = ParentSectionItem;
            ChildSectionItems = new List<string>();
        }

        /// <summary>
        /// Copies the descriptive fields of item under a new step id, but clears ParentSectionItem
        /// and starts an empty child list, so the copy begins with no links to other section items;
        /// Id is not copied.
        /// </summary>
        public SectionItem(SectionItem item, string _stepID)
        {
            ParentStepId = _stepID;
            Name = item.Name;
            Description = item.Description;
            CustomCode = item.CustomCode;
            PartNumber = item.PartNumber;
            ERPCode = item.ERPCode;
            SegmentTapeColor = item.SegmentTapeColor;
            SpotTape = item.SpotTape;

            ParentSectionItem = "";
            ChildSectionItems = new List<string>();
        }
        public string ParentStepId { get; set; }  
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string ERPCode { get; set; }
        public string ParentSectionItem { get; set; }
        public List<string> ChildSectionItems { get; set; }
        public string CustomCode { get; set; }
        public string SegmentTapeColor { get; set; }
        public bool SpotTape { get; set; }
    }
}
