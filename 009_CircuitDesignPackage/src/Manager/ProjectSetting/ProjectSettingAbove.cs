/*
 * Base for project setting entities that hold per-EntityType name, graphic and annotation
 * attribute maps, and get a new Id on construction. Init, Add and Do are empty virtual hooks for
 * derived types to override. Copy makes a shallow clone and then gives it rebuilt copies of the
 * three maps.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectSettingAbove : Document.ICircuitEntity, IEntity
    {
        public string Id { get; set; }

        protected Dictionary<EntityType, NameAttr> NameInfos;
        protected Dictionary<EntityType, GraphicAttr> GrpInfos;
        protected Dictionary<EntityType, AnnoAttr> AnnoInfos;

        public ProjectSettingAbove()
        {
            this.Id = Generator.NewId();
        }

        public virtual void Init() { }
        public virtual void Add() { }
        public virtual void Do() { }
        /// <summary>
        /// A dictionary that is not set stays unset in the copy. The
        /// copy keeps this Id.
        /// </summary>
        public ProjectSettingAbove Copy()
        {
            // MemberwiseClone keeps the runtime type of a derived setting and copies its other
            // fields shallowly. Only the three maps are rebuilt below.
            ProjectSettingAbove psa = (ProjectSettingAbove)this.MemberwiseClone();

            //  NameAttr 복제
            Dictionary<EntityType, NameAttr> cNameInfos = new Dictionary<EntityType, NameAttr>();
            // Each copy gets new dictionaries and entries, so a change in one never changes the
            // other.
            foreach(KeyValuePair<EntityType, NameAttr> values in this.NameInfos ?? cNameInfos)
            {
                EntityType eType = values.Key;
                NameAttr attr = values.Value;
                // Only PrefixName is carried over. Anything else in the new NameAttr comes from
                // its EntityType constructor.
                cNameInfos.Add(eType, new NameAttr(eType) { PrefixName = attr.PrefixName });
            }
            // When the source map is null, the loop ran over the empty new map, and the copy gets
            // null instead of that map.
            psa.NameInfos = this.NameInfos == null ? null : cNameInfos;

            //  GraphicAttr 복제
            Dictionary<EntityType, GraphicAttr> cGrpInfos = new Dictionary<EntityType, GraphicAttr>();
            foreach (KeyValuePair<EntityType, GraphicAttr> values in this.GrpInfos ?? cGrpInfos)
            {
                EntityType eType = values.Key;
                GraphicAttr attr = values.Value;
                // Each GraphicAttr is rebuilt through the constructor that takes the source
                // attribute; the AnnoAttr entries below are rebuilt the same way.
                cGrpInfos.Add(eType, new GraphicAttr(attr));
            }
            psa.GrpInfos = this.GrpInfos == null ? null : cGrpInfos;

            //  AnnotationAttr
            Dictionary<EntityType, AnnoAttr> cAnnoInfos = new Dictionary<EntityType, AnnoAttr>();
            foreach (KeyValuePair<EntityType, AnnoAttr> values in this.AnnoInfos ?? cAnnoInfos)
            {
                EntityType eType = values.Key;
                AnnoAttr attr = values.Value;
                cAnnoInfos.Add(eType, new AnnoAttr(attr));
            }
            psa.AnnoInfos = this.AnnoInfos == null ? null : cAnnoInfos;
            return psa;
        }
    }
}
