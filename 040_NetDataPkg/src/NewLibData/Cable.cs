/*
 * Cable part with a group name, material, outside diameter and the ids of its child wires.
 */
using System.Collections.Generic;

namespace NetDataPkg.NewLibData
{
    public class Cable : Part
    {
        public Cable()
            : base()
        {
            this.GroupName = "";
            this.Material = "";
            this.OutsideDiameter = 0;
            this.ChildWireIdList = new List<string>();
        }

        /// <summary>
        /// Copies only the fields declared here; the inherited Part fields come from the base
        /// default constructor, not from ca. The child id list is copied into a new list, so
        /// editing one cable's list leaves the other alone, and a null list stays null.
        /// </summary>
        public Cable(Cable ca)
            : base()
        {
            this.GroupName = ca.GroupName;
            this.Material = ca.Material;
            this.OutsideDiameter = ca.OutsideDiameter;
            this.ChildWireIdList = ca.ChildWireIdList == null ? null : new List<string>(ca.ChildWireIdList);
        }

        public string GroupName { get; set; }
        public string Material { get; set; }
        public double OutsideDiameter { get; set; }
        public List<string> ChildWireIdList { get; set; }
    }
}
