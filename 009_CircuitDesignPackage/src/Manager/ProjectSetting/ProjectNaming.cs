/*
 * Holds the default name prefix for each of eight entity types in a dictionary that is filled when
 * a ProjectNaming is built. Each NameAttr picks its prefix from the entity type passed to its
 * constructor, and ChangeNameAttr can replace it later. The Add and Do overrides do nothing.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectNaming : ProjectSettingAbove
    {
        public ProjectNaming()
        {
            // The dictionary must exist before Init runs, because Init adds to it; calling Init
            // again on the same dictionary would throw on the duplicate keys.
            NameInfos = new Dictionary<EntityType, NameAttr>();
            Init();
        }

        public override void Init()
        {
            // Each entry gets the fixed prefix chosen by NameAttr's constructor; for example, Jack
            // maps to "J".
            NameInfos.Add(EntityType.Device, new NameAttr(EntityType.Device));
            NameInfos.Add(EntityType.Jack, new NameAttr(EntityType.Jack));
            NameInfos.Add(EntityType.Plug, new NameAttr(EntityType.Plug));
            NameInfos.Add(EntityType.GeneralPin, new NameAttr(EntityType.GeneralPin));
            NameInfos.Add(EntityType.Wire, new NameAttr(EntityType.Wire));
            NameInfos.Add(EntityType.SplitSplice, new NameAttr(EntityType.SplitSplice));
            NameInfos.Add(EntityType.CenterStripSplice, new NameAttr(EntityType.CenterStripSplice));
            NameInfos.Add(EntityType.Multicore, new NameAttr(EntityType.Multicore));
        }

        public override void Add()
        {
        }

        public override void Do()
        {
        }
    }
    /// <summary>
    /// 固定编号前缀
    /// </summary>
    public class NameAttr
    {
        /// <summary>
        /// Default prefixes, one for each entity type handled by the constructor's switch.
        /// </summary>
        private const string DEV = "DEV";
        private const string JACK = "J";
        private const string PLUG = "P";
        private const string PIN = "PIN";
        private const string WIRE = "WIRE";
        private const string SPLICE = "SP";
        private const string CENTERSPLICE = "CS";
        private const string MULTICORE = "MC";
        /// <summary>
        /// 编号前缀
        /// </summary>
        public string PrefixName { get; set; }

        public NameAttr(EntityType cet)
        {
            // An entity type with no case here leaves PrefixName null.
            switch (cet)
            {
                case EntityType.Device:
                    {
                        PrefixName = NameAttr.DEV;
                        break;
                    }
                case EntityType.Jack:
                    {
                        PrefixName = NameAttr.JACK;
                        break;
                    }
                case EntityType.Plug:
                    {
                        PrefixName = NameAttr.PLUG;
                        break;
                    }
                case EntityType.GeneralPin:
                    {
                        PrefixName = NameAttr.PIN;
                        break;
                    }
                case EntityType.Wire:
                    {
                        PrefixName = NameAttr.WIRE;
                        break;
                    }
                case EntityType.SplitSplice:
                    {
                        PrefixName = NameAttr.SPLICE;
                        break;
                    }
                case EntityType.CenterStripSplice:
                    {
                        PrefixName = NameAttr.CENTERSPLICE;
                        break;
                    }
                case EntityType.Multicore:
                    {
                        PrefixName = NameAttr.MULTICORE;
                        break;
                    }
            }
        }

        /// <summary>
        /// Overwrites the prefix with any value, including null or empty, without checking it.
        /// </summary>
        public void ChangeNameAttr(string prefix)
        {
            PrefixName = prefix;
        }
    }
}
