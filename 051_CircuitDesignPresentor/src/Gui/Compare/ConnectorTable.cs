/*
 * Holds one connector row as string fields and reports which required fields are empty. A new row
 * gets a fresh GUID Id and empty strings, the copy constructor copies every field, and Blanks
 * returns one ColumnType.Connector entry per empty field, in field order.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Compare
{
    class ConnectorTable
    {
        public string Id { get; set; }
        public string Division { get; set; }
        public string Library { get; set; }
        public string Item { get; set; }
        public string Opt { get; set; }
        public string Harness { get; set; }
        public string Name { get; set; }
        public string Series { get; set; }
        public string VendorNumber { get; set; }
        public string Remarks { get; set; }


        /// <summary>
        /// Fields start as empty strings, not null, so Blanks on a new row reports all seven
        /// checked fields.
        /// </summary>
        public ConnectorTable()
        {
            Id = Guid.NewGuid().ToString();
            Division = "";
            Library = "";
            Item = "";
            Opt = "";
            Harness = "";
            Name = "";
            Series = "";
            VendorNumber = "";
            Remarks = "";
        }

        /// <summary>
        /// Id is copied, not regenerated, so the copy keeps the source row's identity.
        /// </summary>
        public ConnectorTable(ConnectorTable conn)
        {
            Id = conn.Id;
            Division = conn.Division;
            Library = conn.Library;
            Item = conn.Item;
            Opt = conn.Opt;
            Harness = conn.Harness;
            Name = conn.Name;
            Series = conn.Series;
            VendorNumber = conn.VendorNumber;
            Remarks = conn.Remarks;
        } 


        /// <summary>
        /// Id, Division and Remarks are never checked. For example, a row with only Series empty
        /// gives a one-entry list holding ColumnType.Connector[7].
        /// </summary>
        public List<string> Blanks()
        {
            List<string> errMsgs = new List<string>();

            if(String.IsNullOrEmpty(Library))
                errMsgs.Add(ColumnType.Connector[2]);

            if (String.IsNullOrEmpty(Item))
                errMsgs.Add(ColumnType.Connector[3]);

            if (String.IsNullOrEmpty(Opt))
                errMsgs.Add(ColumnType.Connector[4]);

            if (String.IsNullOrEmpty(Harness))
                errMsgs.Add(ColumnType.Connector[5]);

            if (String.IsNullOrEmpty(Name))
                errMsgs.Add(ColumnType.Connector[6]);

            if (String.IsNullOrEmpty(Series))
                errMsgs.Add(ColumnType.Connector[7]);

            if (String.IsNullOrEmpty(VendorNumber))
                errMsgs.Add(ColumnType.Connector[8]);

            return errMsgs;
        }
    }
}
