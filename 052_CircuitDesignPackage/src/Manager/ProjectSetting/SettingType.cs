using CircuitDesignPackage.Data;
using Lemonade.Drawing;

namespace CircuitDesignPackage.Manager.ProjectSetting {
    /// <summary>
    /// Groups of project settings.
    /// </summary>
    public enum SettingType
    {
        Naming,
        Graphic,
        Annotation,
        WireReference,
    }
}
