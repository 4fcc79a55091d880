// Written from its callers (the wiring tables of the report plug-ins 069 and 070) because no file
// of the tree declares it: the values they name.
namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Which end of a wire a report row describes: the wire's start (From, which the 070 wiring
    /// table calls Main) or its other end (To, there called Endpoint).
    /// </summary>
    public enum WireLocation
    {
        From,
        To,
        Main = From,
        Endpoint = To,
    }
}
