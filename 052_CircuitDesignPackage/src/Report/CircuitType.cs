namespace CircuitDesignPackage.Report {
    /// <summary>
    /// Main circuit versus branch circuit in reports.
    /// </summary>
    public enum CircuitType {
        MainCircuit,
        BranchCircuit,

        // Kinds of the models and figures of a manufacturing part drawing that the sub-assembly
        // code (CircuitDesignPresentor Sub/SubHelper, MFGHelper) reads through this enum. Written
        // from those callers, with the numbers the code of the tree gives the same things:
        // connectors are the -8000 models and figures and the wire texts the -6998 ones
        // (ChangeDesignForSub's ConnSymbolCategory and AnnotationTextType); an L_WIRE figure is a
        // connector's child figure (a connector or joint table), the connector's code; the
        // "CircuitReference" texts are -1000 figures (SubControllerFactory); the schematic whose
        // glue points hold the segments is the node, -7000 (InsertNodeCreator). No file gives a
        // number for the drawing figures that keep their colours; -6990 is chosen, where no other
        // kind falls.
        MFG_ConnectorPartNumber = -8000,
        MFG_WirePartNumber = -6998,
        L_WIRE = MFG_ConnectorPartNumber,
        Schematic_Schematic = -1000,
        Schematic_Wire = -7000,
        Schematic_Layer_Drawing = -6990,
    }
}
