/*
 * Represents one wire row with a GUID identity and twenty text columns, and reports which columns
 * are still blank. New rows start with a fresh Id and empty strings everywhere. The copy
 * constructor clones every field including Id, so a copy and its source share the same Id. Blanks
 * names the missing values using the entries of ColumnType.Wire.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Compare
{
    internal class WireTable
    {
        public string Id { get; set; }
        public string Division { get; set; }
        public string Item { get; set; }
        public string Harn { get; set; }
        public string Wire { get; set; }
        public string Squa { get; set; }
        public string AWG { get; set; }
        public string Col { get; set; }
        public string Mat { get; set; }
        public string FromConnector { get; set; }
        public string FromType { get; set; }
        public string PinID1 { get; set; }
        public string T1 { get; set; }
        public string ToConnector { get; set; }
        public string ToType { get; set; }
        public string PinID2 { get; set; }
        public string T2 { get; set; }
        public string AppCode { get; set; }
        public string Pair { get; set; }
        public string WireType { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// The Id is only generated here. Every other field starts as an empty string instead of
        /// null.
        /// </summary>
        public WireTable()
        {
            Id = Guid.NewGuid().ToString();
            Division = "";
            Item = "";
            Harn = "";
            Wire = "";
            Squa = "";
            AWG = "";
            Col = "";
            Mat = "";
            FromConnector = "";
            FromType = "";
            PinID1 = "";
            T1 = "";
            ToConnector = "";
            ToType = "";
            PinID2 = "";
            T2 = "";
            AppCode = "";
            Pair = "";
            WireType = "";
            Remarks = "";
        }

        /// <summary>
        /// Copies each field without chaining to the blank constructor, so no new Id is created.
        /// The wire argument must not be null.
        /// </summary>
        public WireTable(WireTable wire)
        {
            Id = wire.Id;
            Division = wire.Division;
            Item = wire.Item;
            Harn = wire.Harn;
            Wire = wire.Wire;
            Squa = wire.Squa;
            AWG = wire.AWG;
            Col = wire.Col;
            Mat = wire.Mat;
            FromConnector = wire.FromConnector;
            FromType = wire.FromType;
            PinID1 = wire.PinID1;
            T1 = wire.T1;
            ToConnector = wire.ToConnector;
            ToType = wire.ToType;
            PinID2 = wire.PinID2;
            T2 = wire.T2;
            AppCode = wire.AppCode;
            Pair = wire.Pair;
            WireType = wire.WireType;
            Remarks = wire.Remarks;
        }

        /// <summary>
        /// Returns the ColumnType.Wire entries for each checked field that is null or empty, in
        /// field order. Id, Division and Remarks are never checked. The indexes are fixed, starting
        /// at 2 for Item, so each index must stay aligned with the field beside it. For example, a
        /// row whose only empty fields are Harn and AWG yields Wire[3] then Wire[6]. A fully filled
        /// row yields an empty list, never null.
        /// </summary>
        public List<string> Blanks()
        {
            var l = new List<string>();
            // IsNullOrEmpty counts a whitespace-only value as filled, so such a field is not
            // reported.
            if (String.IsNullOrEmpty(Item)) l.Add(ColumnType.Wire[2]);
            if (String.IsNullOrEmpty(Harn)) l.Add(ColumnType.Wire[3]);
            if (String.IsNullOrEmpty(Wire)) l.Add(ColumnType.Wire[4]);
            if (String.IsNullOrEmpty(Squa)) l.Add(ColumnType.Wire[5]);
            if (String.IsNullOrEmpty(AWG)) l.Add(ColumnType.Wire[6]);
            if (String.IsNullOrEmpty(Col)) l.Add(ColumnType.Wire[7]);
            if (String.IsNullOrEmpty(Mat)) l.Add(ColumnType.Wire[8]);
            if (String.IsNullOrEmpty(FromConnector)) l.Add(ColumnType.Wire[9]);
            if (String.IsNullOrEmpty(FromType)) l.Add(ColumnType.Wire[10]);
            if (String.IsNullOrEmpty(PinID1)) l.Add(ColumnType.Wire[11]);
            if (String.IsNullOrEmpty(T1)) l.Add(ColumnType.Wire[12]);
            if (String.IsNullOrEmpty(ToConnector)) l.Add(ColumnType.Wire[13]);
            if (String.IsNullOrEmpty(ToType)) l.Add(ColumnType.Wire[14]);
            if (String.IsNullOrEmpty(PinID2)) l.Add(ColumnType.Wire[15]);
            if (String.IsNullOrEmpty(T2)) l.Add(ColumnType.Wire[16]);
            if (String.IsNullOrEmpty(AppCode)) l.Add(ColumnType.Wire[17]);
            if (String.IsNullOrEmpty(Pair)) l.Add(ColumnType.Wire[18]);
            if (String.IsNullOrEmpty(WireType)) l.Add(ColumnType.Wire[19]);
            return l;
        }
    }
}
