/*
 * Holds one annotation style per entity type, nine types in all. Each style wraps a FontInfo.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectAnnotation : ProjectSettingAbove
    {
        public ProjectAnnotation()
        {
            AnnoInfos = new Dictionary<EntityType, AnnoAttr>();
            // Dictionary.Add throws on an existing key, so Init runs once per instance; a second
            // call throws ArgumentException.
            Init();
        }

        public override void Init()
        {
            this.AnnoInfos.Add(EntityType.Device, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.Jack, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.Plug, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.GeneralPin, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.Wire, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.SplitSplice, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.CenterStripSplice, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.Twist, new AnnoAttr());
            this.AnnoInfos.Add(EntityType.Shield, new AnnoAttr());
        }

        public override void Add()
        {
        }

        public override void Do()
        {
        }
    }

    public class AnnoAttr
    {
        private FontInfo Fi;

        public AnnoAttr(EntityType cet = EntityType.None)
        {
            Fi = new FontInfo();
        }

        /// <summary>
        /// Builds its own FontInfo from the source's font, so the two objects do not share a
        /// FontInfo.
        /// </summary>
        public AnnoAttr(AnnoAttr aa)
        {
            this.Fi = new FontInfo(aa.Fi);
        }

        /// <summary>
        /// Swaps in a FontInfo built from the argument instead of keeping the caller's object.
        /// </summary>
        public void ChangeAnnoAttr(FontInfo fi)
        {
            this.Fi = new FontInfo(fi);
        }
    }
}
