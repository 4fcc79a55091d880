// using Lemonade.Collections; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using System;
using CommPackage.Data;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// Placeholder entity; the parameterless constructor sets Type to -1, which no EntityType cast
    /// is shown to produce.
    /// </summary>
    public class NullEntity : EntityPack
    {
        public NullEntity()
        {
            Type = -1;
        }

        public NullEntity(EntityType ce)
        {
            Type = (int)ce;
        }
    }
}
