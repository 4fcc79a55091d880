using CircuitDesignPackage.Document;
using System.Collections.Generic;
using MongoRepository;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    /// <summary>
    /// Holds one settings object per setting type.
    /// </summary>
    public class ProjectSettingManager : CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity
    {
        public string Id { get; set; }

        public Dictionary<SettingType, ProjectSettingAbove> SettingInfos { get; set; }

        public ProjectSettingManager()
        {
            Id = Generator.NewId();
            SettingInfos = new Dictionary<SettingType, ProjectSettingAbove>();
        }

        /// <summary>
        /// Fills in naming, graphic and annotation defaults; each of these constructors seeds its
        /// own per-entity table.
        /// </summary>
        public static ProjectSettingManager DefaultManager()
        {
            ProjectSettingManager psm = new ProjectSettingManager();
            psm.SettingInfos.Add(SettingType.Naming, new ProjectNaming());
            psm.SettingInfos.Add(SettingType.Graphic, new ProjectGraphic());
            psm.SettingInfos.Add(SettingType.Annotation, new ProjectAnnotation());
            return psm;
        }

        /// <summary>
        /// The copy gets a new Id of its own, and each setting is copied through
        /// ProjectSettingAbove.Copy. The per-entity table entries are copied too, and each copy
        /// keeps the original subclass.
        /// </summary>
        public ProjectSettingManager Copy()
        {
            ProjectSettingManager copped = new ProjectSettingManager();
            foreach(KeyValuePair<SettingType, ProjectSettingAbove> setting in this.SettingInfos)
            {
                SettingType type = setting.Key;
                ProjectSettingAbove psm = setting.Value.Copy();
                copped.SettingInfos.Add(type, psm);
            }
            return copped;
        }
    }
}
