/*
 * Holds the project settings objects keyed by SettingType, under an Id generated at construction.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectSettingManager : ICircuitEntity
    {
        public string Id { get; set; }

        public Dictionary<SettingType, ProjectSettingAbove> SettingInfos { get; set; }

        public ProjectSettingManager()
        {
            Id = Generator.NewId();
            SettingInfos = new Dictionary<SettingType, ProjectSettingAbove>();            
        }

        /// <summary>
        /// The collection initializer calls Add on the dictionary the constructor created. It fills
        /// three entries: Naming, Graphic and Annotation.
        /// </summary>
        public static ProjectSettingManager DefaultManager()
        {
            return new ProjectSettingManager()
            {
                SettingInfos = {
                    {SettingType.Naming,new ProjectNaming()},
                    {SettingType.Graphic,new ProjectGraphic()},
                    {SettingType.Annotation,new ProjectAnnotation()}
                }
            };
        }

        /// <summary>
        /// The result gets a new Id from its constructor, not this Id. Copy is called on each
        /// value, so a null value throws.
        /// </summary>
        public ProjectSettingManager Copy()
        {
            var psm = new ProjectSettingManager();

            foreach (var elem in SettingInfos)
            {
                var key = elem.Key;
                var value = elem.Value.Copy();

                psm.SettingInfos.Add(key, value);
            }

            return psm;
        }
    }
}
