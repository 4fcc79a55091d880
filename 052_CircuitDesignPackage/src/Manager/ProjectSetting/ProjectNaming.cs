/*
 * Maps eight entity types to the text prefix used for their names, such as "DEV" for a device and
 * "J" for a jack. Twist and Shield have no entry here. A prefix can later be replaced per type
 * through ChangeNameAttr.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectNaming : ProjectSettingAbove
    {
        public ProjectNaming()
        {
            NameInfos = new Dictionary<EntityType, NameAttr>();
            Init();
        }


        public override void Init()
        {
            // Each NameAttr gets its key's own type, so the constructor switch picks the matching
            // prefix.
            this.NameInfos.Add(EntityType.Device, new NameAttr(EntityType.Device));
            this.NameInfos.Add(EntityType.Jack, new NameAttr(EntityType.Jack));
            this.NameInfos.Add(EntityType.Plug, new NameAttr(EntityType.Plug));
            this.NameInfos.Add(EntityType.GeneralPin, new NameAttr(EntityType.GeneralPin));
            this.NameInfos.Add(EntityType.Wire, new NameAttr(EntityType.Wire));
            this.NameInfos.Add(EntityType.SplitSplice, new NameAttr(EntityType.SplitSplice));
            this.NameInfos.Add(EntityType.CenterStripSplice, new NameAttr(EntityType.CenterStripSplice));
            this.NameInfos.Add(EntityType.Multicore, new NameAttr(EntityType.Multicore));
        }

        public override void Add()
        {
        }

        public override void Do()
        {
        }

    }

    /// <summary>
    /// Names the prefixes in constants and picks one per entity type in the constructor.
    /// </summary>
    public class NameAttr
    {
        private const string DEV = "DEV";
        private const string JACK = "J";
        private const string PLUG = "P";
        private const string PIN = "PIN";
        private const string WIRE = "WIRE";
        private const string SPLICE = "SP";
        private const string CENTERSPLICE = "CS";
        private const string MULTICORE = "MC";

        public string PrefixName { get; set; }

        public NameAttr(EntityType cet)
        {
            // There is no default branch, so a type that is not listed, such as Twist, leaves
            // PrefixName null.
            switch (cet)
            {
                case EntityType.Device:
                    PrefixName = DEV;
                    break;
                case EntityType.Jack:
                    PrefixName = JACK;
                    break;
                case EntityType.Plug:
                    PrefixName = PLUG;
                    break;
                case EntityType.GeneralPin:
                    PrefixName = PIN;
                    break;
                case EntityType.Wire:
                    PrefixName = WIRE;
                    break;
                case EntityType.SplitSplice:
                    PrefixName = SPLICE;
                    break;
                case EntityType.CenterStripSplice:
                    PrefixName = CENTERSPLICE;
                    break;
                case EntityType.Multicore:
                    PrefixName = MULTICORE;
                    break;
            }
        }

        /// <summary>
        /// Any string is accepted, including null or empty.
        /// </summary>
        public void ChangeNameAttr(string prefix)
        {
            PrefixName = prefix;
        }
    }
}
