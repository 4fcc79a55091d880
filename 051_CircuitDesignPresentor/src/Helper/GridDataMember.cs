using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// These row types are plain property holders. A binding that reads public properties by name
    /// breaks silently if a property is renamed.
    /// </summary>
    public class LibConnInfoGrid
    {
        public string Id { get; set; }
        public string Series { get; set; }
        public string BaseNumber { get; set; }
        public string SupplierNumber { get; set; }
        /// <summary>
        /// The cavity count is held as an int, so a grid bound to this row sorts it numerically.
        /// </summary>
        public int NumOfCavitys { get; set; }

        /// <summary>
        /// Series is the first argument even though Id is the first property. Callers must pass
        /// series first.
        /// </summary>
        public LibConnInfoGrid(string sSeries, string sId, string sBaseNumber, string sSupplierNumber, int sNumOfCavitys)
        {
            this.Id = sId;
            this.Series = sSeries;
            this.BaseNumber = sBaseNumber;
            this.SupplierNumber = sSupplierNumber;
            this.NumOfCavitys = sNumOfCavitys;
        }
    }

    public class PinToPintGrid
    {
        public string ID { get; set; }
        public string STATE { get; set; }
        public string Pin { get; set; }
        public string MatchingPin { get; set; }

        public PinToPintGrid(string sID, string sSTATE, string sPin, string sMatchingPin)
        {
            this.ID = sID;
            this.STATE = sSTATE;
            this.Pin = sPin;
            this.MatchingPin = sMatchingPin;
        }
    }

    public class GroupData
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string Col { get; set; }
        public string Group { get; set; }
        public GroupData(string category, string name, string col,string gp)
        {
            Category = category;
            Name = name;
            Col = col;
            Group = gp;
        }
    }
    public class GroupDetailData
    {
        public string Partnumber { get; set; }
        public string Group { get; set; }
        public string Conn { get; set; }
        public string Wire { get; set; }
        public string Insert { get; set; }
        public string Total { get; set; }
        public string Rate { get; set; }
        public string FreeWire { get; set; }
        public string FreeConn { get; set; }
        /// <summary>
        /// The three lists start empty, never null, so callers can add to them straight away. The
        /// matching string properties (Insert, FreeWire, FreeConn) are set on their own and are not
        /// derived from these lists.
        /// </summary>
        public List<string> Inserts { get; set; } = new List<string>();
        public List<string> FreeWires { get; set; } = new List<string>();
        public List<string> FreeConns { get; set; } = new List<string>();
        public GroupDetailData()
        {

        }
    }
    public class ConnectorDetailGrid
    {
        public string Pin { get; set; }
        public string Wire { get; set; }
        public string Col { get; set; }
        public string Sq { get; set; }
        public string Plt { get; set; }
        public string Len { get; set; }
        public string Opt { get; set; }
        /// <summary>
        /// Every column starts as an empty string, not null, so a blank row can be shown or
        /// compared without null checks.
        /// </summary>
        public ConnectorDetailGrid()
        {
            Pin = string.Empty;
            Wire = string.Empty;
            Col = string.Empty;
            Sq = string.Empty;
            Plt = string.Empty;
            Len = string.Empty;
            Opt = string.Empty;
        }

        /// <summary>
        /// The parameter order differs from the property order: Sq and plate come before color, and
        /// sColor is stored in Col. Callers must pass positionally in this order, or color and
        /// plate values land in the wrong columns.
        /// </summary>
        public ConnectorDetailGrid(string sPin, string sWire, string sSq, string sPlate, string sColor, string sLen, string sOpt)
        {
            this.Pin = sPin;
            this.Wire = sWire;
            this.Col = sColor;
            this.Sq = sSq;
            this.Plt = sPlate;
            this.Len = sLen;
            this.Opt = sOpt;
        }
        /// <summary>
        /// Copy passes the values in constructor order (pin, wire, Sq, plate, color, length,
        /// option), not in property order. Keep the two in step if either changes.
        /// </summary>
        public ConnectorDetailGrid Copy()
        {
            return new ConnectorDetailGrid(this.Pin, this.Wire, this.Sq, this.Plt, this.Col, this.Len, this.Opt);
        }
    }

    /// <summary>
    /// Len and Used are strings, not numbers, so ordering on them is text order (for example "10"
    /// sorts before "9").
    /// </summary>
    public class WireDataGrid
    {
        public string Item { get; set; }
        public string Name { get; set; }
        public string Mat { get; set; }
        public string Opt { get; set; }
        public string Len { get; set; }
        public string Used { get; set; }
        public WireDataGrid(string sItem, string sName,string sMat,string sOpt,string sLen,string sUsed)
        {
            this.Item = sItem;
            this.Name = sName;
            this.Mat = sMat;
            this.Opt = sOpt;
            this.Len = sLen;
            this.Used = sUsed;
        }

    }

    public class PartNumberDataGrid
    {
        public string Item { get; set; }
        public string PartNumber { get; set; }
        /// <summary>
        /// Date is a DateTime rather than text, so sorting and filtering on this column use date
        /// order.
        /// </summary>
        public DateTime Date { get; set; }
        public PartNumberDataGrid(string sItem, string sPartNumber, DateTime sDate)
        {
            this.Item = sItem;
            this.PartNumber = sPartNumber;
            this.Date = sDate;
        }
    }

    public class ConnectorDataGrid
    {
        public string Id { get; set; }
        public string LocationName { get; set; }
        public string PartName { get; set; }
        public string Opt { get; set; }
        public string Used { get; set; }
        public string HnsCode { get; set; }
        /// <summary>
        /// sHnsCode is the second argument, ahead of the location name, though HnsCode is the last
        /// property.
        /// </summary>
        public ConnectorDataGrid(string sId,string sHnsCode, string sLocationName,string sPartName,string sOpt,string sUsed)
        {
            this.Id = sId;
            this.HnsCode = sHnsCode;
            this.LocationName = sLocationName;
            this.PartName = sPartName;
            this.Opt = sOpt;
            this.Used = sUsed;
        }
    }

    public class LibTerminalDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string Series { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double MinCSA { get; set; }
        public double MaxCSA { get; set; }
        public double Strip { get; set; }
        public string PlatingMaterial { get; set; }
        public string UnitResistance { get; set; }
        public double Weight { get; set; }
        public string Cost { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The argument order does not follow the property order. sManufacturerNumber is stored in
        /// PartNumber, and the CSA, strip and weight values are doubles here, while
        /// TerminalDataGrid holds them as strings.
        /// </summary>
        public LibTerminalDataGrid(string sId, string sSeries, string sPlatingMaterial, double sMinCSA,
                                    double sMaxCSA, double sStrip, string sStatus, string sInternalNumber, string sCustomerNumber,
                                    string sManufacturerNumber,string sDescription, string sManufacturer, string sUnitResistance,
                                    double sWeight, string sCost)
        {
            this.Id = sId;
            this.Series = sSeries;
            this.PlatingMaterial = sPlatingMaterial;
            this.MinCSA = sMinCSA;
            this.MaxCSA = sMaxCSA;
            this.Strip = sStrip;
            this.Status = sStatus;
            this.InternalNumber = sInternalNumber;
            this.CustomerNumber = sCustomerNumber;
            this.PartNumber = sManufacturerNumber;
            this.Description = sDescription;
            this.Manufacturer = sManufacturer;
            this.UnitResistance = sUnitResistance;
            this.Weight = sWeight;
            this.Cost = sCost;
        }
    }

    public class LibSealDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double MinODR { get; set; }
        public double MaxODR { get; set; }
        public double Weight { get; set; }
        public string Cost { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// sManufacturerNumber is stored in PartNumber. The ODR bounds and the weight are doubles,
        /// while SealDataGrid keeps its ODR bounds as strings.
        /// </summary>
        public LibSealDataGrid(string sId, double sMinODR, double sMaxODR, string sInternalNumber, string sManufacturerNumber,
                              string sDescription, string sManufacturer, string sStatus, double sWeight, string sCost)
        {
            this.Id = sId;
            this.MinODR = sMinODR;
            this.MaxODR = sMaxODR;
            this.InternalNumber = sInternalNumber;
            this.PartNumber = sManufacturerNumber;
            this.Description = sDescription;
            this.Manufacturer = sManufacturer;
            this.Status = sStatus;
            this.Weight = sWeight;
            this.Cost = sCost;
        }
    }

    public class LibConnectorDataGrid
    {
        public string Id { get; set; }
        public string InternalNumber { get; set; }
        public string PartNumber { get; set; }
        public string Series { get; set; }
        public string Status { get; set; }
        public string Symbol { get; set; }
        public LibConnectorDataGrid(string sId, string sInter, string sPart, string sSeries, string sStatus, string sSymbol)
        {
            this.Id = sId;
            this.InternalNumber = sInter;
            this.PartNumber = sPart;
            this.Series = sSeries;
            this.Status = sStatus;
            this.Symbol = sSymbol;
        }
    }

    public class LibEtcDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double Weight { get; set; }
        public string Cost { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// sType comes before sWeight and sCost in the arguments, unlike the property order.
        /// </summary>
        public LibEtcDataGrid(string sId, string sPartnumber, string sInternalNumber, string sManufacturer, string sDescription, string sType, double sWeight, string sCost, string sStatus)
        {
            this.Id = sId;
            this.PartNumber = sPartnumber;
            this.InternalNumber = sInternalNumber;
            this.Manufacturer = sManufacturer;
            this.Description = sDescription;
            this.Cost = sCost;
            this.Weight = sWeight;
            this.Type = sType;
            this.Status = sStatus;
        }
    }

    public class LibDeviceDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double CurrentRating { get; set; }
        public double RatedVoltage { get; set; }
        public double AllowableCurrent { get; set; }
        public string ContactResistance { get; set; }
        public string UnitResistance { get; set; }
        public double Watt { get; set; }
        public string Cost { get; set; }
        public double Weight { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// This takes sixteen positional arguments in an order unlike the property list: cost comes
        /// fifth, and contact is stored in ContactResistance. Many of the neighbouring arguments
        /// share a type, so a shifted argument still compiles but fills the wrong column.
        /// </summary>
        public LibDeviceDataGrid(string sId, string sPn, string sInternalNumber, string sCustomerNumber, string sCost,  double sCurrentRating, double sRatedVoltage, string sManufacturer, string sStatus,
            double sAllowableCurrent, string contact, string sUnitResistance, string sDescription, double sWatt, double sWeight, string sType)
        {
            this.Id = sId;
            this.PartNumber = sPn;
            this.InternalNumber = sInternalNumber;
            this.CustomerNumber = sCustomerNumber;
            this.Cost = sCost;
            this.CurrentRating = sCurrentRating;
            this.RatedVoltage = sRatedVoltage;
            this.Manufacturer = sManufacturer;
            this.Status = sStatus;
            this.AllowableCurrent = sAllowableCurrent;
            this.ContactResistance = contact;
            this.UnitResistance = sUnitResistance;
            this.Description = sDescription;
            this.Watt = sWatt;
            this.Weight = sWeight;
            this.Type = sType;
        }
    }

    public class LibWireDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }
        public double CrossSectionArea { get; set; }
        public string AmericanWireGage { get; set; }
        public double OutsideDiameter { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public double AllowableCurrent { get; set; }
        public string ContactResistance { get; set; }
        public string UnitResistance { get; set; }
        public double Weight { get; set; }
        public string Cost { get; set; }
        public string Status { get; set; }
        

        /// <summary>
        /// Outside diameter comes before cross-section area in the arguments, and color and cost
        /// come last. Both diameter and area are doubles, so swapping them still compiles.
        /// </summary>
        public LibWireDataGrid(string sId, string sPn, string sIn, string sMaterial, double sOutsideDiameter, double sCrossSectionArea, string sAmericanWireGage, string sManufacturer, string sStatus,
            double sAllowableCurrent, string sContact, string sUnitResistance, string sDescription, string sColor, string sCost, double sWeight)
        {
            this.Id = sId;
            this.PartNumber = sPn;
            this.InternalNumber = sIn;
            this.Material = sMaterial;
            this.OutsideDiameter = sOutsideDiameter;
            this.CrossSectionArea = sCrossSectionArea;
            this.AmericanWireGage = sAmericanWireGage;
            this.Manufacturer = sManufacturer;
            this.Status = sStatus;
            this.AllowableCurrent = sAllowableCurrent;
            this.ContactResistance = sContact;
            this.UnitResistance = sUnitResistance;
            this.Description = sDescription;
            this.Color = sColor;
            this.Cost = sCost;
            this.Weight = sWeight;
        }
    }

    public class LibCableDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }
        public double OutsideDiameter { get; set; }
        public string GroupName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// This is null when the constructor is given null. Check for null before reading the child
        /// wire ids.
        /// </summary>
        public List<string> ChildWire { get; set; }
        

        /// <summary>
        /// sGroupName and the child wire list are the final two arguments, after color.
        /// </summary>
        public LibCableDataGrid(string sId, string sPn, string sIn, string sMaterial, double sOutsideDiameter,
             string sManufacturer, string sStatus, string sDescription, string sColor,string sGroupName,List<string> cw)
        {
            this.Id = sId;
            this.PartNumber = sPn;
            this.InternalNumber = sIn;
            this.Material = sMaterial;
            this.OutsideDiameter = sOutsideDiameter;
            this.Manufacturer = sManufacturer;
            this.Status = sStatus;
            this.Description = sDescription;
            this.Color = sColor;
            this.GroupName = sGroupName;
            // This keeps the caller's list instance rather than a copy. Later changes the caller
            // makes to that list show up in this row, and the reverse also holds.
            this.ChildWire = cw;
        }

    }

    public class LibChildWireDataGrid
    {
        public string Id { get; set; }
        public string Material { get; set; }
        public string CSA { get; set; }
        public string AWG { get; set; }
        public string Color { get; set; }
        public LibChildWireDataGrid(string id,string ma, string csa, string awg, string color)
        {
            Id = id;
            Material = ma;
            CSA = csa;
            AWG = awg;
            Color = color;
        }
    }

    public class LibConnPairDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Gender { get; set; }
        public int NumberOfCavities { get; set; }

        /// <summary>
        /// The cavity count is an int, while most other counts and sizes in these row classes are
        /// strings.
        /// </summary>
        public LibConnPairDataGrid(string id, string pn, string iN, string g, int nc)
        {
            Id = id;
            PartNumber = pn;
            InternalNumber = iN;
            Gender = g;
            NumberOfCavities = nc;
            
        }
    }
    /// <summary>
    /// Every value here, including length and cost, is a string. Any sum or numeric sort needs
    /// parsing first.
    /// </summary>
