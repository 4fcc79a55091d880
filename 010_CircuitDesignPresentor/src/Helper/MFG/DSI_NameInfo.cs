/*
 * Holds a set of harness and board settings as plain get/set properties over private backing
 * fields, with no validation or logic beyond storage. The constructor gives every property a
 * starting value, so a new instance can be read and filled field by field in any order.
 */
using System;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class DSI_NameInfo
    {
        /// <summary>
        /// Every string property starts as "" and every int as 0, so a fresh instance never returns
        /// null from a getter; a setter can still store null afterwards.
        /// </summary>
        public DSI_NameInfo()
        {
            HarnessName1 = "";
            HarnessIssue1 = "";
            HarnessDate1 = "";

            // The setter takes any int, including negatives, unchanged.
            FileVersion = 0;

            CustomerName = "";
            HarnessName2 = "";
            HarnessIssue2 = "";
            HarnessDate2 = "";
            Site = "";
            Range = "";
            BoardLength = 0;
            BoardWidth = 0;
            TubeAddOnType = "";
            TubeAddOnFactor = "";
            ManualTerminal = "";
            SealedConnectors = "";
        }

        /// <summary>
        /// The Name1/Issue1/Date1 fields and the Name2/Issue2/Date2 fields inside the region are
        /// separate storage; setting one set never changes the other.
        /// </summary>
        private string _HarnessName1;
        public string HarnessName1
        {
            set { _HarnessName1 = value; }
            get { return _HarnessName1; }
        }


        private string _HarnessIssue1;
        public string HarnessIssue1
        {
            set { _HarnessIssue1 = value; }
            get { return _HarnessIssue1; }
        }

        /// <summary>
        /// Dates are kept as raw strings and never parsed, so whatever text format is assigned is
        /// returned unchanged.
        /// </summary>
        private string _HarnessDate1;
        public string HarnessDate1
        {
            set { _HarnessDate1 = value; }
            get { return _HarnessDate1; }
        }

        private int _FileVersion;                   // bom format
        public int FileVersion
        {
            set { _FileVersion = value; }
            get { return _FileVersion; }
        }

        #region DSI

        private string _CustomerName;
        public string CustomerName
        {
            set { _CustomerName = value; }
            get { return _CustomerName; }
        }

        private string _HarnessName2;
        public string HarnessName2
        {
            set { _HarnessName2 = value; }
            get { return _HarnessName2; }
        }

        private string _HarnessIssue2;
        public string HarnessIssue2
        {
            set { _HarnessIssue2 = value; }
            get { return _HarnessIssue2; }
        }

        private string _HarnessDate2;
        public string HarnessDate2
        {
            set { _HarnessDate2 = value; }
            get { return _HarnessDate2; }
        }

        private string _Site;
        public string Site
        {
            set { _Site = value; }
            get { return _Site; }
        }

        private string _Range;
        public string Range
        {
            set { _Range = value; }
            get { return _Range; }
        }

        /// <summary>
        /// No unit or range is enforced on the board size, and the default 0 cannot be told apart
        /// from an explicitly assigned 0.
        /// </summary>
        private int _BoardLength;
        public int BoardLength
        {
            set { _BoardLength = value; }
            get { return _BoardLength; }
        }

        private int _BoardWidth;
        public int BoardWidth
        {
            set { _BoardWidth = value; }
            get { return _BoardWidth; }
        }
        private string _TubeAddOnType;
        public string TubeAddOnType
        {
            set { _TubeAddOnType = value; }
            get { return _TubeAddOnType; }
        }

        /// <summary>
        /// The factor is stored as text, not a number, so any numeric parsing is left to the
        /// caller.
        /// </summary>
        private string _TubeAddOnFactor;
        public string TubeAddOnFactor
        {
            set { _TubeAddOnFactor = value; }
            get { return _TubeAddOnFactor; }
        }


        private string _ManualTerminal;
        public string ManualTerminal
        {
            set { _ManualTerminal = value; }
            get { return _ManualTerminal; }
        }
        /// <summary>
        /// Like ManualTerminal, this flag-like setting is a free string rather than a bool, so any
        /// value is accepted.
        /// </summary>
        private string _SealedConnectors;
        public string SealedConnectors
        {
            set { _SealedConnectors = value; }
            get { return _SealedConnectors; }
        }


        #endregion
    }
}
