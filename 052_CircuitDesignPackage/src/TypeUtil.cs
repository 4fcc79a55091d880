/*
 * Maps part type values to related type values. GetEntityTypeFromSymbolType turns a PartType into
 * an EntityType number. IsTerminalPartType checks a stored type name against the two terminal part
 * types.
 */
namespace CircuitDesignPackage
{
    public static class TypeUtil
    {
        /// <summary>
        /// PartType을 EntityType으로 변환
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetEntityTypeFromSymbolType(PartType type)
        {
            // Any PartType not listed below, such as RingTerminal, stays None. Each check runs,
            // but a value equals at most one listed type.
            EntityType res = EntityType.None;
            if (type == PartType.Device) res = EntityType.Device;
            if (type == PartType.ElectricDevice) res = EntityType.ElectricDevice;
            if (type == PartType.PowerUnit) res = EntityType.PowerUnit;
            if (type == PartType.Capacitor) res = EntityType.Capacitor;
            if (type == PartType.Inductor) res = EntityType.Inductor;
            if (type == PartType.Resistor) res = EntityType.Resistor;

            if (type == PartType.Fuse) res = EntityType.Fuse;
            if (type == PartType.Relay) res = EntityType.Relay;
            if (type == PartType.Switch) res = EntityType.Switch;
            if (type == PartType.Diode) res = EntityType.Diode;
            if (type == PartType.Motor) res = EntityType.Motor;
            if (type == PartType.GND) res = EntityType.GND;
            if (type == PartType.Connector) res = EntityType.Connector;
            if (type == PartType.ETC) res = EntityType.ETC;

            if (type == PartType.Terminal) res = EntityType.Terminal;
            if (type == PartType.Tube) res = EntityType.Tube;
            if (type == PartType.Tape) res = EntityType.Tape;
            if (type == PartType.Clip) res = EntityType.Clip;
            if (type == PartType.Joint) res = EntityType.Joint;
            if (type == PartType.Jig) res = EntityType.Jig;

            // Exterior is the one case that maps to an EntityType with a different name, Grommet.
            if (type == PartType.Exterior) res = EntityType.Grommet;
            if (type == PartType.Bracket) res = EntityType.Bracket;
            if (type == PartType.Retainer) res = EntityType.Retainer;
            if (type == PartType.Bulb) res = EntityType.Bulb;
            if (type == PartType.Label) res = EntityType.Label;
            // Returns the enum's integer value, not the EntityType itself.
            return (int)res;
        }

        /// <summary>
        /// 직접회로에서 도입된 단자대는  Terminal 타입으로 변경됨 
        /// for backward compatibility 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsTerminalPartType(string type)
        {
            // Compares against the enum member names case-sensitively. "Terminal" and
            // "RingTerminal" return true, while "terminal" returns false.
            if(type == PartType.Terminal.ToString() ||
                type == PartType.RingTerminal.ToString())
            {
                return true;
            }
            return false;
        }
    }

    
}
