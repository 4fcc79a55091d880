/*
 * Row holding a wire number, name and option, plus an item's category, id and two codes.
 */
using System.ComponentModel;

namespace WiringSystem.Presentor.OptionBom
{
    public class HsgItem
	{
        public HsgItem(int wireNo, string wireName, string wireOption, int category,string id,string talrimexCode,string venderCode)
        {
            WireNo = wireNo;
            WireName = wireName;
            WireOption = wireOption;           
            // Name is derived rather than passed in. The int category is cast to ItemCategory, and
            // its ToString name is looked up through FindHelper. An int that matches no enum
            // member becomes its digits, so 999 turns into "999".
            Name = WiringSystem.Presentor.Helper.FindHelper.GetItemNameByCostCategory(((WiringSystem.Model.ItemCategory)category).ToString());
            Category = category;
            Id = id;
            TalrimexCode = talrimexCode;
            // The venderCode argument is stored as the row's vendor code.
            VenderCode = venderCode;
        }

        /// <summary>
        /// Sets every string to empty and every number to zero, so no property starts null.
        /// </summary>
        public HsgItem()
        {
             WireNo = 0;
             WireName = "";
             WireOption = "";
             Name = "";
             Category = 0;
             Id = "";
             TalrimexCode ="";
             VenderCode = "";
        }
        public int WireNo { get; set; }
        public string WireName { get; set; }
        public string WireOption { get; set; }
        public string Name { get; set; }
        public int Category { get; set; }
        public string Id { get; set; }
        public string TalrimexCode { get; set; }
        public string VenderCode { get; set; }
	}
}
