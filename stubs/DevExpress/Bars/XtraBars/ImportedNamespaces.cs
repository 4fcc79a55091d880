// Stand-in for DevExpress.XtraBars (not the real library): sub-namespaces that project files import with `using` but take no type from; each holds one empty marker so the imports compile, written from the calls this project makes.
namespace DevExpress.XtraBars.ColorPick.Popup
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Customization
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Docking.ViewInfo
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.FluentDesignSystem
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.TaskDialog
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Docking2010.Base
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    /// <summary>Marks the namespace imported by the project; no type of it is used.</summary>
    public static partial class ImportedNamespace { }
}
