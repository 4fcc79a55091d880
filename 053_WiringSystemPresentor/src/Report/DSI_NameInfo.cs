/*
 * A plain holder of harness names, issues and dates, customer, site, range, board size and add-on
 * settings as settable properties, with no logic of its own. The constructor sets every string to
 * empty and every number to zero, so a new instance never exposes null text.
 */
using DevExpress.XtraReports.UI;
using Lemonade.Mathmatics;
using System;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Report
{
    public class DSI_NameInfo
    {
        public DSI_NameInfo()
        {
            HarnessName1 = String.Empty;
            HarnessIssue1 = string.Empty;
            HarnessDate1 = string.Empty;
            FileVersion = 0;
            CustomerName = string.Empty;
            HarnessName2 = string.Empty;
            HarnessIssue2 = string.Empty;
            HarnessDate2 = string.Empty;
            Site = string.Empty;
            Range = string.Empty;
            // Board dimensions are whole numbers, so fractional sizes must be rounded or truncated
            // by whoever assigns them.
            BoardLength = 0;
            BoardWidth = 0;
            TubeAddOnType = string.Empty;
            // The tube add-on factor is stored as text rather than a number, so any arithmetic on
            // it needs parsing first.
            TubeAddOnFactor = string.Empty;
            ManualTerminal = string.Empty;
            SealedConnectors = string.Empty;

        }
        /// <summary>
        /// The two sets of name, issue and date fields, suffixed 1 and 2, are independent; nothing
        /// here links or checks one set against the other.
        /// </summary>
        public string HarnessName1 { get; set; }
        public string HarnessIssue1 { get; set; }
        public string HarnessDate1 { get; set; }
        public int FileVersion { get; set; }
        public string CustomerName { get; set;}
        public string HarnessName2 { get; set;}
        public string HarnessIssue2 { get; set;}
        public string HarnessDate2 { get; set; }
        public string Site { get; set; }
        public string Range { get; set; }
        public int BoardLength { get; set; }
        public int BoardWidth { get; set; }
        public string TubeAddOnType { get; set; }
        public string TubeAddOnFactor { get; set; }
        public string ManualTerminal { get; set; }
        public string SealedConnectors { get; set; }
    }
}
