/*
 * Turns the document's list of report types to run into report objects ready for execution. Filter
 * checks ExecuteReports in a fixed order (wire, connector, option, symbol drawing, net, electric
 * device) and calls a private builder for each type that is present. Each builder constructs the
 * concrete report from the same ReportDocument, sets its Type and initializes the custom type info
 * for that type. It then sets the FirstItem or SecondItem flags in CustomTypeInfos. The builders
 * share only the fields set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport
{
    /// <summary>    
    /// 실행할 보고서 목록에 따라 보고서 객체를 생성하는 헬퍼 
    /// </summary>
    public class ReportFilter
    {
        #region Initialize
        private IApp _app;
        private ReportDocument _doc;
        private ICircuitDesign _design; 
        /// <summary>
        /// Only stores the references and checks nothing here, so a null doc surfaces later when
        /// Filter reads ExecuteReports.
        /// </summary>
        public ReportFilter(IApp app, ReportDocument doc)
        {
            _app = app;
            _doc = doc;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Each type is tested with Contains, so duplicates in ExecuteReports still yield one
        /// report per type, and an empty list returns an empty result list. The output order
        /// follows the if chain, not the order of ExecuteReports.
        /// </summary>
        public List<AboveReport> Filter()
        {
            List<AboveReport> reports = new List<AboveReport>();

            List<ReportType> executeReport = _doc.ExecuteReports;
            // WireList and ReportWireList share one ReportWireList object, and SetReportWireList
            // records in its flags which of the two was requested.
            if (executeReport.Contains(ReportType.WireList)||
                executeReport.Contains(ReportType.ReportWireList))
            {
                reports.Add(SetReportWireList());
            }
            if (executeReport.Contains(ReportType.ConnectorList))
            {
                reports.Add(SetReportConnList());
            }
            if (executeReport.Contains(ReportType.OptionList))
            {
                reports.Add(SetReportOptionList());
            }
            if (executeReport.Contains(ReportType.SymbolDrawing))
            {
                reports.Add(SetReportSymbolDrawing());
            }
            if (executeReport.Contains(ReportType.NetList))
            {
                reports.Add(SetReportNetList());
            }
            if (executeReport.Contains(ReportType.ElectricDeviceList))
            {
                reports.Add(SetReportELectricDeviceList());
            }

            return reports;
        }
        #endregion

        #region Private Method

        private AboveReport SetReportWireList()
        {
            AboveReport report = null;
            report = new ReportWireList(_doc);

            report.Type = ReportType.WireList;
            // Runs before CustomTypeInfos is indexed with the same type, which the following lines
            // rely on.
            report.InitializeCustomTypeInfo(report.Type);

            // Example: ExecuteReports holding both WireList and ReportWireList gives a single
            // report whose WireList entry has FirstItem = 1 and SecondItem = 1. Holding only
            // ReportWireList sets just SecondItem.
            List<ReportType> executeReport = _doc.ExecuteReports;
            if (executeReport.Contains(ReportType.WireList))
            {
                report.CustomTypeInfos[ReportType.WireList].FirstItem = 1;
            }
            if (executeReport.Contains(ReportType.ReportWireList))
            {
                report.CustomTypeInfos[ReportType.WireList].SecondItem = 1;
            }
            
            return report;
        }

        private AboveReport SetReportNetList()
        {
            AboveReport report = null;
            report = new ReportNetList(_doc);

            report.Type = ReportType.NetList;
            report.InitializeCustomTypeInfo(report.Type);

            if (_doc.ExecuteReports.Contains(ReportType.NetList))
            {
                report.CustomTypeInfos[report.Type].FirstItem = 1;
            }

            return report;
        }

        private AboveReport SetReportELectricDeviceList()
        {
            AboveReport report = null;
            report = new ReportElectricDeviceList(_doc);

            report.Type = ReportType.ElectricDeviceList;
            report.InitializeCustomTypeInfo(report.Type);

            if (_doc.ExecuteReports.Contains(ReportType.ElectricDeviceList))
            {
                report.CustomTypeInfos[report.Type].FirstItem = 1;
            }

            return report;
        }

        private AboveReport SetReportConnList()
        {
            AboveReport report = null;
            report = new ReportConnectorList(_doc);

            report.Type = ReportType.ConnectorList;
            report.InitializeCustomTypeInfo(report.Type);
            // The connector, option and symbol drawing builders set FirstItem without checking
            // ExecuteReports, because Filter calls them only when the type is listed.
            report.CustomTypeInfos[ReportType.ConnectorList].FirstItem = 1;

            return report;
        }


        private AboveReport SetReportOptionList()
        {
            AboveReport report = null;
            report = new ReportOptionList(_doc);
            report.Type = ReportType.OptionList;
            report.InitializeCustomTypeInfo(report.Type);
            report.CustomTypeInfos[ReportType.OptionList].FirstItem = 1;
            return report;
        }

        private AboveReport SetReportSymbolDrawing()
        {
            AboveReport report = null;
            // The only builder that also passes the IApp stored by the constructor.
            report = new SymbolDrawing(_doc, _app);
            report.Type = ReportType.SymbolDrawing;
            report.InitializeCustomTypeInfo(report.Type);
            report.CustomTypeInfos[ReportType.SymbolDrawing].FirstItem = 1;
            return report;
        }

        #endregion
    }
}
