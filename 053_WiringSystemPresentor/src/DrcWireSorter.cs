/*
 * Groups WireList objects into per-key lists, with name, description and color text attached, and
 * holds a location, pin and option as plain strings.
 */
using System.Collections.Generic;
using Grasp=WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor
{
    public  class DrcWireSorter
    {
        public DrcWireSorter()
        {
            this.Name = "";
            this.Description = "";
            this.EffectiveColor = "";
            // The dictionary is created here so Add can index it without a null check.
            this.KeyToWireList = new Dictionary<string, List<Presentor.Management.WireList>>();
        }

        /// <summary>
        /// A new key gets a one-element list and later calls append, so Add("A",w1), Add("A",w2),
        /// Add("B",w3) yields two lists.
        /// </summary>
        public void Add(string key, Presentor.Management.WireList wire)
        {
            if (this.KeyToWireList.ContainsKey(key))
                this.KeyToWireList[key].Add(wire);
            else
                this.KeyToWireList.Add(key, new List<Presentor.Management.WireList>() { wire });
        }

        public int WireListCount
        {
            get
            {
                // Counts keys, not wires: the example above gives 2, not 3.
                return this.KeyToWireList.Values.Count;
            }
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string EffectiveColor { get; set; }

        public Dictionary<string, List<Presentor.Management.WireList>> KeyToWireList { get; set; }
    }

    public class DrcLocation
    {
        public DrcLocation()
        {
            this.Location = "";
            this.Pin = "";
            this.Option = "";
        }

        public string Location { get; set; }
        public string Pin { get; set; }
        public string Option { get; set; }
    }
}
