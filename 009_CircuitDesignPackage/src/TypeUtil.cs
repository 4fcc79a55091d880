/*
 * Converts between three ways of naming a kind of part: part-type strings, the SymbolType enum and
 * the EntityType enum. Each converter tests its input against every case in a separate if
 * statement rather than an else-if chain, and falls back to None or an empty string when nothing
 * matches. Several kinds collapse into one along the way, so these maps are not all inverses of
 * each other. The int-returning methods cast the enum before returning, so callers receive its
 * numeric value.
 */
namespace CircuitDesignPackage
{
    public static class TypeUtil
    {
        /// <summary>
        /// The comparison is exact and case-sensitive, so "housing" or a null string matches no
        /// case and yields the int value of SymbolType.None.
        /// </summary>
        static public int GetSymbolTypeFromPartType(string partType)
        {
            SymbolType symbolType = SymbolType.None;

            if (partType == "Device") symbolType = SymbolType.Device;
            // The part-type string for connectors is "Housing". The other thirteen strings are
            // spelled the same as their SymbolType names.
            if (partType == "Housing") symbolType = SymbolType.Connector;
            if (partType == "ETC") symbolType = SymbolType.ETC;
            if (partType == "Terminal") symbolType = SymbolType.Terminal;
            if (partType == "Tube") symbolType = SymbolType.Tube;
            if (partType == "Tape") symbolType = SymbolType.Tape;
            if (partType == "Clip") symbolType = SymbolType.Clip;
            if (partType == "Joint") symbolType = SymbolType.Joint;
            if (partType == "Jig") symbolType = SymbolType.Jig;
            if (partType == "Exterior") symbolType = SymbolType.Exterior;
            if (partType == "Bracket") symbolType = SymbolType.Bracket;
            if (partType == "Retainer") symbolType = SymbolType.Retainer;
            if (partType == "Bulb") symbolType = SymbolType.Bulb;
            if (partType == "Label") symbolType = SymbolType.Label;

            return (int)symbolType;
        }

        /// <summary>
        /// This reverses the method above for its fourteen symbol types. Any other SymbolType, such
        /// as Resistor or GND, returns an empty string, so a round trip through these two methods
        /// keeps only those fourteen.
        /// </summary>
        static public string GetPartTypeFromSymbolType(SymbolType symbolType)
        {
            string partType = string.Empty;

            if (symbolType == SymbolType.Device) partType = "Device";
            if (symbolType == SymbolType.Connector) partType = "Housing";
            if (symbolType == SymbolType.ETC) partType = "ETC";
            if (symbolType == SymbolType.Terminal) partType = "Terminal";
            if (symbolType == SymbolType.Tube) partType = "Tube";
            if (symbolType == SymbolType.Tape) partType = "Tape";
            if (symbolType == SymbolType.Clip) partType = "Clip";
            if (symbolType == SymbolType.Joint) partType = "Joint";
            if (symbolType == SymbolType.Jig) partType = "Jig";
            if (symbolType == SymbolType.Exterior) partType = "Exterior";
            if (symbolType == SymbolType.Bracket) partType = "Bracket";
            if (symbolType == SymbolType.Retainer) partType = "Retainer";
            if (symbolType == SymbolType.Bulb) partType = "Bulb";
            if (symbolType == SymbolType.Label) partType = "Label";

            return partType;
        }

