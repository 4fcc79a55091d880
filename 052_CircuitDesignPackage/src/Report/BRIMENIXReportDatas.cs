/*
 * Holds one wire row of a report as plain strings: wire name and description, a Dim value, the
 * from and to connector name, pin and terminal, the wire spec and an EMC field.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using MsgPack.Serialization;
using CircuitDesignPackage.Setting;
using MongoDB.Bson;

namespace CircuitDesignPackage.Report
{
    public class BRIMENIXReportDatas
    {
        public string Id { get; set; }
        public string WireNames { get; set; }
        public string WireDescription { get; set; }
        public string Dim { get; set; }
        public string FromConnName { get; set; }
        public string FromConnPin { get; set; }
        public string FromTerminal { get; set; }
        public string ToConnName { get; set; }
        public string ToConnPin { get; set; }
        public string ToTerminal { get; set; }
        public string WireSpec { get; set; }
        public string EMC { get; set; }

        public BRIMENIXReportDatas()
        {
            // ObjectId.GenerateNewId gives each new row its own 24-character hex id without a
            // database call; every other field starts as an empty string, so no property is null
            // until a caller sets it.
            Id = ObjectId.GenerateNewId().ToString();
            WireNames = string.Empty;
            WireDescription = string.Empty;
            Dim = string.Empty;
            FromConnName = string.Empty;
            FromConnPin = string.Empty;
            FromTerminal = string.Empty;
            ToConnName = string.Empty;
            ToConnPin = string.Empty;
            ToTerminal = string.Empty;
            WireSpec = string.Empty;
            EMC = string.Empty;
        }
    }
}
