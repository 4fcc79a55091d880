/*
 * A protection assignment spanning several segments, with a length and a protection area. The copy
 * constructor takes part assignment fields through ModelCopyHelper, then builds new Length and
 * ProtectionArea objects from the source, so the copy's values change independently.
 */
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;

namespace WiringSystem.Model.PartAssignments
{
    public class WireProtectionAssignment : MultiSegmentLocationAssignment
    {
        #region public properties

        public NumericalValue Length { get; set; } 

        public ProtectionArea ProtectionArea { get; set; } 

        #endregion

        #region public methods

        public WireProtectionAssignment()
        {
            Length = new NumericalValue();
            ProtectionArea = new ProtectionArea();

            Category = Categories.WireProtection;
        }

        public WireProtectionAssignment(WireProtectionAssignment wpa)
        {
            ModelCopyHelper.SetPartAssignmentProperty(wpa, this);
            Length = new NumericalValue(wpa.Length);
            ProtectionArea = new ProtectionArea(wpa.ProtectionArea);

            Category = Categories.WireProtection;
        }

        #endregion
    }
}
