/*
 * Groups one main wire list with a list of branch wire lists, a type string and a running sum,
 * with no logic.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    public class JointWireCombi
    {
        /// <summary>
        /// The main list and the branch list are created empty and the sum starts at 0, so callers
        /// can add to them at once.
        /// </summary>
        public JointWireCombi()
        {
            Type = "";
            MainWire = new WireList();
            BranchWires = new List<WireList>();
            SumJCSA = 0;
        }

        public string Type { get; set; }
        public WireList MainWire { get; set; }
        public List<WireList> BranchWires { get; set; }
        public double SumJCSA { get; set; }
    }
}
