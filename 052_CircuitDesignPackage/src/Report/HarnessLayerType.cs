/*
 * Numbers harness layers from 2 to 7; no member takes 0 or 1.
 */
namespace CircuitDesignPackage.Report {
    public enum HarnessLayerType {
        Segment = 2,
        Others = 3,
        Node = 4,
        Annotation = 5,
        ExteriorMaterial = 6,
        Symbol = 7
    } // enum HarnessLayerType

}
