using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    /// <summary>
    /// LinkedPin Data Entity, In up to down , in left to right
    /// </summary>

    public class LinkedPinData
    {
        /// <summary>
        /// Defaults: direction false, empty reference pin, empty pin list, so a new instance is
        /// never null-filled.
        /// </summary>
        public LinkedPinData()
        {
            Direction = false;
            ReferencePin = string.Empty;
            Pins = new List<string>();
        }

        /// <summary>
        /// Copies the pin list so later edits to one object do not change the other.
        /// </summary>
        public LinkedPinData(LinkedPinData d):this()
        {
            Direction = d.Direction;
            ReferencePin = d.ReferencePin;
            Pins = new List<string>(d.Pins);
        }

        /// <summary>
        /// Member keys 1 to 3 fix the serialized layout; renumbering breaks reading existing data.
        /// </summary>
        [MsgPack.Serialization.MessagePackMemberAttribute(1)]
        public bool Direction { get; set; } // 1 : in left to right, up to down, 0: up to down, in left to right
        [MsgPack.Serialization.MessagePackMemberAttribute(2)]
        public string ReferencePin { get; set; } // reference pin, redraw by reference pin
        [MsgPack.Serialization.MessagePackMemberAttribute(3)]
        public List<string> Pins { get; set; }

        /// <summary>
        /// Ids not found in the map are kept as they are; pin order is kept, and a new list
        /// replaces the old one.
        /// </summary>
        public void ReplacePinIds(Dictionary<string, string> oldToNewIds)
        {
            if (oldToNewIds.ContainsKey(ReferencePin)) ReferencePin = oldToNewIds[ReferencePin];
            List<string> newPins = new List<string>();
            foreach (string a in Pins)
            {
                if (oldToNewIds.ContainsKey(a)) newPins.Add(oldToNewIds[a]);
                else newPins.Add(a);
            }
            Pins = newPins;
        }
    }

}
