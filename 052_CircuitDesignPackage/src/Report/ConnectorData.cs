using System;
using System.Data.Common;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using Lemonade;
using MongoRepository;
using NetDataPkg;
using NetDataPkg.NewLibData;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Connectivity.Extension; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.MEntity; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Simulation; (no file declares this namespace)
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using ZenbeNex;
// using Lemonade.Settings; (no file declares this namespace)

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// One connector report row. The default constructor gives a freshly generated Id and empty
    /// strings.
    /// </summary>
    public class ConnectorData : ICircuitEntity
    {
        public string DesignId { get; set; }                // 커넥터가 표시되는 결선도
        public String Id { get; set; }             // Entity 속성 - Id
        public string Harness { get; set; }
        public String Name { get; set; }           // Entity 속성 - Name
        public string Series { get; set; }
        public string QUARIRENPartNumber { get; set; }
        public string VendorPartNumber { get; set; }
        public string InlinePair { get; set; }		        // 인라인플러그 처리를 위한 쌍 정보
        public string LogicLibraryId { get; set; }  //(M/S) 신규인라인플러그에서 인라인여부 체크하기 위한 속성

        public ConnectorData()
        {
            this.DesignId = string.Empty;
            this.Id = Generator.NewId();
            this.Harness = string.Empty;
            this.Name = string.Empty;
            this.Series = string.Empty;
            this.QUARIRENPartNumber = string.Empty;
            this.VendorPartNumber = string.Empty;
            this.InlinePair = string.Empty;
            this.LogicLibraryId = string.Empty;
        }

        /// <summary>
        /// lib may be null, and then Series, both part numbers and LogicLibraryId stay empty.
        /// Otherwise library PartNumber becomes VendorPartNumber, CustomerNumber becomes
        /// QUARIRENPartNumber, and LogicLibraryId records the library Id. InlinePair is not set
        /// here.
        /// </summary>
        public ConnectorData(string dgnId, string id, string hnc, string name, Connector lib) : this()
        {
            DesignId = dgnId;
            Id = id;
            Harness = hnc;
            Name = name;
            if (lib != null)
            {
                VendorPartNumber = lib.PartNumber;
                Series = lib.Series;
                QUARIRENPartNumber = lib.CustomerNumber;
                LogicLibraryId = lib.Id;
            }
        }

        /// <summary>
        /// Keeps the source Id, so the copy stands for the same connector.
        /// </summary>
        public ConnectorData(ConnectorData cd) : this()
        {
            DesignId = cd.DesignId;
            Id = cd.Id;
            Harness = cd.Harness;
            Name = cd.Name;
            Series = cd.Series;
            QUARIRENPartNumber = cd.QUARIRENPartNumber;
            VendorPartNumber = cd.VendorPartNumber;
            InlinePair = cd.InlinePair;
            LogicLibraryId = cd.LogicLibraryId;
        }

    }
}
