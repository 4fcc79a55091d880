/*
 * Marks a type that holds a settable list of glue elements.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Schematic {
    public interface IGlueElementContainable {
        List<GlueElement> Glueiers { get; set; }
    }
}
