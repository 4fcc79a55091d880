/*
 * Schematic element kinds numbered from -999 up to -991; none is 0, so the default value matches
 * no member.
 */
namespace Migration.Logic.SchemConnectivity
{
    public enum SchemTypes
    {
        Connector = -999,
        Device = -998,
        Pin = -997,
        Indicator = -996,
        Segment = -995,
        Splice = -994,
        Node = -993,
        Port = -992,
        Hook = -991
    }
}
