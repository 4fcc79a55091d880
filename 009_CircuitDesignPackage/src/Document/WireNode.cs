/*
 * Describes one wire, the pins at its ends and the entities that contain those pins. Gen builds
 * the node from container/pin pairs. No pair gives a bare wire, one pair sets the From side, and
 * two pairs set From and To. With more than two pairs, Gen first shows a message box listing every
 * pair, then returns a node with only the wire set.
 */
using System.Collections.Generic;

using Lemonade;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Document
{
    public class WireNode
    {
        public EntityPack Wire { get; set; }

        public EntityPack FromPin { get; set; }
        public EntityPack FromPinContainer { get; set; }

        public EntityPack ToPin { get; set; }
        public EntityPack ToPinContainer { get; set; }

        /// <summary>
        /// Builds a new list on each call, holding the wire and pins that are set. The two
        /// containers are left out.
        /// </summary>
        public List<EntityPack> Entities
        {
            get
            {
                List<EntityPack> entities = new List<EntityPack>();
                if (Wire != null) entities.Add(Wire);
                if (FromPin != null) entities.Add(FromPin);
                if (ToPin != null) entities.Add(ToPin);

                return entities;
            }
        }

        /// <summary>
        /// fromToPairs must not be null. With more than two pairs, wire and every pair item must be
        /// non-null, because their Name is read.
        /// </summary>
        public static WireNode Gen(EntityPack wire, List<Pair<EntityPack, EntityPack>> fromToPairs)
        {
            if (fromToPairs.Count > 2)
            {
                string msg = "Wire : " + wire.Name + "\r\n";
                foreach (var kvp in fromToPairs)
                {
                    msg += kvp.FirstItem.Name + "/" + kvp.SecondItem.Name;
                    msg += "\r\n";
                }
                System.Windows.Forms.MessageBox.Show(msg, "와이어 접촉점이 3개 이상", 
                    System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }

            if (fromToPairs.Count == 0)
                return new WireNode { Wire = wire };

            WireNode wn = new WireNode { Wire = wire };

            // When the count is above two, this is false, so neither side is filled.
            if (fromToPairs.Count <= 2)
            {
                wn.FromPinContainer = fromToPairs[0].FirstItem;
                wn.FromPin = fromToPairs[0].SecondItem;
            }

            if (fromToPairs.Count == 2)
            {
                wn.ToPinContainer = fromToPairs[1].FirstItem;
                wn.ToPin = fromToPairs[1].SecondItem;
            }

            return wn;
        }
    }
}
