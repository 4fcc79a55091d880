/*
 * Describes wires for reports at two levels. WireInfo groups a wire's attributes with a list of
 * WireContactInfo records, each naming a pin and the entities around it. WireData is a flat row
 * holding one wire with its from and to ends and library ids. It can be built empty, copied from
 * another WireData, or seeded from a WireInfo. WireData and WireInfo start their strings as ""
 * rather than null, except where noted below, so report code can read them without null checks.
 */
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Connectivity.Extension; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Extension; (no file declares this namespace)
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Extension; (no file declares this namespace)
// using ZenbeNex.Figures.Primitives; (no file declares this namespace)
// using Lemonade.Geometry.Extension; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoRepository;
using NetDataPkg;
using NetDataPkg.NewLibData;
// using NetDataPkg.NewLibData.Extension; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Links one contact point of a wire to its design, schematic connectivity, wire entity, pin,
    /// parent, shield, device and device pin entities, plus a sort name and an entity type.
    /// </summary>
    public class WireContactInfo
    {
        public DesignDB DesignDB { get; set; }
        public SchmConn WireSchm { get; set; }
        public EntityPack WireEnty { get; set; }
        public string NameForSorted { get; set; }
        public ICircuitEntity PinEnty { get; set; }
        public ICircuitEntity ParentEnty { get; set; }
        public ICircuitEntity ShieldEnty { get; set; }
        public ICircuitEntity DeviceEnty { get; set; }
        public ICircuitEntity DevicePinEnty { get; set; }
        public EntityType Type { get; set; }

        /// <summary>
        /// Leaves every property at its default, so the references are null and Type is the enum's
        /// zero value.
        /// </summary>
        public WireContactInfo()
        {
        }

        /// <summary>
        /// Sets only the pin and its parent; every other reference stays null.
        /// </summary>
        public WireContactInfo(ICircuitEntity pinEnty, ICircuitEntity parentEnty)
        {
            this.PinEnty = pinEnty;
            this.ParentEnty = parentEnty;
        }

        /// <summary>
        /// Sets everything except ShieldEnty, DevicePinEnty and NameForSorted, which stay null and
        /// must be assigned separately if needed.
        /// </summary>
        public WireContactInfo(DesignDB db, SchmConn ws, EntityPack we, ICircuitEntity pinEnty, ICircuitEntity parentEnty, ICircuitEntity deviceEnty, EntityType et)
        {
            this.DesignDB = db;
            this.WireSchm = ws;
            this.WireEnty = we;
            this.PinEnty = pinEnty;
            this.ParentEnty = parentEnty;
            this.DeviceEnty = deviceEnty;
            this.Type = et;
        }
    }

    /// <summary>
    /// Holds a wire's design id, id, harness, AWG, name, material, cross-section, color and option,
    /// plus its contact records.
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
            this.DesignId = string.Empty;
            this.Id = string.Empty;
            this.HARN = string.Empty;
            this.AWG = string.Empty;
            this.WIRE = string.Empty;
            this.MAT = string.Empty;
            this.SQUA = string.Empty;
            this.COL = string.Empty;
            this.OPT = string.Empty;

            this.Wcis = new List<WireContactInfo>();
        }

        /// <summary>
        /// Stores the passed wcis reference itself, so later changes to that list show through
        /// Wcis. A null argument leaves Wcis null, unlike the default constructor, which creates an
        /// empty list.
        /// </summary>
        public WireInfo(string designId, string id, string hr, string awg, string wn, string mat, string sq, string color, string opt, List<WireContactInfo> wcis)
        {
            this.DesignId = designId;
            this.Id = id;
            this.HARN = hr;
            this.AWG = awg;
            this.WIRE = wn;
            this.MAT = mat;
            this.SQUA = sq;
            this.COL = color;
            this.OPT = opt;

            this.Wcis = wcis;
        }
    }


    /// <summary>
    /// One report row per wire: the wire's own attributes, the connector or device, pin and
    /// terminal at each end, the option code and the library ids.
    /// </summary>
    public class WireData : ICircuitEntity

    {
        public string DesignId { get; set; }                // 와이어가 표시되는 결선도의 Id
        public string Id { get; set; }					            // Entity 속성 - Id
        public string HARN { get; set; }					          // 결선도 ID
        public string WIRE { get; set; }					          // 150 Pin
        public string WireDescription { get; set; }		      // Wire Name
        public string SQUA { get; set; }					          // 0.750000
        public string AWG { get; set; }					            // 19
        public string COL { get; set; }					            // GN/BU
        public string MAT { get; set; }					            // COPPER/AL
        public string FROM_CONNECTOR { get; set; }		      // _C1
        public string FROM_TYPE { get; set; }             // CONN, DEV
        public string FROM_DEVICE { get; set; }           // DeviceName
        public string PIN_ID1 { get; set; }				        // _P11
        public string T1 { get; set; }
        public string DEV_PIN_ID1 { get; set; }           // DevicePinName
        public string TO_CONNECTOR { get; set; }			      // _C2
        public string TO_TYPE { get; set; }               // CONN, DEV
        public string TO_DEVICE { get; set; }             // DeviceName
        public string PIN_ID2 { get; set; }				        // _P71
        public string T2 { get; set; }
        public string DEV_PIN_ID2 { get; set; }           // DevicePinName
        public string APPCODE { get; set; }				        // #B #C1 : Option 1; #F Option 2; #G Option 3
        public string Pair { get; set; }
        public string WireType { get; set; }

        public string EMC_Class { get; set; }              // EMC Class Column
        public string FROM_CONN_LIBID { get; set; }        // 해당 Plug의 Library ID
        public string TO_CONN_LIBID { get; set; }          // 해당 Plug의 Library ID
        public string MULTICORE_LIBID { get; set; }        // 해당 Multicore의 Library ID

        /// <summary>
        /// Gives each row a fresh Generator id and "" for every string except FROM_TYPE and
        /// TO_TYPE. Those two are not set here and stay null.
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
            WireDescription = string.Empty;
            this.Pair = string.Empty;
            this.WireType = string.Empty;

            this.EMC_Class = string.Empty;
            this.FROM_CONN_LIBID = string.Empty;
            this.TO_CONN_LIBID = string.Empty;
            this.MULTICORE_LIBID = string.Empty;
        }

        /// <summary>
        /// this() first assigns a new id, which is then overwritten, so the copy keeps the source's
        /// Id along with every other property, including FROM_TYPE and TO_TYPE.
        /// </summary>
        public WireData(WireData wd) : this()
        {
            DesignId = wd.DesignId;
            Id = wd.Id;
            HARN = wd.HARN;
            WIRE = wd.WIRE;
            WireDescription = wd.WireDescription;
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
            this.Pair = wd.Pair;
            this.WireType = wd.WireType;
            this.EMC_Class = wd.EMC_Class;
            FROM_CONN_LIBID = wd.FROM_CONN_LIBID;
            TO_CONN_LIBID = wd.TO_CONN_LIBID;
            MULTICORE_LIBID = wd.MULTICORE_LIBID;
        }
        /// <summary>
        /// Only the shared columns are taken from WireInfo; its OPT becomes APPCODE, and the Wcis
        /// contacts are not read. The end, pin, device, type and library-id columns keep the
        /// defaults from this(), so FROM_TYPE and TO_TYPE stay null.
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
