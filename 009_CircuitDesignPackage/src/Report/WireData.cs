/*
 * Defines two wire records for reports. WireInfo carries a wire's basic attributes together with
 * its list of WireContactInfo entries. WireData is the flat row, with from-side and to-side
 * connector, device, pin and terminal fields. WireData can be built empty, copied field for field
 * from another WireData, or seeded from a WireInfo. That last path fills only the wire's own
 * attributes and leaves all endpoint fields at their defaults.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Unlike WireData, this class keeps its string properties null until they are assigned; only
    /// the contact list gets a default.
    /// </summary>
    public class WireInfo
    {
        public string DesignId { get; set; }
        public string Id { get; set; }
        public string HARN { get; set; }
        public string AWG { get; set; }
        public string WIRE { get; set; }
        public string MAT { get; set; }
        public string SQUA { get; set; }
        public string COL { get; set; }
        public string OPT { get; set; }
        public List<WireContactInfo> Wcis { get; set; }

        public WireInfo()
        {
            // Wcis starts as an empty list, so callers can add to it at once; every string
            // property stays null.
            Wcis = new List<WireContactInfo>();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so Wcis is the caller's list
        /// reference itself and is null if null is passed.
        /// </summary>
        public WireInfo(string designId, string id, string hr, string awg, string wn,
            string mat, string sq, string color, string opt, List<WireContactInfo> wcis)
        {
            DesignId = designId;
            Id = id;
            HARN = hr;
            AWG = awg;
            WIRE = wn;
            MAT = mat;
            SQUA = sq;
            COL = color;
            OPT = opt;
            Wcis = wcis;
        }
    }

    public class WireData : ICircuitEntity
    {
        public string DesignId { get; set; }
        public string Id { get; set; }
        public string HARN { get; set; }
        public string WIRE { get; set; }
        public string SQUA { get; set; }
        public string AWG { get; set; }
        public string COL { get; set; }
        public string MAT { get; set; }
        public string FROM_CONNECTOR { get; set; }
        public string FROM_TYPE { get; set; }
        public string FROM_DEVICE { get; set; }
        public string PIN_ID1 { get; set; }
        public string T1 { get; set; }
        public string DEV_PIN_ID1 { get; set; }
        public string TO_CONNECTOR { get; set; }
        public string TO_TYPE { get; set; }
        public string TO_DEVICE { get; set; }
        public string PIN_ID2 { get; set; }
        public string T2 { get; set; }
        public string DEV_PIN_ID2 { get; set; }
        public string APPCODE { get; set; }
        public string Pair { get; set; }
        public string WireType { get; set; }
        public string FROM_CONN_LIBID { get; set; }
        public string TO_CONN_LIBID { get; set; }

        /// <summary>
        /// Sets 23 of the 25 properties to empty strings and Id to a new generated value; FROM_TYPE
        /// and TO_TYPE are not assigned here and stay null.
        /// </summary>
        public WireData()
        {
            DesignId = string.Empty;
            Id = Generator.NewId();
            HARN = string.Empty;
            WIRE = string.Empty;
            SQUA = string.Empty;
            AWG = string.Empty;
            COL = string.Empty;
            MAT = string.Empty;
            FROM_CONNECTOR = string.Empty;
            FROM_DEVICE = string.Empty;
            PIN_ID1 = string.Empty;
            T1 = string.Empty;
            DEV_PIN_ID1 = string.Empty;
            TO_CONNECTOR = string.Empty;
            TO_DEVICE = string.Empty;
            PIN_ID2 = string.Empty;
            T2 = string.Empty;
            DEV_PIN_ID2 = string.Empty;
            APPCODE = string.Empty;
            Pair = string.Empty;
            WireType = string.Empty;
            FROM_CONN_LIBID = string.Empty;
            TO_CONN_LIBID = string.Empty;
        }

        /// <summary>
        /// Copies all 25 properties, Id included, so the copy and wd share one Id; this() runs
        /// first, but every value it sets is then overwritten.
        /// </summary>
        public WireData(WireData wd) : this()
        {
            DesignId = wd.DesignId;
            Id = wd.Id;
            HARN = wd.HARN;
            WIRE = wd.WIRE;
            SQUA = wd.SQUA;
            AWG = wd.AWG;
            COL = wd.COL;
            MAT = wd.MAT;
            FROM_CONNECTOR = wd.FROM_CONNECTOR;
            FROM_TYPE = wd.FROM_TYPE;
            FROM_DEVICE = wd.FROM_DEVICE;
            PIN_ID1 = wd.PIN_ID1;
            T1 = wd.T1;
            DEV_PIN_ID1 = wd.DEV_PIN_ID1;
            TO_CONNECTOR = wd.TO_CONNECTOR;
            TO_TYPE = wd.TO_TYPE;
            TO_DEVICE = wd.TO_DEVICE;
            PIN_ID2 = wd.PIN_ID2;
            T2 = wd.T2;
            DEV_PIN_ID2 = wd.DEV_PIN_ID2;
            APPCODE = wd.APPCODE;
            Pair = wd.Pair;
            WireType = wd.WireType;
            FROM_CONN_LIBID = wd.FROM_CONN_LIBID;
            TO_CONN_LIBID = wd.TO_CONN_LIBID;
        }

        /// <summary>
        /// Takes only nine fields from wi. APPCODE is filled from OPT, and the contact list Wcis is
        /// not carried over. The connector, device, pin, pair, type and library-id fields keep the
        /// defaults from this(): empty strings, except FROM_TYPE and TO_TYPE, which stay null. Id
        /// is overwritten by wi.Id, so the generated one is dropped.
        /// </summary>
        public WireData(WireInfo wi) : this()
        {
            DesignId = wi.DesignId;
            Id = wi.Id;
            HARN = wi.HARN;
            WIRE = wi.WIRE;
            SQUA = wi.SQUA;
            AWG = wi.AWG;
            COL = wi.COL;
            MAT = wi.MAT;
            APPCODE = wi.OPT;
        }
    }
}
