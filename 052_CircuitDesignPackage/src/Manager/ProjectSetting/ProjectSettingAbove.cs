/*
 * Serves as the common base for the naming, graphic and annotation settings. It holds one table of
 * each kind, and each subclass fills only its own table, so the other two stay null until Copy.
 * Copy keeps the same Id and the same runtime subclass, and gives the clone its own copy of every
 * table.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectSettingAbove : CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity
    {
        /// <summary>
        /// Protected so each subclass can build and fill its own table in its constructor.
        /// </summary>
        protected Dictionary<EntityType, NameAttr> NameInfos;
        protected Dictionary<EntityType, GraphicAttr> GrpInfos;
        protected Dictionary<EntityType, AnnoAttr> AnnoInfos;

        public string Id { get; set; }

        public ProjectSettingAbove()
        {
            // A new setting object gets a generated Id; Copy keeps that Id instead of making a new
            // one.
            Id = Generator.NewId();
        }

        public virtual void Init()
        {

        }

        public virtual void Add()
        {
        }

        public virtual void Do()
        {
        }

        /// <summary>
        /// Keeps the same Id. Tables that are null come back empty, and each entry is copied, so a
        /// change to the copy leaves the original as it is.
        /// </summary>
        public ProjectSettingAbove Copy()
        {
            // MemberwiseClone keeps the runtime subclass, so copying a ProjectGraphic gives back a
            // ProjectGraphic, not a bare base object.
            ProjectSettingAbove ps = (ProjectSettingAbove)this.MemberwiseClone();
            Dictionary<EntityType, NameAttr> name = new Dictionary<EntityType, NameAttr>();
            Dictionary<EntityType, GraphicAttr> graphic = new Dictionary<EntityType, GraphicAttr>();
            Dictionary<EntityType, AnnoAttr> anno = new Dictionary<EntityType, AnnoAttr>();
            if (this.NameInfos != null)
            {
                foreach(KeyValuePair<EntityType, NameAttr> kvp in this.NameInfos)
                {
                    EntityType type = kvp.Key;
                    NameAttr na = kvp.Value;
                    // A new NameAttr(type) would reset the prefix to the default, so the current
                    // PrefixName is written over it; a prefix set through ChangeNameAttr survives
                    // the copy.
                    name.Add(type, new NameAttr(type) { PrefixName = na.PrefixName });
                }
            }
            ps.NameInfos = name;
            if (this.GrpInfos != null)
            {
                foreach(KeyValuePair<EntityType, GraphicAttr> kvp in this.GrpInfos)
                {
                    EntityType type = kvp.Key;
                    GraphicAttr ga = kvp.Value;
                    graphic.Add(type, new GraphicAttr(ga));
                }
            }
            ps.GrpInfos = graphic;
            if (this.AnnoInfos != null)
            {
                foreach (KeyValuePair<EntityType, AnnoAttr> kvp in this.AnnoInfos)
                {
                    EntityType type = kvp.Key;
                    AnnoAttr aa = kvp.Value;
                    anno.Add(type, new AnnoAttr(aa));
                }
            }
            // Each of the three tables is replaced, even one that was null; the clone never shares
            // a table with the source.
            ps.AnnoInfos = anno;
            return ps;
        }
    }
}
