/*
 * Keeps one ObjectCreationInfo per EntityType and hands the matching one to callers by entity
 * type; each info holds a name prefix, a creation counter and the name-to-entity links.
 * DefaultManager fills the table with 28 types using the DefaultPrefixNames constants, and
 * ReDefaultManager rebuilds that table under the same Id. The integer lookup falls back to a
 * freshly built default table when this manager lacks a type, but the EntityPack lookup does not.
 * Both lookups treat the raw type value 3000 as Connector, and RemoveNames forwards removals to
 * the per-type infos.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MsgPack.Serialization;

using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;

namespace CircuitDesignPackage.Document
{
    public class ObjectCreationManager : ICircuitEntity
    {
        /// <summary>
        /// A plainly constructed manager gets a new Id and an empty table, so every integer lookup
        /// on it falls back to the default table until entries are added.
        /// </summary>
        public ObjectCreationManager()
        {
            this.Id = Generator.NewId();

            CreationInfos = new Dictionary<EntityType, ObjectCreationInfo>();
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public Dictionary<EntityType, ObjectCreationInfo> CreationInfos { get; set; }

        /// <summary>
        /// 파라미터로 전달된 Id를 가지는 ObjectCreationManager 인스턴스를 생성하여
        /// CreationInfos에 prefix name이 DefaultPrefixNames 정보를 가지는 ObjectCreationInfo의 인스턴스들을 초기화 한다.
        /// </summary>
        /// <returns>Default로 초기화된 ObjectCreationManager</returns>
        public static ObjectCreationManager DefaultManager(string id)
        {
            // The object initializer runs after the parameterless constructor and replaces its
            // generated Id and empty dictionary. Each entry starts with a zero counter and no
            // names, so CurrentName for Connector is "CONN0" and IncreaseThenCurrentName then
            // yields "CONN1".
            ObjectCreationManager ocm = new ObjectCreationManager()
            {
                Id = id,
                CreationInfos = new Dictionary<EntityType, ObjectCreationInfo>()
                {
                    { EntityType.Device, new ObjectCreationInfo(DefaultPrefixNames.Device)},
                    { EntityType.ElectricDevice, new ObjectCreationInfo(DefaultPrefixNames.ElectricDevice)},
                    { EntityType.Connector, new ObjectCreationInfo(DefaultPrefixNames.Connector)},
                    { EntityType.Jack, new ObjectCreationInfo(DefaultPrefixNames.Jack)},
                    { EntityType.Plug, new ObjectCreationInfo(DefaultPrefixNames.Plug)},
                    { EntityType.Splice, new ObjectCreationInfo(DefaultPrefixNames.Splice)},
                    { EntityType.SplitSplice, new ObjectCreationInfo(DefaultPrefixNames.SplitSplice)},
                    { EntityType.CenterStripSplice, new ObjectCreationInfo(DefaultPrefixNames.CenterStripSplice)},
                    { EntityType.GeneralPin, new ObjectCreationInfo(DefaultPrefixNames.Pin)},
                    { EntityType.Wire, new ObjectCreationInfo(DefaultPrefixNames.Wire)},
                    { EntityType.Net, new ObjectCreationInfo(DefaultPrefixNames.Net)},
                    { EntityType.Multicore, new ObjectCreationInfo(DefaultPrefixNames.Multicore)},
					{ EntityType.MConnector, new ObjectCreationInfo(DefaultPrefixNames.MConnector)},
                    { EntityType.Clip, new ObjectCreationInfo(DefaultPrefixNames.Clip)},
                    { EntityType.Jig, new ObjectCreationInfo(DefaultPrefixNames.Jig)},
                    { EntityType.Joint, new ObjectCreationInfo(DefaultPrefixNames.Joint)},
                    { EntityType.Terminal, new ObjectCreationInfo(DefaultPrefixNames.Terminal)},
                    { EntityType.Tube, new ObjectCreationInfo(DefaultPrefixNames.Tube)},
                    { EntityType.Grommet, new ObjectCreationInfo(DefaultPrefixNames.Grommet)},
                    { EntityType.Protector, new ObjectCreationInfo(DefaultPrefixNames.Protector)},
                    { EntityType.Sleeving, new ObjectCreationInfo(DefaultPrefixNames.Sleeving)},
                    { EntityType.Spiralwrap, new ObjectCreationInfo(DefaultPrefixNames.Spiralwrap)},
                    { EntityType.Tape, new ObjectCreationInfo(DefaultPrefixNames.Tape)},
                    { EntityType.Bulb, new ObjectCreationInfo(DefaultPrefixNames.Bulb)},
                    { EntityType.Bracket, new ObjectCreationInfo(DefaultPrefixNames.Bracket)},
                    { EntityType.Retainer, new ObjectCreationInfo(DefaultPrefixNames.Retainer)},
                    { EntityType.Label, new ObjectCreationInfo(DefaultPrefixNames.Label)},
                    { EntityType.ETC, new ObjectCreationInfo(DefaultPrefixNames.ETC)},
                }
            };

            return ocm;
        }

         /// <summary>
         /// The copy gets a new Id from the constructor instead of this.Id. Each ObjectCreationInfo
         /// is copied by its own Copy, which keeps the info's Id, prefix and counter and builds new
         /// name lists, so adding or removing names on the copy leaves this manager's lists
         /// unchanged.
         /// </summary>
         public ObjectCreationManager Copy()
        {
            ObjectCreationManager result = new ObjectCreationManager();

            foreach (var kvp in this.CreationInfos)
            {
                EntityType type = kvp.Key;

                ObjectCreationInfo newOci = kvp.Value.Copy();

                result.CreationInfos.Add(type, newOci);
            }

            return result;
        }

        /// <summary>
        /// Returns a new default table rather than resetting this one; its counters are zero and
        /// its name maps are empty.
        /// </summary>
        public ObjectCreationManager ReDefaultManager()
        {
            return DefaultManager(this.Id);
        }

        /// <summary>
        /// 객체의 주타입이나 서브타입을 이용하여 이 타입에 해당되는 ObjectCreationInfo 인스턴스를 찾아낸다.
        /// 타입에 해당되는 ObjectCreationInfo 인스턴스가 없는 경우 타입에 해당되는 DefaultCreationInfo이 있는지 확인하여
        /// 이를 반환한다. 그러나 더 이상 찾을 수 없다면 null을 반환한다.
        /// </summary>
        public ObjectCreationInfo CreationInfo(int mainType, int subType = -1)
        {
            // A subType of -1 means no subtype was given. The cast still produces a value, but
            // that value is only read when subType is not -1.
            EntityType type = (EntityType)mainType;
            EntityType type1 = (EntityType)subType;

            // 3000 is mapped to Connector before any lookup, for both the main type and the
            // subtype, so CreationInfo(3000) returns the "CONN" info.
            if (mainType == 3000)   type = EntityType.Connector;
            if (subType == 3000)    type1 = EntityType.Connector;

            // When a subtype is given, it alone decides the result: mainType is never consulted,
            // even when the subtype has no entry anywhere and null is returned.
            if (subType != -1)
            {
                if (CreationInfos.ContainsKey(type1))
                {
                    return CreationInfos[type1];
                }
                else
                {
                    // Each miss builds a whole default table. The returned info belongs to that
                    // temporary table, so counters raised or names added on it are not kept in
                    // CreationInfos.
                    ObjectCreationManager ociManager = ReDefaultManager();
                    if (ociManager.CreationInfos.ContainsKey(type1))
                        return ociManager.CreationInfos[type1];
                }
            }
            else
            {
                if (CreationInfos.ContainsKey(type))
                {
                    return CreationInfos[type];
                }
                else
                {
                    ObjectCreationManager ociManager = ReDefaultManager();
                    if (ociManager.CreationInfos.ContainsKey(type))
                        return ociManager.CreationInfos[type];
                }
            }

            return null;
        }

        /// <summary>
        /// Entity의 type이나 subtype으로 필터링을 해서 만들어 두었던 ObjectCreationInfo 인스턴스를 반환하도록 한다.
        /// </summary>
        public ObjectCreationInfo CreationInfo(EntityPack ce)
        {
            if (ce == null) return null;

            EntityType type = (EntityType)ce.Type;
            if (ce.Type == 3000)   type = EntityType.Connector;

            // For pin containers the subtype replaces the main type outright. Unlike the integer
            // overload there is no default fallback, so a type missing from this table yields
            // null.
            IPinContainer pinContainer = ce as IPinContainer;
            if (pinContainer != null)
            {
                EntityType type1 = (EntityType)pinContainer.SubType;
                if (pinContainer.SubType == 3000) type1 = EntityType.Connector;

                type = type1;
            }

            if (CreationInfos.ContainsKey(type)) return CreationInfos[type];
            else return null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var kvp in CreationInfos)
            {
                EntityType type = kvp.Key;
                ObjectCreationInfo oci = kvp.Value;

                sb.AppendLine("Type : " + type);
                sb.AppendLine(oci.ToString());
            }
            sb.AppendLine();

            return sb.ToString();
        }


        /// <summary>
        /// Entries whose type is not in this table are skipped. For the rest, RmvItem drops the
        /// link with the matching Id under that name and deletes the name key once its list is
        /// empty; a name or Id that is not found is ignored.
        /// </summary>
        public void RemoveNames(IEnumerable<RemoveNameInfo> rmvInfos)
        {
            foreach (var kvp in rmvInfos)
            {
                if (CreationInfos.ContainsKey((EntityType)kvp.Type) == false) continue;

                ObjectCreationInfo oci = CreationInfos[(EntityType)kvp.Type];
                oci.RmvItem(kvp.Id, kvp.Name);
            }
        }
    }

    /// <summary>
    /// Prefixes combine with the counter as PrefixName + HasBeenCreated, so a Wire info at count 12
    /// produces "WIRE12". GeneralPin uses Pin here, though AddItem(ObjectName) refuses GeneralPin
    /// entries.
    /// </summary>
    public class DefaultPrefixNames
    {
        public const string Device = "DEV";
        public const string ElectricDevice = "EDEV";
        public const string Connector = "CONN";
        public const string Jack = "J";
        public const string Plug = "P";
        public const string Splice = "S";
        public const string SplitSplice = "SP";
        public const string CenterStripSplice = "CS";
        public const string Pin = "PIN";
        public const string Wire = "WIRE";
        public const string Net = "NET";
        public const string Multicore = "MC";
		public const string MConnector = "CONNECTOR";
		public const string Clip = "CLIP";
        public const string Joint = "JOINT";
        public const string Jig = "JIG";
        public const string Terminal = "TERMINAL";
        public const string Tube = "TUBE";
        public const string Grommet = "GROMMET";
        public const string Protector = "PROTECTOR";
        public const string Sleeving = "SLEEVING";
        public const string Spiralwrap = "SPIRALWRAP";
        public const string Tape = "TAPE";
        public const string Bulb = "BULB";
        public const string Bracket = "BRACKET";
        public const string Retainer = "RETAINER";
        public const string Label = "LABEL";
        public const string ETC = "ETC";
    }
}
