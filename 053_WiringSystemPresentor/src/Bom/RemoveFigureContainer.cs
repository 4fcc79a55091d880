// using Lemonade.CadView; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Pairs a string-to-string map for each harness layer type with the harness design it applies
    /// to.
    /// </summary>
    public class RemoveFigureContainer
    {
        public RemoveFigureContainer()
        {
            this.Removers = new Dictionary<HarnessLayerType, Dictionary<string, string>>();
            // Every HarnessLayerType value gets its own empty map up front, so Removers[type]
            // finds an entry unless the property is reassigned.
            foreach (var type in Enum.GetValues(typeof(HarnessLayerType)))
            {
                this.Removers.Add((HarnessLayerType)type, new Dictionary<string, string>());
            }
        }
        public Dictionary<HarnessLayerType, Dictionary<string, string>> Removers { set; get; }
        public IHarnessDesign Design { set; get; }
    }
}
