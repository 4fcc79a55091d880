namespace CircuitDesignPackage.IO {
    /// <summary>
    /// Values are implicit ordinals, so inserting a member shifts every later number.
    /// </summary>
    public enum IOStatus {
        None,
        BeginLoadProjectManager,
        EndLoadProjectManager,
        BeginLoadDocuments,
        EndLoadDocuments,
        BeginLoadDiagrams,
        EndLoadDiagrams,
        BeginWritePdfPage,
        EndWritePdfPage,
        /// <summary>
        /// The Write, Diagram and Zip stages belong to project export.
        /// </summary>
        BeginWriteProject, // for exporting project
        EndWriteProject,    // for exporting project
        BeginWriteDiagarm, // for exporting project
        EndWriteDiagram, // for exporting project
        BeginZip, // for exporting project
        EndZip, // for exporting project
        BeginWriteJson,
        EndWriteJson,
        BeginDeleteTempDir,
        EndDeleteTempDir,
        BeginReadProject,
        EndImportProject,
        BeginReadDesign,
        EndImportDesign,
        BeginAnalysisData,
        BeginConvertData,
        EndConvertData,
        Cancel,
        /// <summary>
        /// The imported file could not be deserialized.
        /// </summary>
        FailToDeserialize, // Wrong exported file
        /// <summary>
        /// The database connection is unavailable.
        /// </summary>
        FailToDBConnection, // DB OFF
        /// <summary>
        /// The project type does not match, such as a share project opened where a harness project
        /// is expected.
        /// </summary>
        FailToProjectType, // Checking existing type (share project for harness project, etc.)
        /// <summary>
        /// A long export or check is running (the status the unit-request DRC reports).
        /// </summary>
        Exporting
    };
}
