/*
 * Row of a wire option BOM with cost codes, size, lengths, both end connectors with their pins,
 * terminals and seals, circuit references and segment ids. The constructor sets every string to
 * empty, the numbers to zero and the segment list to a fresh list. Copy builds an independent
 * duplicate so a row can be altered without touching the original.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.OptionBom
{
	public class WireOptionBomItem
	{
		public WireOptionBomItem()
		{ 
			No = 0;
			Option = "";
			Category = "";
			CostCode = "";
            CostCodeH = "";
            CostCodeB = "";
			Material = "";
			SQ = 0;
			Standard = "";
			Qty = "";
			NetLen = "";
			MarLen = "";
			Circuit = "";
			Count = "";
			FromConn = "";
			FPin = "";
			FTin = "";
			ToConn = "";
			TPin = "";
			TTin = "";
			Tml1_Ven = "";
			Tml1_Talrimex = "";
			Tml2_Ven = "";
			Tml2_Talrimex = "";
			Seal1_Ven = "";
			Seal1_Talrimex = "";
			Seal2_Ven = "";
			Seal2_Talrimex = "";
			Note = "";
            FirstCircuitReferenceId = "";
            SecondCircuitReferenceId = "";
            segmentIdList = new List<string>();
            TalrimexCode = "";
		}
        /// <summary>
        /// Copies each property by assignment. Strings are immutable, so sharing them is harmless,
        /// but the segment list is rebuilt item by item, so adding to or removing from the copy's
        /// list leaves this row's list unchanged. Any property added to the class must also be
        /// copied here, or the copy keeps the constructor's default.
        /// </summary>
        public WireOptionBomItem Copy()
        {
            WireOptionBomItem newItem = new WireOptionBomItem();
            newItem.No = No;
            newItem.Option = Option;
            newItem.Category = Category;
            newItem.CostCode = CostCode;
            newItem.CostCodeH = CostCodeH;
            newItem.CostCodeB = CostCodeB;
            newItem.Material = Material;
            newItem.SQ = SQ;
            newItem.Standard = Standard;
            newItem.Qty = Qty;
            newItem.NetLen = NetLen;
            newItem.MarLen = MarLen;
            newItem.Circuit = Circuit;
            newItem.Count = Count;
            newItem.FromConn = FromConn;
            newItem.FPin = FPin;
            newItem.FTin = FTin;
            newItem.ToConn = ToConn;
            newItem.TPin = TPin;
            newItem.TTin = TTin;
            newItem.Tml1_Ven = Tml1_Ven;
            newItem.Tml1_Talrimex = Tml1_Talrimex;
            newItem.Tml2_Ven = Tml2_Ven;
            newItem.Tml2_Talrimex = Tml2_Talrimex;
            newItem.Seal1_Ven = Seal1_Ven;
            newItem.Seal1_Talrimex = Seal1_Talrimex;
            newItem.Seal2_Ven = Seal2_Ven;
            newItem.Seal2_Talrimex = Seal2_Talrimex;
            newItem.Note = Note;
            newItem.FirstCircuitReferenceId = FirstCircuitReferenceId;
            newItem.SecondCircuitReferenceId = SecondCircuitReferenceId;
            // segmentIdList has a public setter. If it was set to null, this loop throws a
            // NullReferenceException, so the list must be non-null when Copy runs.
            foreach (var segId in segmentIdList)
            {
                newItem.segmentIdList.Add(segId);
            }
            newItem.TalrimexCode = TalrimexCode;
            return newItem;
        }
		public int No { get; set; }
		public string Option { get; set; }
		public string Category { get; set; }
		public string CostCode { get; set; }
        public string CostCodeH { get; set; }
        public string CostCodeB { get; set; }
		public string Material { get; set; }
		/// <summary>
		/// SQ is the one numeric measure. Qty, NetLen, MarLen and Count are kept as strings, so any
		/// arithmetic on them needs parsing first.
		/// </summary>
		public double SQ { get; set; }
		public string Standard { get; set; }
		public string Qty { get; set; }
		public string NetLen { get; set; }
		public string MarLen { get; set; }
		public string Circuit { get; set; }
		public string Count { get; set; }
		public string FromConn { get; set; }
		public string FPin { get; set; }
		public string FTin { get; set; }
		public string ToConn { get; set; }
		public string TPin { get; set; }
		public string TTin { get; set; }
		public string Tml1_Ven { get; set; }
		public string Tml1_Talrimex { get; set; }
		public string Tml2_Ven { get; set; }
		public string Tml2_Talrimex { get; set; }
		public string Seal1_Ven { get; set; }
		public string Seal1_Talrimex { get; set; }
		public string Seal2_Ven { get; set; }
		public string Seal2_Talrimex { get; set; }
		public string Note { get; set; }
        public string FirstCircuitReferenceId { get; set; }
        public string SecondCircuitReferenceId{get;set;}
        /// <summary>
        /// The constructor creates this list, so a new row starts with an empty list rather than
        /// null.
        /// </summary>
        public List<string> segmentIdList { get; set; }
        public string TalrimexCode { get; set; }
	}
}