#if DUPLICATE_COPY // WireLenDataGrid builds from 010_CircuitDesignPresentor/src/Helper/WireLenDataGrid.cs
    public class WireLenDataGrid
    {
        public string Mat { get; set; }
        public string Sq { get; set; }
        public string Col { get; set; }
        public string Len { get; set; }
        public string Cost { get; set; }

        public WireLenDataGrid(string sMat,string sSq,string sCol,string sLen,string sCost)
        {
            this.Mat = sMat;
            this.Sq = sSq;
            this.Col = sCol;
            this.Len = sLen;
            this.Cost = sCost;
        }
    }
#endif

    public class ConnConnectDataGrid
    {
        public string Id { get; set; }
        public string Series { get; set; }
        public string VendorPartNumber { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Manufacturer { get; set; }

        public ConnConnectDataGrid(string sId, string sSeries, string sVendorPartNumber, string sDescription, string sType, string sSubType, string sManufacturer)
        {
            this.Id = sId;
            this.Series = sSeries;
            this.VendorPartNumber = sVendorPartNumber;
            this.Description = sDescription;
            this.Type = sType;
            this.SubType = sSubType;
            this.Manufacturer = sManufacturer;
        }
    }

    public class TerminalDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Series { get; set; }
        public string Plating { get; set; }
        public string MinCSA { get; set; }
        public string MaxCSA { get; set; }
        public string Strip { get; set; }

        /// <summary>
        /// sManufacturer comes before sManufacturerNumber, and the latter is stored in PartNumber.
        /// Swapping the two arguments would silently exchange the Manufacturer and PartNumber
        /// columns.
        /// </summary>
        public TerminalDataGrid(string sId,  string sManufacturer, string sManufacturerNumber, string sSeries
         , string sPlating, string sMinCSA, string sMaxCSA, string sStrip)
        {
            this.Id = sId;
            this.Manufacturer = sManufacturer;
            this.PartNumber = sManufacturerNumber;
            this.Series = sSeries;
            this.Plating = sPlating;
            this.MinCSA = sMinCSA;
            this.MaxCSA = sMaxCSA;
            this.Strip = sStrip;
        }
    }

    public class SealDataGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public string MinODR { get; set; }
        public string MaxODR { get; set; }

        /// <summary>
        /// As with TerminalDataGrid, the manufacturer name is the second argument and the
        /// manufacturer number (stored in PartNumber) is the third.
        /// </summary>
        public SealDataGrid(string sId, string sManufacturer, string sManufacturerNumber, string sDescription,
                            string sMinODR, string sMaxODR)
        {
            this.Id = sId;
            this.Manufacturer = sManufacturer;
            this.PartNumber = sManufacturerNumber;
            this.Description = sDescription;
            this.MinODR = sMinODR;
            this.MaxODR = sMaxODR;
        }
    }


    public class CavityDataGrid
    {
        public int Number { get; set; }
        public string WP_Type { get; set; }
        public string Direction { get; set; }
        public string Blank { get; set; }
        public string BlankId { get; set; }

        /// <summary>
        /// Number is the only int here; the other cavity fields are free text.
        /// </summary>
        public CavityDataGrid(int sNumber, string swp_type, string sDirection, string sBlank, string sBlankId)
        {
            this.Number = sNumber;
            this.WP_Type = swp_type;
            this.Direction = sDirection;
            this.Blank = sBlank;
            this.BlankId = sBlankId;
        }
    }
    public class EtcDataGrid
    {
        public string Id { get; set; }
        public string Manufacturer { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string Cost { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// sDescription comes before sCost here, while the properties list Cost first.
        /// sManufacturerNumber is stored in PartNumber.
        /// </summary>
        public EtcDataGrid(string sId, string sManufacturer, string sManufacturerNumber,
            string sInternalNumber, string sDescription, string sCost, string sType)
        {
            this.Id = sId;
            this.Manufacturer = sManufacturer;
            this.PartNumber = sManufacturerNumber;
            this.InternalNumber = sInternalNumber;
            this.Description = sDescription;
            this.Cost = sCost;
            this.Type = sType;
        }
    }

    public class LibRevisionDataGrid
    {
        public DateTime Date { get; set; }
        public string Author { get; set; }
        public string Action { get; set; }
        public string Description { get; set; }
        public string TotalRevision { get; set; }
        /// <summary>
        /// The constructor never sets this list, so it stays null until a caller assigns it.
        /// </summary>
        public List<NetDataPkg.NewLibData.DetailInfo> DetailRevisionList { get; set; }

        /// <summary>
        /// The sca argument is stored in Description, and tr is stored in TotalRevision as text.
        /// </summary>
        public LibRevisionDataGrid(DateTime dt,string sau, string sac, string sca,string tr)
        {
            this.Date = dt;
            this.Author = sau;
            this.Action = sac;
            this.Description = sca;
            this.TotalRevision = tr;
        }
    }

    public class SubitemGrid
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string Type { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public string Cost { get; set; }

        public SubitemGrid(string sId,string sPn, string sTp,string sMa,string sDe,string sCo)
        {
            this.Id = sId;
            this.PartNumber = sPn;
            this.Type = sTp;
            this.Manufacturer = sMa;
            this.Description = sDe;
            this.Cost = sCo;
        }
    }
}
