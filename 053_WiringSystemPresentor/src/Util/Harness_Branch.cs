/*
 * Plain data holders for wiring harness data: a branch between two named nodes with their points,
 * length and protection; a wire specification with its circuit, colour, cross-section and both
 * connector ends; and a component found at a named node. The three types hold no logic and do not
 * refer to each other. The first two constructors give every property an empty string, 0.0 or a
 * new PointD, so right after construction those objects have no null members.
 */
using Lemonade.Mathmatics;
using System;

namespace WiringSystem.Presentor.Util
{
    public class Harness_Branch_configuration
    {
        /// <summary>
        /// Each end point gets its own new PointD, so the From and To points of one object never
        /// start as a shared instance.
        /// </summary>
        public Harness_Branch_configuration()
        {
            FromNodeName = "";
            FromNodePoint = new PointD();
            ToNodeName = "";
            ToNodePoint = new PointD();            
            Length = 0.0;
            WireProtection = "";
        }
        public String FromNodeName
        {
            get;set;
        }
        public PointD FromNodePoint
        {
            get;set;
        }
        public String ToNodeName
        {
            get;set;
        }
        public PointD ToNodePoint
        {
            get;set;
        }
        public double Length
        {
            get;set;
        }       
        public String WireProtection
        {
            get;set;
        }
    }
    /// <summary>
    /// One wire run between two connectors; WireSQ and NetLength are plain doubles that start at
    /// 0.0, and every text field starts empty.
    /// </summary>
    public class Harness_wire_specification
    {
        public Harness_wire_specification()
        {
            CircuitName = "";
            CircuitOption = "";
            WireInfo = "";
            WireColor = "";
            WireSQ = 0.0;
            wireMat = "";
            FromConnName = "";
            FromPin = "";
            FromPlt = "";
            ToConnName = "";
            ToPin = "";
            ToPlt = "";
            NetLength = 0.0;
        }
        public String CircuitName
        {
            get;set;
        }
        public String CircuitOption
        {
            get;set;
        }
        public String WireInfo
        {
            get;set;
        }
        public String WireColor
        {
            get;set;
        }
        public double WireSQ
        {
            get;set;
        }
        public String wireMat
        {
            get;set;
        }
        public String FromConnName
        {
            get;set;
        }
        public String FromPin
        {
            get;set;
        }
        public String FromPlt
        {
            get;set;
        }
        public String ToConnName
        {
            get;set;
        }
        public String ToPin
        {
            get;set;
        }
        public String ToPlt
        {
            get;set;
        }
        public double NetLength
        {
            get;set;
        }        
    }
    public class Harness_main_node_components
    {
        /// <summary>
        /// This constructor sets nothing, so unlike the two classes above, all four string
        /// properties stay null until assigned.
        /// </summary>
        public Harness_main_node_components()
        {

        }
        public String NodeName
        {
            get;set;
        }
        public String Component
        {
            get;set;
        }
        public String ComponentName
        {
            get;set;
        }
        public String VenderNo
        {
            get;set;
        }
    }
}
