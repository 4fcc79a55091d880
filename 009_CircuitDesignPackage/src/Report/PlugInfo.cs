namespace CircuitDesignPackage.Report
{
    using CircuitDesignPackage.Entity;
    using Lemonade;
    using ZenbeNex;
    using NetDataPkg.LibBaseData;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Connector record for reports: identity and location from the model, part data from the
    /// library entry, and the wire and cavity figures attached to this connector.
    /// </summary>
    public class PlugInfo
    {
        public PlugInfo()
        {
        }

        /// <summary>
        /// psf, ep and lb are all read at once, so none of them may be null. The three maps are
        /// stored as references, so later changes the caller makes to them show up here.
        /// </summary>
        public PlugInfo(EntityPack ep, LibraryBasis lb, Dictionary<string, List<IFigure>> wireMap, Dictionary<string, List<IFigure>> overFlowWireMap, Dictionary<string, Pair<IFigure, IFigure>> cavInfo, CompoundFigure psf, bool existSymbol)
        {
            // Id comes from the symbol figure's unique name, not from the model. ModelId holds the
            // model's Id.
            this.Id = psf.UniqueName;
            this.Location = ep.Name;
            this.ModelId = ep.Id;
            this.PARTNo = lb.PARTNo;
            this.SerialName = lb.SerialName;
            this.SerialNo = lb.SerialNo;
            this.Manufacturer = lb.Manufacturer;
            this.CustomerNo = lb.CustomerNo;
            this.Customer = lb.Customer;
            this.Type = lb.Type;
            this.SubType = lb.SubType;
            this.WireMap = wireMap;
            this.OverFlowWireMap = overFlowWireMap;
            this.PlugSymbolFigure = psf;
            this.CavInfoMap = cavInfo;
            this.ExistSymbol = existSymbol;
        }

        public string Id { get; set; }

        public string Location { get; set; }

        public string ModelId { get; set; }

        public string PARTNo { get; set; }

        public string SerialName { get; set; }

        public string SerialNo { get; set; }

        public string Manufacturer { get; set; }

        public string CustomerNo { get; set; }

        public string Customer { get; set; }

        public string Type { get; set; }

        public string SubType { get; set; }

        public CompoundFigure PlugSymbolFigure { get; set; }

        public Dictionary<string, List<IFigure>> WireMap { get; set; }

        public Dictionary<string, List<IFigure>> OverFlowWireMap { get; set; }

        /// <summary>
        /// Holds one pair of figures per cavity key.
        /// </summary>
        public Dictionary<string, Pair<IFigure, IFigure>> CavInfoMap { get; set; }

        public bool ExistSymbol { get; set; }
    }

    /// <summary>
    /// Grid row holding the connector location and the figure's unique name.
    /// </summary>
#if DUPLICATE_COPY // PlugInfoInGrid builds from 052_CircuitDesignPackage/src/Report/CircuitInformation.cs
    public class PlugInfoInGrid
    {
        public PlugInfoInGrid(string loc, string uniqName)
        {
            this.Connector = loc;
            this.Id = uniqName;
        }

        public PlugInfoInGrid(string loc, System.Drawing.Color color, string uniqName)
        {
            this.Connector = loc;
            this.Id = uniqName;
        }

        public string Connector { get; set; }

        public string Id { get; set; }
    }
#endif
}
