using System.ComponentModel;

namespace ProjectSystem.IO
{
    /// <summary>
    /// One import or export job, run on a BackgroundWorker through Work, with progress read from
    /// Totals, WorkingNumber and Status.
    /// </summary>
    public interface IDataIO
    {
        void Work(object sender, DoWorkEventArgs e);
        /// <summary>
        /// Called to undo partial work; RollbackFault carries whatever went wrong during it.
        /// </summary>
        bool Rollback();
        object RollbackFault { get; }
        void AfterCompleteWork();
        int Totals { get; }
        int WorkingNumber { get; }
        IOStatus Status { get; }
    }

    /// <summary>
    /// Progress stages come as Begin/End pairs; Cancel and the Fail entries are terminal outcomes,
    /// not stages. The stages of the DXF export and of the other jobs follow them.
    /// </summary>
    public enum IOStatus
    {
        None,
        BeginLoadProjectManager,
        EndLoadProjectManager,
        BeginLoadDocuments,
        EndLoadDocuments,
        BeginLoadDiagrams,
        EndLoadDiagrams,
        BeginWritePdfPage,
        EndWritePdfPage,
        BeginWriteProject,
        EndWriteProject,
        BeginWriteDiagarm,
        EndWriteDiagram,
        BeginZip,
        EndZip,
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
        FailToDeserialize,
        FailToDBConnection,
        FailToProjectType,
        CadFileExportStart,
        DiagramWrite,
        DiagramWriteFinished,
        // Stages the export, import, print and PDF jobs report, in the order each job runs them.
        Idle,
        WorkingProject,
        WorkingDiagram,
        CompleteDiagram,
        CompleteProject,
        Error_Data,
        Error_NetServerWrite,
        Error_NoMatches,
        ConvertingStart,
        ConvertingDesignN,
        ConvertedDesignN,
        ConvertedProject,
        Zipping,
        Zipped,
        DeleteTempDir,
        DeletedTempDir,
        CircuitProjectReadPrepare,
        CircuitProjectDiagramReadStart,
        CircuitProjectDiagramReadEnd,
        CircuitProjectProjectFileReadEnd,
        WorkStart,
        WriteProject,
        WriteDesign,
        WriteDesignEnd,
        WriteAllFileToJson,
        WriteAllFileToJsonEnd,
        IsLoadingProject,
        IsLoadingProjectCompleted,
        IsCreatingDocuments,
        IsCreatingDocumentsCompleted,
        IsCreatingDiagrams,
        IsCreatingDiagramsCompleted,
        IsLoadingDiagrams,
        IsLoadingDiagramsCompleted,
        IsReadyToRender,
        IsExportingDiagrams,
        IsExportedDiagrams,
        BeforeDesignDocumentExport,
        OngoingDesignDocumentExport,
        FailDesignDocumentImport,
        FailDiagramFileRead,
        Setup,
        Work,
        ObjectDocumentLoading,
        ObjectDocument,
        WritingFile,
        WrittenFile,
        COMMIT_MEMORY,
        // The stages the symbol XML upload and the request Excel import report (Util).
        Reading,
        Writing,
        complete
    }
}
