/*
 * SaveData and LoadData each take the ProjectSetting to work on.
 */
namespace CircuitDesignPackage.Setting {
    public interface IFillProjectSettingData {
        void SaveData(ProjectSetting ps);
        void LoadData(ProjectSetting ps);
    }
}
