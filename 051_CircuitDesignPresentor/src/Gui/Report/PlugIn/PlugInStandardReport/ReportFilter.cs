/*
 * Turns the report types selected in a ReportDocument into configured report objects for the
 * progress dialog and StandardReport. Filter checks the selection in a fixed order: wire list,
 * connector list, option list, symbol drawing, net list, electric device list. That order decides
 * the order the reports run in and the order their result controls appear. Each setter creates the
 * report, sets its Type, initializes its custom type info for that type and marks FirstItem, plus
 * SecondItem for the wire list. StandardReport reads these marks to choose between Create and
 * CreateCustom. Since only Contains is checked, duplicate entries in the selection still yield one
 * report each.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport
{
    public class ReportFilter
    {
        private IApp _app;
        private ReportDocument _doc;

        public ReportFilter(IApp app, ReportDocument doc)
        {
            _app = app;
            _doc = doc;
        }

        public List<AboveReport> Filter()
        {
            List<AboveReport> reports = new List<AboveReport>();
            List<ReportType> executeReports = _doc.ExecuteReports;

            // WireList and CustomWireList share one ReportWireList, so selecting both still
            // produces a single report.
            if (executeReports.Contains(ReportType.WireList) || executeReports.Contains(ReportType.CustomWireList))
                reports.Add(SetReportWireList());

            if (executeReports.Contains(ReportType.ConnectorList))
                reports.Add(SetReportConnList());

            if (executeReports.Contains(ReportType.OptionList))
                reports.Add(SetReportOptionList());

            if (executeReports.Contains(ReportType.SymbolDrawing))
                reports.Add(SetReportSymbolDrawing());

            if (executeReports.Contains(ReportType.NetList))
                reports.Add(SetReportNetList());

            if (executeReports.Contains(ReportType.ElectricDeviceList))
                reports.Add(SetReportELectricDeviceList());

            return reports;
        }

        private AboveReport SetReportWireList()
        {
            AboveReport report = null;
            report = new Execute.Logic.ReportWireList(_doc);
            report.Type = ReportType.WireList;
            // InitializeCustomTypeInfo runs before CustomTypeInfos is indexed by the same type
            // below.
            report.InitializeCustomTypeInfo(report.Type);

            List<ReportType> executeReports = _doc.ExecuteReports;
            // FirstItem marks the standard wire list and SecondItem the custom one. Selecting only
            // CustomWireList sets SecondItem alone, which leads StandardReport to call
            // CreateCustom; FirstItem is left as InitializeCustomTypeInfo set it.
            if (executeReports.Contains(ReportType.WireList))
                report.CustomTypeInfos[ReportType.WireList].FirstItem = 1;

            if (executeReports.Contains(ReportType.CustomWireList))
                report.CustomTypeInfos[ReportType.WireList].SecondItem = 1;

            return report;
        }

        private AboveReport SetReportNetList()
        {
            AboveReport report = null;
            report = new Execute.Logic.ReportNetList(_doc);
            report.Type = ReportType.NetList;
            report.InitializeCustomTypeInfo(report.Type);

            if (_doc.ExecuteReports.Contains(ReportType.NetList))
                report.CustomTypeInfos[report.Type].FirstItem = 1;

            return report;
        }

        private AboveReport SetReportELectricDeviceList()
        {
            AboveReport report = null;
            report = new Execute.Logic.ReportElectricDeviceList(_doc);
            report.Type = ReportType.ElectricDeviceList;
            report.InitializeCustomTypeInfo(report.Type);

            if (_doc.ExecuteReports.Contains(ReportType.ElectricDeviceList))
                report.CustomTypeInfos[report.Type].FirstItem = 1;

            return report;
        }

        private AboveReport SetReportConnList()
        {
            AboveReport report = null;
            report = new Execute.Logic.ReportConnectorList(_doc);
            report.Type = ReportType.ConnectorList;
            report.InitializeCustomTypeInfo(report.Type);
            // Set without a check, since Filter calls this only when ConnectorList is selected.
            report.CustomTypeInfos[ReportType.ConnectorList].FirstItem = 1;
            return report;
        }

        private AboveReport SetReportOptionList()
        {
            AboveReport report = null;
            report = new Execute.Logic.ReportOptionList(_doc);
            report.Type = ReportType.OptionList;
            report.InitializeCustomTypeInfo(report.Type);
            report.CustomTypeInfos[ReportType.OptionList].FirstItem = 1;
            return report;
        }

        private AboveReport SetReportSymbolDrawing()
        {
            AboveReport report = null;
            // The symbol drawing is the only report here that is given the application object as
            // well as the document.
            report = new Execute.Logic.SymbolDrawing(_doc, _app);
            report.Type = ReportType.SymbolDrawing;
            report.InitializeCustomTypeInfo(report.Type);
            report.CustomTypeInfos[ReportType.SymbolDrawing].FirstItem = 1;
            return report;
        }
    }
}
