// Stand-in for DevExpress XtraGrid and XtraTreeList (not the real library): namespaces that the project's files
// name in `using` lines without using any of their types; each holds an internal marker so the `using` compiles.

namespace DevExpress.XtraGrid.Repository { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Registrator { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Services { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Services.Behaviors { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Wizard { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Export { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Controls { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraGrid.Data { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraTreeList.Handler { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraTreeList.Custom { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraTreeList.Data { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraTreeList.ViewInfo { internal static partial class NamespaceMarker { } }

namespace DevExpress.XtraTreeList.StyleFormatConditions { internal static partial class NamespaceMarker { } }
