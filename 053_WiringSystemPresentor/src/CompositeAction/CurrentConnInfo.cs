/*
 * Holds the state of the connector currently being edited: its assignment, a pair of image ids,
 * four check flags and a list of sub-part entries.
 */
using System.Collections.Generic;
using Lemonade;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CurrentConnInfo
    {
        /// <summary>
        /// Every property starts as a new object or false, so callers can read any of them before
        /// setting it.
        /// </summary>
        public CurrentConnInfo()
        {
            ConnectorAssignment = new ConnectorAssignment();
            LRUpDownImageidList = new Pair<string, string>();
            WithdrawDirectionCheck = false;
            TapTerminalCheck = false;
            FaultyAssemblyPreventionCheck = false;
            EndJigCheck = false;
            ConnectorSubPart = new List<string>();
        }

        public ConnectorAssignment ConnectorAssignment { get; set; }

        public Pair<string, string> LRUpDownImageidList { get; set; }

        public bool WithdrawDirectionCheck { get; set; }

        public bool TapTerminalCheck { get; set; }

        public bool FaultyAssemblyPreventionCheck { get; set; }

        public bool EndJigCheck { get; set; }

        public List<string> ConnectorSubPart { get; set; }
    }
}
