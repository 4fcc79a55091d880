/*
 * Records one option code attached to a harness as a circuit entity for reports. The parameterless
 * constructor gives each instance a fresh id from Generator.NewId and empty strings. The
 * two-argument constructor chains to it, so every instance it builds still gets a new id, and only
 * Harness and Option come from the arguments.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using Lemonade;
using MongoRepository;
using NetDataPkg;
using NetDataPkg.NewLibData;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Connectivity.Extension;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.MEntity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Simulation;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using ZenbeNex;
// using Lemonade.Settings; (no file declares this namespace)

namespace CircuitDesignPackage.Report
{
    public class OptionData : ICircuitEntity
    {
        public String Id { get; set; }             // Entity 속성 - Id
        public string Harness { get; set; }			// 결선도 Id
        public string Option { get; set; }             // e.g. #A #B1 #C2 #RHD #LHD #EURO

        public OptionData()
        {
            Id = Generator.NewId();
            Harness = string.Empty;
            Option = string.Empty;
        }

        public OptionData(string hnc, string opt) : this()
        {
            Harness = hnc;
            Option = opt;
        }
    }
}
