/*
 * A wire part assignment with a wire number, group, circuit ids and a list of lengths. The copy
 * constructor takes the shared part assignment fields through
 * ModelCopyHelper.SetPartAssignmentProperty and the circuit ids through
 * ModelCopyHelper.CopyStrings. It builds a new NumericalValue for each length, so the copy's
 * lengths change independently.
 */
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Harnesses;

namespace WiringSystem.Model.PartAssignments
{
    public class WireAssignment : PartAssignment
    {
        #region public properties
        public string WireNumber { get; set; }

        public IList<string> CircuitIds { get; set; }

        public string WireGroup { get; set; }

        public IList<NumericalValue> Lengths { get; set; }


        #endregion
        public WireAssignment()
        {
            WireNumber = "";
            WireGroup = "";
            CircuitIds = new List<string>();
            Lengths = new List<NumericalValue>();

            Category = Categories.Wire;
        }

        public WireAssignment(WireAssignment wa)
        {
            ModelCopyHelper.SetPartAssignmentProperty(wa,this);

            WireNumber = wa.WireNumber;
            WireGroup = wa.WireGroup;
            CircuitIds = ModelCopyHelper.CopyStrings(wa.CircuitIds);
            Lengths = new List<NumericalValue>();
            foreach (var length in wa.Lengths)
            {
                Lengths.Add(new NumericalValue(length));
            }

            // Set last, so the copy is a Wire whatever category the helper copied over.
            // SpecialWireAssignment sets its own category after this runs.
            Category = Categories.Wire;
        }

        public override BaseItem Copy()
        {
            return new WireAssignment(this);
        }


    }
}
