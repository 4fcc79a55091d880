/*
 * Groups what is known about one wire contact for reporting: the wire's schematic connection and
 * entity, the contacted pin and its parent, the device and its pin, and an entity type.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Report
{
    public class WireContactInfo
    {
        #region Property
        public DesignDB DesignDB { get; set; }
        public SchmConn WireSchm { get; set; }
        public EntityPack WireEnty { get; set; }
        public string NameForSorted { get; set; }
        public ICircuitEntity PinEnty { get; set; }
        public ICircuitEntity ParentEnty { get; set; }
        public ICircuitEntity DeviceEnty { get; set; }
        public ICircuitEntity DevicePinEnty { get; set; }
        public EntityType Type { get; set; }
        #endregion

        #region Constructor
        public WireContactInfo()
        {

        }

        /// <summary>
        /// Sets only the pin and its parent; every other property stays null or default.
        /// </summary>
        public WireContactInfo(ICircuitEntity pinEnty, ICircuitEntity parentEnty)
        {
            this.PinEnty = pinEnty;
            this.ParentEnty = parentEnty;
        }

        /// <summary>
        /// Fills every property except NameForSorted and DevicePinEnty, which are left for
        /// assignment afterwards.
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
        #endregion
    }
}
