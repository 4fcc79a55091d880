/*
 * Holds a fixed set of lowercase name strings for schematic items such as devices, pins, nets,
 * shields and wires, plus two parameter names. The class keeps no state. Its values are static
 * readonly fields, so callers read them at run time instead of copying them in as constants, and
 * an instance adds nothing.
 */
namespace Migration.Logic.IO
{
    /// <summary>
    /// CHS schem
    /// </summary>
    public class CHS_SchemNodes
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CHS_SchemNodes() { }
        /// <summary>
        /// Attachment and Propertiedgraphic differ from the other item names here, whose values all
        /// start with the same prefix.
        /// </summary>
        public static readonly string Attachment = "refattachschem";
        public static readonly string Connector = "schemconnector";
        public static readonly string Device = "schemdevice";
        public static readonly string GroundDevice = "schemgrounddevice";
        public static readonly string Hookup = "schemhookup";
        public static readonly string Indicator = "schemindicator";
        public static readonly string Propertiedgraphic = "propertiedgraphic";
        public static readonly string Pin = "schempin";
        public static readonly string Port = "schemport";
        public static readonly string Splice = "schemsplice";
        public static readonly string Net = "schemnet";
        public static readonly string Shield = "schemshield";
        public static readonly string Segment = "schemsegment";
        public static readonly string Wire = "schemwire";

        /// <summary>
        /// Parameters and ParameterExtent stand apart from the schematic item names.
        /// </summary>
        public static readonly string Parameters = "parameters";

        public static readonly string ParameterExtent = "paramextent";
    }
}
