/*
 * Plain data holder for the options of a circuit check, split into a creation type, a generation
 * type and a set of equipment flags in Fulldetails. The constructor of CircuitCheckList builds all
 * three parts, so a new instance has no null sub-object until a caller assigns one through a
 * setter. Every flag starts false. Callers read and write the flags directly, and no type here
 * checks how they combine.
 */
using System;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class CircuitCheckList
    {
        /// <summary>
        /// Builds each sub-object up front, so a caller can set a flag such as
        /// list.CreationType.Auto without first creating its holder.
        /// </summary>
        public CircuitCheckList()
        {
            CreationType = new CreationType();
            GenerationType = new GenerationType();
            Fulldetails = new Fulldetails();
        }
        public CreationType CreationType { get; set; }
        public GenerationType GenerationType { get; set; }
        public Fulldetails Fulldetails { get; set; }
    }
    /// <summary>
    /// Auto and Manual are two independent flags: nothing stops both from being true, or both
    /// false, so any rule that only one may be chosen lives with the callers.
    /// </summary>
    public class CreationType
    {
        public CreationType()
        {
            Auto = false;
            Manual = false;
        }
        public Boolean Auto { get; set; }
        public Boolean Manual { get; set; }
    }
    /// <summary>
    /// first and second are two independent flags with the same lack of mutual exclusion as Auto
    /// and Manual.
    /// </summary>
    public class GenerationType
    {
        public GenerationType()
        {
            first = false;
            second = false;
        }
        public Boolean first { get; set; }
        public Boolean second { get; set; }
    }
    public class Fulldetails
    {
        /// <summary>
        /// Sets each of the sixteen flags to false. These values match the default for bool, so a
        /// newly added flag needs no line here to start false.
        /// </summary>
        public Fulldetails()
        {
            LEDController = false;
            CommonInterface_kimil = false;
            FirstInterface_circuit_80P = false;
            FirstInterface_circuit_160P = false;
            SecondInterface_circuit = false;
            MultiConnector_kimil_10CH = false;
            MultiConnector_kimil_20CH = false;
            EarthCheckJig = false;

            ConnectorCircuitCheckJig = false;
            ClipCheckJig_horizontal = false;
            ClipCheckJig_vertical = false;
            CircuitCheckjig_slide = false;
            CircuitCheckjig_ncy = false;
            CircuitCheckjig_lever = false;
            CircuitCheckjig_socket = false;
            CircuitCheckjig_box = false;

        }
        /// <summary>
        /// The flags split into two groups: controller, interface and connector items first, then
        /// the check jigs. No property depends on another.
        /// </summary>
        public Boolean LEDController { get; set; }
        public Boolean CommonInterface_kimil { get; set; }
        public Boolean FirstInterface_circuit_80P { get; set; }
        public Boolean FirstInterface_circuit_160P { get; set; }
        public Boolean SecondInterface_circuit { get; set; }
        public Boolean MultiConnector_kimil_10CH { get; set; }
        public Boolean MultiConnector_kimil_20CH { get; set; }
        public Boolean EarthCheckJig { get; set; }


        public Boolean ConnectorCircuitCheckJig { get; set; }
        public Boolean ClipCheckJig_horizontal { get; set; }
        public Boolean ClipCheckJig_vertical { get; set; }
        public Boolean CircuitCheckjig_slide { get; set; }
        public Boolean CircuitCheckjig_ncy { get; set; }
        public Boolean CircuitCheckjig_lever { get; set; }
        public Boolean CircuitCheckjig_socket { get; set; }
        public Boolean CircuitCheckjig_box { get; set; }
    }
}
