/*
 * Bundles a wire with the pins and pin containers at its two ends. Gen builds one from the contact
 * pairs found for a wire. Entities returns the wire and whichever pins are set, leaving the
 * containers out.
 */
namespace CircuitDesignPackage.Document
{
	using System;
	using System.Collections.Generic;

	using CircuitDesignPackage.Entity;

	using Lemonade;

	public class WireNode
	{
		public EntityPack Wire
		{
			get;
			set;
		}

		public EntityPack FromPin
		{
			get;
			set;
		}

		public EntityPack FromPinContainer
		{
			get;
			set;
		}
		public EntityPack ToPin
		{
			get;
			set;
		}
		public EntityPack ToPinContainer
		{
			get;
			set;
		}

		public List<EntityPack> Entities
		{
			get
			{
				var entities = new List<EntityPack>();
				if (Wire != null) entities.Add(Wire);
				if (FromPin != null) entities.Add(FromPin);
				if (ToPin != null) entities.Add(ToPin);
				return entities;
			}
		}


		/// <summary>
		/// With no pair, only the wire is set; one pair fills the from end, and two pairs fill both
		/// ends. With three or more, an error dialog listing each pair's names is shown, and the
		/// returned node carries only the wire.
		/// </summary>
		public static WireNode Gen
			(EntityPack wire, List<Pair<EntityPack, EntityPack/*핀 컨테이너,핀*/>> fromToPairs)
		{
			if (fromToPairs.Count > 2)
			{
				var msg = "Wire : " + wire.Name + "\r\n";
				foreach (var pair in fromToPairs)
				{
					msg += pair.FirstItem.Name + "/" + pair.SecondItem.Name;
					msg += "\r\n";
				}
				System.Windows.Forms.MessageBox.Show(msg, "와이어 접촉점이 3개 이상", 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			if (fromToPairs.Count == 0) return new WireNode() { Wire = wire, };
			var wireNode = new WireNode() { Wire = wire, };

			if (fromToPairs.Count <= 2)
			{
				wireNode.FromPinContainer = fromToPairs[0].FirstItem;
				wireNode.FromPin = fromToPairs[0].SecondItem;
			}

			if (fromToPairs.Count == 2)
			{
				wireNode.ToPinContainer = fromToPairs[1].FirstItem;
				wireNode.ToPin = fromToPairs[1].SecondItem;
			}
			return wireNode;
		}
	}
}
