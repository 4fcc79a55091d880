/*
 * Keeps annotation font settings per entity kind: the constructor creates the dictionary, and Init
 * fills it with nine entity kinds, each mapped to an AnnoAttr holding a new default FontInfo.
 * AnnoAttr builds a new FontInfo from every font it is given instead of keeping the caller's
 * instance.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectAnnotation : ProjectSettingAbove
    {
        public ProjectAnnotation()
        {
            AnnoInfos = new Dictionary<EntityType, AnnoAttr>();
            Init();
        }
        /// <summary>
        /// Uses Dictionary.Add, so a second call on an already filled map throws ArgumentException
        /// at the first duplicate key.
        /// </summary>
        public override void Init()
        {
            AnnoInfos.Add(EntityType.Device, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.Jack, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.Plug, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.GeneralPin, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.Wire, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.SplitSplice, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.CenterStripSplice, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.Twist, new AnnoAttr(EntityType.None));
            AnnoInfos.Add(EntityType.Shield, new AnnoAttr(EntityType.None));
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
        FontInfo Fi;
        public AnnoAttr(EntityType cet = EntityType.None)
        {
            Fi = new FontInfo();
        }
        public AnnoAttr(AnnoAttr aa)
        {
            // Copies the font into a new instance, as ChangeAnnoAttr stores one.
            Fi = new FontInfo(aa.Fi);
        }
        /// <summary>
        /// Stores a new FontInfo built from fi, not fi itself.
        /// </summary>
        public void ChangeAnnoAttr(FontInfo fi)
        {
            Fi = new FontInfo(fi);
        }
    }

}
