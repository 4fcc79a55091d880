// using Lemon.MongoDBex.Base.Design.Connector; (no file declares this namespace)

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Adds six string fields for reports to ConnectorData; the parameterless constructor sets each
    /// one to an empty string, and both other constructors chain to it.
    /// </summary>
    public class MFGConnectorData : ConnectorData
    {
        string _Library;
        string _Libraryid;
        string _Item;
        string _AddLen;
        string _Used;
        string _Opt;

        /// <summary>
        /// Connector Library
        /// </summary>
        public string Library { set => _Library = value; get => _Library; }

        /// <summary>
        /// Connector Library ID
        /// </summary>
        public string Libraryid { set => _Libraryid = value; get => _Libraryid; }

        /// <summary>
        /// Connector Item
        /// </summary>
        public string Item { set => _Item = value; get => _Item; }

        /// <summary>
        /// Connector AddLen
        /// </summary>
        public string AddLen { set => _AddLen = value; get => _AddLen; }

        /// <summary>
        /// Connector Used
        /// </summary>
        public string Used { set => _Used = value; get => _Used; }

        /// <summary>
        /// Connector Opt
        /// </summary>
        public string Opt { set => _Opt = value; get => _Opt; }

        /// <summary>
        /// Both copying constructors run this first through this(), so any of the six fields they
        /// do not copy stays empty rather than null.
        /// </summary>
        public MFGConnectorData()
        {
            Library = string.Empty;
            Libraryid = string.Empty;
            Item = string.Empty;
            AddLen = string.Empty;
            Used = string.Empty;
            Opt = string.Empty;
        }

        /// <summary>
        /// Copies each of the six added fields and seven inherited ones one by one; any other
        /// inherited member is not copied here, and a null p throws a NullReferenceException.
        /// </summary>
        public MFGConnectorData(MFGConnectorData p) : this()
        {
            this.Library = p.Library;
            this.Libraryid = p.Libraryid;
            this.DesignId = p.DesignId;
            this.Id = p.Id;
            this.Item = p.Item;
            this.Harness = p.Harness;
            this.Name = p.Name;
            this.Series = p.Series;
            this.QUARIRENPartNumber = p.QUARIRENPartNumber;
            this.VendorPartNumber = p.VendorPartNumber;
            this.Opt = p.Opt;
            this.AddLen = p.AddLen;
            this.Used = p.Used;
        }

        /// <summary>
        /// Takes only the seven inherited fields, so Library, Libraryid, Item, AddLen, Used and Opt
        /// stay empty. For example, converting a plain connector gives blank report fields that
        /// callers fill in later.
        /// </summary>
        public MFGConnectorData(ConnectorData p) : this()
        {
            this.DesignId = p.DesignId;
            this.Id = p.Id;
            this.Harness = p.Harness;
            this.Name = p.Name;
            this.Series = p.Series;
            this.QUARIRENPartNumber = p.QUARIRENPartNumber;
            this.VendorPartNumber = p.VendorPartNumber;
        }
    }
}
