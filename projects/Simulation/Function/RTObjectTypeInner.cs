// Written from their callers (026 Arrange, CircuitRouting, PnlSimulationGrid, FrmInfo) because no
// file of the tree held them. They name the SchmConn.Type codes the drawing tools store; the
// numbers are those codes as CircuitDesignPackage.Setting.ObjectNames and the creation tools show
// them (pin 1000, device 2000, plug 3002, jack 3003, net 5001, wire 5003, harness segment -6999;
// -5000 the second pin code the tools accept next to 1000). Splice is the pass-through device the
// routing crosses by its pin tables, which the 074 copy of CircuitRouting names Coupler2001: 2001,
// the code ObjectNames keeps for it. Which name stands for which code where no file pairs them is
// chosen for this build: the connector kinds follow the 074 copy of Arrange.GetProperty, which
// compares the same branch with 3001, 3002 and 3003.
namespace Simulation.Function
{
    /// <summary>
    /// SchmConn.Type codes the routing and the simulation grids tell objects apart by.
    /// </summary>
    public static class RTObjectTypeInner
    {
        public const int Pin = 1000;
        public const int VirtualPin = -5000;
        public const int Device = 2000;
        public const int OuterPort = 3001;
        public const int Power = 3002;
        public const int In = 3003;
        public const int Splice = 2001;
        public const int Line = 5001;
        public const int Wire = 5003;
        public const int Conductor = -6999;
    }

    /// <summary>
    /// The same codes as the analysis window names them when it picks its start pins.
    /// </summary>
    public enum EntityConnType
    {
        D_Con1 = RTObjectTypeInner.Pin,
        D_Con2 = RTObjectTypeInner.VirtualPin,
        Device_Con = RTObjectTypeInner.Device,
        Wire_Con = RTObjectTypeInner.OuterPort,
        Voltage_Con = RTObjectTypeInner.Power,
        Symbol_InCounter_Con = RTObjectTypeInner.In,
    }
}
