// Stand-in for DevExpress (not the real library): namespaces that the project's files import without using any of their types, so that those using directives resolve.

namespace DevExpress.BonusSkins
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Extensions
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Helpers
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Linq
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Linq.Helpers
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Mask
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.Utils
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Data.ExpressionEditor
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.DataProcessing
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Mvvm.Native
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Mvvm.UI
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Controls
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Design
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Extensions
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Internal
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Localization
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.Serializing.Helpers
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils.VisualEffects
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.Xpo
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Filtering
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Layout
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Popup
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraPivotGrid
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraTabbedMdi
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraUserTab.ViewInfo
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraLayout.Customization
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraLayout.Util
{
    internal static class NamespaceMarker { }
}
