using System.Collections.Generic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Circule Connector의 Pin이 연결되어 있는 Wire 정보
    /// </summary>
    public class PinConnWiresInfo
    {
        /// <summary>
        /// Circule Connector의 Pin
        /// </summary>
        public EntityPack Pin { get; set; }

        /// <summary>
        /// Circule Connector의 Pin이 연결되어 있는 Wire 정보
        /// </summary>
        public List<EntityPack> Wires { get; set; }

        /// <summary>
        /// These are set by the caller with the pin and its wires, to tell which diagram they come
        /// from.
        /// </summary>
        public string DiagramId { get; set; }

        public string DiagramName { get; set; }
    }
}
