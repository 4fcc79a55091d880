/*
 * Keeps one ObjectCreationInfo per EntityType, each built around a naming prefix, and hands
 * callers the entry for an entity kind. DefaultManager fills the table from DefaultPrefixNames,
 * and ReDefaultManager rebuilds that table under the same Id. The integer lookup falls back to
 * such a rebuilt table when this manager lacks the type. The EntityPack lookup has no fallback and
 * returns null instead. RemoveNames forwards each removal to the entry for its type.
 */
namespace CircuitDesignPackage.Document
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using CircuitDesignPackage.Data;
	using CircuitDesignPackage.Entity;
	using CircuitDesignPackage.Manager;

	using MongoRepository;

	using MsgPack.Serialization;

	public class ObjectCreationManager : ICircuitEntity
	{
		public ObjectCreationManager()
		{
			Id = Generator.NewId();
			// The table starts empty, so a plain new manager only answers through the integer
			// overload's fallback to the default table.
			CreationInfos = new Dictionary<EntityType, ObjectCreationInfo>();
		}

		[MessagePackMember(1)]
		public string Id
		{
			get;
			set;
		}

		[MessagePackMember(2)]
		public Dictionary<EntityType, ObjectCreationInfo> CreationInfos
		{
			get;
			set;
		}
		



		#region Default method

		/// <summary>
		/// Builds a new manager with one entry per listed EntityType; Dictionary.Add throws on a
		/// repeated key, so each type may appear only once. GeneralPin takes the Pin prefix, and
		/// MConnector takes CONNECTOR, which is distinct from Connector's CONN.
		/// </summary>
		public static ObjectCreationManager DefaultManager(string id)
		{
			ObjectCreationManager om = new ObjectCreationManager();

			// Device
			om.CreationInfos.Add(EntityType.Device,
				new ObjectCreationInfo(DefaultPrefixNames.Device));
			// Electric Device
			om.CreationInfos.Add(EntityType.ElectricDevice,
				new ObjectCreationInfo(DefaultPrefixNames.ElectricDevice));
			// Connector
			om.CreationInfos.Add(EntityType.Connector,
				new ObjectCreationInfo(DefaultPrefixNames.Connector));
			// Jack
			om.CreationInfos.Add(EntityType.Jack,
				new ObjectCreationInfo(DefaultPrefixNames.Jack));
			// Plug
			om.CreationInfos.Add(EntityType.Plug,
				new ObjectCreationInfo(DefaultPrefixNames.Plug));
			// Splice
			om.CreationInfos.Add(EntityType.Splice,
				new ObjectCreationInfo(DefaultPrefixNames.Splice));
			// Split Splice
			om.CreationInfos.Add(EntityType.SplitSplice,
				new ObjectCreationInfo(DefaultPrefixNames.SplitSplice));
			// CenterStrip Splice
			om.CreationInfos.Add(EntityType.CenterStripSplice,
				new ObjectCreationInfo(DefaultPrefixNames.CenterStripSplice));
			// Pin
			om.CreationInfos.Add(EntityType.GeneralPin,
				new ObjectCreationInfo(DefaultPrefixNames.Pin));
			// Wire
			om.CreationInfos.Add(EntityType.Wire,
				new ObjectCreationInfo(DefaultPrefixNames.Wire));
			// Net
			om.CreationInfos.Add(EntityType.Net,
				new ObjectCreationInfo(DefaultPrefixNames.Net));
			// Multicore
			om.CreationInfos.Add(EntityType.Multicore,
				new ObjectCreationInfo(DefaultPrefixNames.Multicore));
			// MConnector
			om.CreationInfos.Add(EntityType.MConnector,
				new ObjectCreationInfo(DefaultPrefixNames.MConnector));

			// Clip
			om.CreationInfos.Add(EntityType.Clip,
				new ObjectCreationInfo(DefaultPrefixNames.Clip));
			// Jig
			om.CreationInfos.Add(EntityType.Jig,
				new ObjectCreationInfo(DefaultPrefixNames.Jig));
			// Joint
			om.CreationInfos.Add(EntityType.Joint,
				new ObjectCreationInfo(DefaultPrefixNames.Joint));
			// Terminal
			om.CreationInfos.Add(EntityType.Terminal,
				new ObjectCreationInfo(DefaultPrefixNames.Terminal));

			// Tube
			om.CreationInfos.Add(EntityType.Tube,
				new ObjectCreationInfo(DefaultPrefixNames.Tube));
			// Grommet
			om.CreationInfos.Add(EntityType.Grommet,
				new ObjectCreationInfo(DefaultPrefixNames.Grommet));
			// Protector
			om.CreationInfos.Add(EntityType.Protector,
				new ObjectCreationInfo(DefaultPrefixNames.Protector));
			// Sleeving
			om.CreationInfos.Add(EntityType.Sleeving,
				new ObjectCreationInfo(DefaultPrefixNames.Sleeving));
			// Spiralwrap
			om.CreationInfos.Add(EntityType.Spiralwrap,
				new ObjectCreationInfo(DefaultPrefixNames.Spiralwrap));
			// Tape
			om.CreationInfos.Add(EntityType.Tape,
				new ObjectCreationInfo(DefaultPrefixNames.Tape));
			// Bulb
			om.CreationInfos.Add(EntityType.Bulb,
				new ObjectCreationInfo(DefaultPrefixNames.Bulb));
			// Bracket
			om.CreationInfos.Add(EntityType.Bracket,
				new ObjectCreationInfo(DefaultPrefixNames.Bracket));
			// Retainer
			om.CreationInfos.Add(EntityType.Retainer,
				new ObjectCreationInfo(DefaultPrefixNames.Retainer));
			// Label
			om.CreationInfos.Add(EntityType.Label,
				new ObjectCreationInfo(DefaultPrefixNames.Label));
			// ETC
			om.CreationInfos.Add(EntityType.ETC,
				new ObjectCreationInfo(DefaultPrefixNames.ETC));


			// The constructor already assigned a generated Id; it is replaced so the default table
			// carries the caller's id.
			om.Id = id;

			return om;
		}

		/// <summary>
		/// The copy gets a new dictionary holding each entry's Copy() result under the same key,
		/// but it keeps the Id generated by its own constructor rather than this manager's.
		/// </summary>
		public ObjectCreationManager Copy()
		{
			ObjectCreationManager om = new ObjectCreationManager();

			foreach (var member in CreationInfos)
			{
				var entityType = member.Key;
				var value = member.Value.Copy();

				om.CreationInfos.Add(entityType, value);
			}

			return om;
		}

		/// <summary>
		/// Returns a new default manager and leaves this one unchanged; callers must assign the
		/// result themselves to replace the current table.
		/// </summary>
		public ObjectCreationManager ReDefaultManager()
		{
			return DefaultManager(Id);
		}

		/// <summary>
		/// When subType is anything but -1, only subType is looked up and mainType is ignored.
		/// Example: CreationInfo(x, (int)EntityType.Jack) on a manager without a Jack entry returns
		/// the Jack entry of a freshly rebuilt default table, so changes made to that object are
		/// not kept by this manager.
		/// </summary>
		public ObjectCreationInfo CreationInfo(int mainType, int subType = -1)
		{
			// Casting an int to the enum never fails; an undefined value simply matches no key and
			// ends in null.
			EntityType mainEType = (EntityType)mainType;
			EntityType subEType = (EntityType)subType;

			if (subType != -1)
			{
				if (CreationInfos.ContainsKey(subEType))
				{
					return CreationInfos[subEType];
				}

				// Check Default Manager
				var defaultManager = ReDefaultManager();
				if (defaultManager.CreationInfos.ContainsKey(subEType))
					return defaultManager.CreationInfos[subEType];
			}
			else
			{
				if (CreationInfos.ContainsKey(mainEType))
				{
					return CreationInfos[mainEType];
				}

				// Check Default Manager
				var defaultManager = ReDefaultManager();
				if (defaultManager.CreationInfos.ContainsKey(mainEType))
					return defaultManager.CreationInfos[mainEType];
			}

			return null;
		}

		// CE - CircuitEntity
		public ObjectCreationInfo CreationInfo(EntityPack ce)
		{
			if (ce == null) return null;

			// The entity kind comes from Type unless the entity is an IPinContainer, in which case
			// its SubType takes over.
			EntityType etype = (EntityType)ce.Type;

			if (ce.Type == (int)EntityType.Connector)
				etype = EntityType.Connector;

			var pc = ce as IPinContainer;
			if (pc != null)
			{
				EntityType stype = (EntityType)pc.SubType;

				if (pc.SubType == (int)EntityType.Connector)
					stype = EntityType.Connector;

				etype = stype;
			}

			// There is no default fallback here: a type missing from this table gives null.
			if (CreationInfos.ContainsKey(etype))
				return CreationInfos[etype];

			return null;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();

			foreach (var member in CreationInfos)
			{
				// Concatenating the enum key with an empty string gives its name, or its number if
				// the value is undefined. Each entry prints a type line and then the entry's own
				// text, and one blank line ends the output.
				var key = member.Key + "";
				var value = member.Value;

				sb.AppendLine("Type : " + key);
				sb.AppendLine(value.ToString());
			}
			sb.AppendLine();

			return sb.ToString();
		}


		#endregion




		/// <summary>
		/// Removal info whose Type has no entry is skipped; otherwise that entry's RmvItem receives
		/// the id and name.
		/// </summary>
		public void RemoveNames(IEnumerable<RemoveNameInfo> rmvInfos)
		{
			foreach (var rmvInfo in rmvInfos)
			{
				if (!CreationInfos.ContainsKey((EntityType)rmvInfo.Type)) continue;

				var oci = CreationInfos[(EntityType)rmvInfo.Type];
				oci.RmvItem(rmvInfo.Id, rmvInfo.Name);
			}
		}

	}




	/// <summary>
	/// Naming prefixes, each used by exactly one entry in DefaultManager; because they are const,
	/// their values are compiled into the assemblies that use them.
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
