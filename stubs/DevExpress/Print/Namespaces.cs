// Stand-in for DevExpress printing, reports, charts, spreadsheet and rich text (not the real library):
// namespaces that the project's files name in `using` lines without using any of their types; each
// holds an internal marker so the `using` compiles.

namespace DevExpress.Charts.Native { internal static class NamespaceMarker { } }

namespace DevExpress.Printing.Core { internal static class NamespaceMarker { } }

namespace DevExpress.Printing.Core.PdfExport.Metafile { internal static class NamespaceMarker { } }

namespace DevExpress.Printing.Parameters { internal static class NamespaceMarker { } }

namespace DevExpress.Spreadsheet.Charts { internal static class NamespaceMarker { } }

namespace DevExpress.Spreadsheet.Functions { internal static class NamespaceMarker { } }

namespace DevExpress.XtraCharts.Design.Internal.Wizard { internal static class NamespaceMarker { } }

namespace DevExpress.XtraExport { internal static class NamespaceMarker { } }

namespace DevExpress.XtraReports.Parameters { internal static class NamespaceMarker { } }

namespace DevExpress.XtraReports.UserDesigner { internal static class NamespaceMarker { } }

namespace DevExpress.XtraRichEdit { internal static class NamespaceMarker { } }

namespace DevExpress.XtraRichEdit.API.Layout { internal static class NamespaceMarker { } }

namespace DevExpress.XtraRichEdit.API.Native { internal static class NamespaceMarker { } }

namespace DevExpress.XtraRichEdit.Fields { internal static class NamespaceMarker { } }

namespace DevExpress.XtraRichEdit.Model { internal static class NamespaceMarker { } }

namespace DevExpress.XtraSpreadsheet.Commands { internal static class NamespaceMarker { } }

namespace DevExpress.XtraSpreadsheet.Import.Excel { internal static class NamespaceMarker { } }

namespace DevExpress.XtraSpreadsheet.Model { internal static class NamespaceMarker { } }

namespace DevExpress.XtraSpreadsheet.Services { internal static class NamespaceMarker { } }

namespace DevExpress.XtraSpreadsheet.Utils { internal static class NamespaceMarker { } }