        static public string GetPartTypeFromEntityType(EntityType type)
        {
            string partType = string.Empty;

            if (type == EntityType.Device) partType = "Device";
            // Connector and MConnector both become "Housing". The lines below fold the four
            // exterior kinds into "Exterior" and eleven electrical kinds into "Element", so the
            // original EntityType cannot be recovered from the returned string.
            if (type == EntityType.Connector || type == EntityType.MConnector) partType = "Housing";
            if (type == EntityType.ETC) partType = "ETC";
            // GetSymbolTypeFromPartType has no case for "Wire" or "Element", so passing either
            // string back there gives SymbolType.None.
            if (type == EntityType.Wire) partType = "Wire";
            if (type == EntityType.Terminal) partType = "Terminal";
            if (type == EntityType.Tube) partType = "Tube";
            if (type == EntityType.Tape) partType = "Tape";
            if (type == EntityType.Clip) partType = "Clip";
            if (type == EntityType.Joint) partType = "Joint";
            if (type == EntityType.Jig) partType = "Jig";
            if (type == EntityType.Grommet || type == EntityType.Protector || type == EntityType.Sleeving || type == EntityType.Spiralwrap) partType = "Exterior";
            if (type == EntityType.Bracket) partType = "Bracket";
            if (type == EntityType.Retainer) partType = "Retainer";
            if (type == EntityType.Bulb) partType = "Bulb";
            if (type == EntityType.Label) partType = "Label";
            if (type == EntityType.ElectricDevice || type == EntityType.PowerUnit || type == EntityType.Capacitor || type == EntityType.Inductor || type == EntityType.Resistor || type == EntityType.Fuse || type == EntityType.Relay || type == EntityType.Switch || type == EntityType.Diode || type == EntityType.Motor || type == EntityType.GND) partType = partType = "Element";

            return partType;
        }

        /// <summary>
        /// Unlike GetPartTypeFromSymbolType, this method also covers the eleven electrical symbol
        /// types. Any symbol type not listed, including None, yields the int value of
        /// EntityType.None.
        /// </summary>
        static public int GetEntityTypeFromSymbolType(SymbolType type)
        {
            EntityType entityType = EntityType.None;

            if (type == SymbolType.Device) entityType = EntityType.Device;
            if (type == SymbolType.ElectricDevice) entityType = EntityType.ElectricDevice;
            if (type == SymbolType.PowerUnit) entityType = EntityType.PowerUnit;
            if (type == SymbolType.Capacitor) entityType = EntityType.Capacitor;
            if (type == SymbolType.Inductor) entityType = EntityType.Inductor;
            if (type == SymbolType.Resistor) entityType = EntityType.Resistor;
            if (type == SymbolType.Fuse) entityType = EntityType.Fuse;
            if (type == SymbolType.Relay) entityType = EntityType.Relay;
            if (type == SymbolType.Switch) entityType = EntityType.Switch;
            if (type == SymbolType.Diode) entityType = EntityType.Diode;
            if (type == SymbolType.Motor) entityType = EntityType.Motor;
            if (type == SymbolType.GND) entityType = EntityType.GND;
            if (type == SymbolType.Connector) entityType = EntityType.Connector;
            if (type == SymbolType.ETC) entityType = EntityType.ETC;
            if (type == SymbolType.Terminal) entityType = EntityType.Terminal;
            if (type == SymbolType.Tube) entityType = EntityType.Tube;
            if (type == SymbolType.Tape) entityType = EntityType.Tape;
            if (type == SymbolType.Clip) entityType = EntityType.Clip;
            if (type == SymbolType.Joint) entityType = EntityType.Joint;
            if (type == SymbolType.Jig) entityType = EntityType.Jig;
            // Exterior has four EntityType counterparts but maps back only to Grommet. For
            // example, EntityType.Protector becomes "Exterior", then SymbolType.Exterior, then
            // returns here as Grommet.
            if (type == SymbolType.Exterior) entityType = EntityType.Grommet;      
            if (type == SymbolType.Bracket) entityType = EntityType.Bracket;
            if (type == SymbolType.Retainer) entityType = EntityType.Retainer;
            if (type == SymbolType.Bulb) entityType = EntityType.Bulb;
            if (type == SymbolType.Label) entityType = EntityType.Label;

            return (int)entityType;
        }

        /// <summary>
        /// 직접회로에서 도입된 단자대는  Terminal 타입으로 변경됨 
        /// for backward compatibility 
        /// (taken over from the 052 copy of this class, which holds it alone)
        /// </summary>
        public static bool IsTerminalPartType(string type)
        {
            // An enum's ToString gives the member name, so this matches only the exact,
            // case-sensitive strings "Terminal" and "RingTerminal". A null or any other string
            // returns false.
            if(type == PartType.Terminal.ToString() ||
                type == PartType.RingTerminal.ToString())
            {
                return true;
            }
            return false;
        }
    }
}
