/*
 * Flattens one library part (a device, a connector or a wire from NewLibData) into a single record
 * with a shared set of identity and electrical fields. The constructor leaves every string empty
 * and every number zero. Each Set method then overwrites every property, tags Type as "Device",
 * "Connector" or "Wire", and blanks or zeroes the fields that kind does not supply, so one
 * instance can be refilled for another part without stale values.
 */
using CircuitDesignPackage.Data;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using NewLibData = NetDataPkg.NewLibData;


namespace Simulation.Class
{
	public class LibInfo
	{
        /// <summary>
        /// Empty strings rather than null let callers read any text property before a Set call
        /// without a null check.
        /// </summary>
        public LibInfo()
        {
            Id = "";
            PartNumber = "";
            InternalNumber = "";
            CustomerNumber = "";
            Type = "";
            Material = "";
            CurrentRating = 0;
            RatedVoltage = 0;
            AllowableCurrent = 0;
            Watt = 0;
            CrossSectionArea = 0;
            ContactResistance = 0;
            UnitResistance = 0;
        }
        /// <summary>
        /// Copies a device's identity and ratings; material, cross-section area and contact
        /// resistance are cleared because a device supplies none of them here.
        /// </summary>
        public void SetDevice(NewLibData.Device device)
        {
            this.Id = device.Id;
            this.Type = "Device";
            this.PartNumber = device.PartNumber;
            this.InternalNumber = device.InternalNumber;
            this.CustomerNumber = device.CustomerNumber;
            this.Material = "";
            this.CurrentRating = device.CurrentRating;
            this.RatedVoltage = device.RatedVoltage;
            this.AllowableCurrent = device.AllowableCurrent;
            this.Watt = device.Watt;

            double r = 0;
            // UnitResistance arrives as text and TryParse uses the current culture, so "0.25"
            // becomes 0.25 where '.' is the decimal separator, while a null, empty or unparsable
            // value leaves r, and so UnitResistance, at 0.
            bool success = double.TryParse(device.UnitResistance, out r);
            this.UnitResistance = r;
            this.CrossSectionArea = 0;
            this.ContactResistance = 0;
        }
        /// <summary>
        /// A connector supplies only identity and unit resistance; every rating and current is
        /// reset to 0.
        /// </summary>
        public void SetConnector(NewLibData.Connector connector)
        {
            this.Id = connector.Id;
            this.Type = "Connector";
            this.PartNumber = connector.PartNumber;
            this.InternalNumber = connector.InternalNumber;
            this.CustomerNumber = connector.CustomerNumber;
            this.Material = "";
            this.CurrentRating = 0;
            this.RatedVoltage = 0;
            this.AllowableCurrent = 0;
            this.Watt = 0;

            double r = 0;
            bool success = double.TryParse(connector.UnitResistance, out r);
            this.UnitResistance = r;
            this.CrossSectionArea = 0;
            this.ContactResistance = 0;
        }
        /// <summary>
        /// Wires are the only kind that fill Material, CrossSectionArea and ContactResistance;
        /// contact resistance is parsed from text with the same fall-back to 0 as unit resistance.
        /// </summary>
        public void SetWire(NewLibData.Wire wire)
        {
            this.Id = wire.Id;
            this.Type = "Wire";
            this.PartNumber = wire.PartNumber;
            this.InternalNumber = wire.InternalNumber;
            this.CustomerNumber = wire.CustomerNumber;
            this.Material = wire.Material;
            this.CurrentRating = 0;
            this.RatedVoltage = 0;
            this.AllowableCurrent = wire.AllowableCurrent;
            this.Watt = 0;

            double r = 0;
            bool success = double.TryParse(wire.UnitResistance, out r);
            this.UnitResistance = r;
            this.CrossSectionArea = wire.CrossSectionArea;

            double c = 0;
            bool success2 = double.TryParse(wire.ContactResistance, out c);
            this.ContactResistance = c;
        }
        
        public string Id { get; set; }
        public string Type { get; set; }          
        public string PartNumber { get; set; }    
        public string InternalNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string Material{ get; set; }          
        public double AllowableCurrent { get; set; }
        public double CurrentRating { get; set; }
        public double CrossSectionArea { get; set; }      
        public double ContactResistance { get; set; }     
        public double RatedVoltage { get; set; }   
        public double Watt { get; set; }          
        public double UnitResistance { get; set; }     
    }
}
