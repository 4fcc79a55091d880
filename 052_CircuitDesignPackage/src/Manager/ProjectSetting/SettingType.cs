using CircuitDesignPackage.Data;
// using Lemonade.Drawing; (no file declares this namespace)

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
