/*
 * A reference pin and a list of pin ids, both as strings, with a Direction flag. The copy
 * constructor makes a new list so that changes to the copy's Pins do not reach the source.
 * ReplacePinIds remaps ids through an old-to-new dictionary and keeps ids that are not in it.
 */
using System.Collections.Generic;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    public class LinkedPinData
    {
        [MessagePackMember(1)]
        public bool Direction { get; set; }

        [MessagePackMember(2)]
        public string ReferencePin { get; set; }

        [MessagePackMember(3)]
        public List<string> Pins { get; set; }

        public LinkedPinData()
        {
            Direction = false;
            ReferencePin = string.Empty;
            Pins = new List<string>();
        }

        public LinkedPinData(LinkedPinData d) : this()
        {
            Direction = d.Direction;
            ReferencePin = d.ReferencePin;
            Pins = new List<string>(d.Pins);
        }

        public void ReplacePinIds(Dictionary<string, string> oldToNewIds)
        {
            // Example: with {"a" mapped to "x"}, ReferencePin "a" and Pins ["a","b"], the result
            // is "x" and ["x","b"].
            if (oldToNewIds.ContainsKey(ReferencePin))
                ReferencePin = oldToNewIds[ReferencePin];

            var lst = new List<string>();

            foreach (var pin in Pins)
            {
                if (oldToNewIds.ContainsKey(pin)) lst.Add(oldToNewIds[pin]);
                else lst.Add(pin);
            }

            // Pins is swapped for a new list, so anyone holding the old list keeps the old ids.
            Pins = lst;

        }
    }
}
