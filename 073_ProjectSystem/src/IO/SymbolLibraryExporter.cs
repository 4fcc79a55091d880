/*
 * Runs as a BackgroundWorker job that packs every diagram-level node of a tree into one JSON
 * symbol project file. For each diagram it loads the document, serialises and zips its geometry,
 * and collects the library ids it needs without duplicates. It then fetches those libraries'
 * symbol managers and writes the whole project to _path. Progress runs up to 98 across the
 * diagrams, then 99 after writing and 100 at the end. Status, Totals and WorkingNumber expose the
 * current phase and counters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using ZenbeNex;

namespace ProjectSystem.IO
{
  /// <summary>
  /// Exports Symbol-Library
  /// </summary>
  public class SymbolLibraryExporter : IDataIO
  {
    public const string Extension = "jcpf";
    #region Fields
    private readonly AboveApp _app;
    private readonly CVTreeStructure _cvt;
    private readonly string _path;
    private IOStatus _status;
    /// <summary>
    /// Set once in Work from the number of diagram nodes found.
    /// </summary>
    private int _numOfDiagrams;
    /// <summary>
    /// Counts every diagram visited, including ones skipped for a missing document or geometry.
    /// </summary>
    private int _currAddedDiagramNumber;
    /// <summary>
    /// Becomes true only after the file has been written, so Rollback and Cancel delete nothing
    /// before that.
    /// </summary>
    private bool _write = false;
    #endregion

    #region Ctors

    /// <summary>
    /// Ctor with all parameters.
    /// </summary>
    /// <param name="app"></param>
    /// <param name="cvt"></param>
    /// <param name="fullPath"></param>
    public SymbolLibraryExporter(AboveApp app, CVTreeStructure cvt, string fullPath)
    {
      _app = app;
      _cvt = cvt;
      _path = fullPath;
      _currAddedDiagramNumber = 0;
    }

    #endregion

    #region IDataIO
    public void Work(object sender, DoWorkEventArgs e)
    {
      // With no tree the job is cancelled before any progress is reported.
      if (_cvt == null)
      {
        e.Cancel = true;
        return;
      }

      var project = new FileJsonSymbolProject();
      project.Cvt = _cvt;
      //All diagrams.
      var diagramNodes = FindTreeNodes.NodesByLevel(_cvt, (int)SymbolProjTreeNodeLevel.DiagramLevel);

      //For backgroundWorker
      var bw = sender as BackgroundWorker;
      _numOfDiagrams = diagramNodes.Count;
      double progress = 0;
      // Each diagram adds an equal share of 98; for 4 diagrams that is 24.5 each, reported
      // truncated as 24, 49, 73, then 98.
      double diagramGain = 1.0 / _numOfDiagrams * 98;
      //Unite all the libraries of diagrams.
      Dictionary<string, string> reqLibraryIds = new Dictionary<string, string>();

      //1. Each json config 
      foreach (var item in diagramNodes)
      {
        // The counter and status change before the lookups, but a skipped diagram adds no gain, so
        // after skips progress ends below 98.
        _currAddedDiagramNumber++;
        _status = IOStatus.ObjectDocumentLoading;
        //displayed numeric of progress
        if (bw != null)
          bw.ReportProgress((int)progress);

        //Diagram loading from project system.
        var sym = NetObjGetter.FindDocument<SymbolDocument>(NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString()), NetDataPkg.CollectionNames.SymbolDocument, item.Key);
        if (sym == null)
          continue;

        var fc = NetObjGetter.GetSymbolFcBySymbolId(sym.Id);
        if (fc == null)
          continue;
        //Geometry
        var exporter = new GeomFileExporter(null);
        // The geometry is turned into a byte array and then zipped, and the zipped bytes are
        // stored on the diagram entry.
        var vanilla = exporter.ToByteArray(fc, null);
        var packedGeometry = IOHelper.Zip(ref vanilla);

        //Json
        var diagramMem = new FileSymbolDiagramMem();
        diagramMem.Document = sym;

        diagramMem.PackedGeometry = packedGeometry;
        project.Diagrams.Add(diagramMem);
        //take reqs
        foreach (var reqId in sym.LibraryIds)
        {
          // The dictionary is used as a set of library ids, so a library needed by several
          // diagrams is fetched only once.
          if (reqLibraryIds.ContainsKey(reqId.Key))
            continue;
          reqLibraryIds.Add(reqId.Key, reqId.Key);
        }
        //self progress
        _status = IOStatus.ObjectDocument;
        //Add self progress
        progress += diagramGain;
        //displayed numeric of progress
        if (bw != null)
          bw.ReportProgress((int)progress);
        //Job cancelation check.
        if (Cancel(bw, e))
          return;
      }
      //2.Symbol Libraries config

      var symbolMgrs = NetObjGetter.FindDocuments<SymbolManager>(NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString()), NetDataPkg.CollectionNames.SymbolAndLibraryPair, reqLibraryIds.Keys);
      // When nothing is found, project.SymbolMgrs keeps whatever value it already had.
      if (symbolMgrs != null)
        project.SymbolMgrs = new List<SymbolManager>(symbolMgrs.Values);

      //Write
      progress = WriteAllJsonFile(bw, progress, project);

      //Job cancelation check.
      if (Cancel(bw, e))
        return;

      if (bw != null)
        bw.ReportProgress(100);
    }

    /// <summary>
    /// Returns true only when this job had written the file and the file was deleted.
    /// </summary>
    public bool Rollback()
    {
      if (_write && File.Exists(_path))
      {
        File.Delete(_path);
        return true;
      }
      return false;
    }

    public object RollbackFault
    {
      get { return null; }
    }

    public void AfterCompleteWork()
    {
    }

    public IOStatus Status
    {
      get { return _status; }
    }

    public int Totals
    {
      get
      {
        return _numOfDiagrams;
      }
    }

    public int WorkingNumber
    {
      get
      {
        return _currAddedDiagramNumber;
      }
    }
    #endregion

    #region Private
    /// <summary>
    /// Cancellation is checked only after each diagram and after the write, so a cancel that comes
    /// after writing still deletes the finished file. It reports 0 and waits 1.2 seconds before
    /// marking the job cancelled.
    /// </summary>
    private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
    {
      if (bw != null && bw.CancellationPending)
      {
        bw.ReportProgress(0);
        Thread.Sleep(1200);

        e.Cancel = true;

        //Rollback
        if (_write && File.Exists(_path))
        {
          File.Delete(_path);
        }

        return true;
      }
      return false;
    }

    private int WriteAllJsonFile(BackgroundWorker bw, double beforeProgress, FileJsonSymbolProject projectMem)
    {
      _status = IOStatus.WritingFile;
      if (bw != null)
        bw.ReportProgress((int)beforeProgress);

      // TypeNameHandling.None keeps .NET type names out of the JSON.
      string json = IOHelper.SzJson(_app, projectMem, "Fail to write json!", Newtonsoft.Json.TypeNameHandling.None);
      // StreamWriter overwrites any existing file at _path.
      var writer = new StreamWriter(_path);
      writer.Write(json);
      writer.Close();
      // Set only after Close, so a failure while writing leaves _write false.
      _write = true;

      //add progress
      int progress = 99;
      _status = IOStatus.WrittenFile;
      if (bw != null)
        bw.ReportProgress(progress);
      return progress;
    }

    #endregion
  }
}
