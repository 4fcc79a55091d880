// using CircuitDesignPresentor.Gui.Canvas; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Canvas.Tooltip; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Menu; (no file declares this namespace)
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Update;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Settings; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
// using Lemonade.Entity.ObjectModel; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Frame; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utilities; (no file declares this namespace)
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;
// using CircuitDesignPackage.Entity.Wire; (no file declares this namespace)
using CircuitDesignPresentor.Collision;
using GuiLabs.Undo;
// using CircuitDesignPresentor.Gui.Canvas.CanvasEvents; (no file declares this namespace)
using CircuitDesignPackage.Entity.Request;
using System.ComponentModel;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor.CreationTool
{
  /// <summary>
  /// Singleton that keeps the shared drawing state: the library draw tool and its selector panel,
  /// the selected library id and the entity type being drawn.
  /// </summary>
  public class DrawHelper
  {
    /// <summary>
    /// Created lazily on first read of Instance and kept for the rest of the process.
    /// </summary>
    private static DrawHelper instance = null;
    private LibraryDrawTool ldt = null;
    private string libraryId;
    /// <summary>
    /// Left null until something is assigned; the EntityType getter turns null into Wire.
    /// </summary>
    EntityType? entityType = null;
    private PnlLibrarySelector pls;
    private ICircuitDesign _design;
    private bool open = false;

    public List<HitedInfo> pinFigure;
    public List<Pair<IFigure, String>> segList;

    public string currentId = string.Empty;

    private DrawHelper(){}

    public static DrawHelper Instance
    {
      get
      {
        // Double-checked locking: the outer test skips the lock once the instance exists, and the
        // inner test stops two threads that both passed the outer test from each creating an
        // instance.
        if (instance == null)
        {
          lock (lockObject)
          {
            if (instance == null)
              instance = new DrawHelper();
          }
        }
        return instance;
      }
    }

    public LibraryDrawTool Ldt
    {
      get
      {
        return ldt;
      }
    }

    public bool Open
    {
      get
      {
        return open;
      }
      set
      {
        open = value;
      }
    }

    public PnlLibrarySelector Pls
    {
      get
      {
        return pls;
      }
    }

    /// <summary>
    /// A read before any assignment stores Wire in the field and returns it, so later reads return
    /// Wire until a setter call changes it.
    /// </summary>
    public EntityType EntityType
    {
      get
      {
        if (!entityType.HasValue)
          entityType = EntityType.Wire;
        return (EntityType)entityType;
      }
      set
      {
        entityType = value;
      }
    }

    /// <summary>
    /// Only the first call takes effect, because ldt stays set; later calls are ignored until
    /// InitialLibraryDrawTool clears ldt.
    /// </summary>
    public void Initialize(IApp app, ICircuitDesign design, PnlPropertyMainTab pgl, LibraryDrawTool _ldt)
    {
      if (ldt == null)
      {
        ldt = _ldt;
        pls = ldt.pls;
        _design = design;
      }
    }

    /// <summary>
    /// Clearing ldt lets the next Initialize call store a new tool; pls and _design keep their old
    /// values until then.
    /// </summary>
    public void InitialLibraryDrawTool()
    {
      ldt = null;
    }

    public void SetLibraryId(string _id)
    {
      libraryId = _id;
    }

    public string GetLibraryId()
    {
      return libraryId;
    }

    /// <summary>
    /// After this call CheckLibraryId returns false until SetLibraryId stores a non-empty id.
    /// </summary>
    public void Clear()
    {
      libraryId = string.Empty;
    }

    public bool CheckLibraryId()
    {
      if (string.IsNullOrEmpty(libraryId))
        return false;
      else
        return true;
    }

    /// <summary>
    /// Syncs the selector's type box with the selection, but only when exactly one figure is
    /// selected and its category is Wire or Connector; in every other case nothing changes.
    /// </summary>
    public void ChangeLibraryType()
    {
      if (_design == null || pls == null)
        return;
      IDictionary<string, IFigure> figs = _design.Presentor.SelectionService.SelectionFigures;
      if (figs.Count != 1)
        return;
      if (figs == null)
        return;
      // The count is exactly one here, so Last returns the only selected figure.
      IFigure fig = figs.Last().Value;
      String fName;
      int category = fig.Category;
      if (category == (int)EntityType.Wire)
        fName = "Wire";
      else if (category == (int)EntityType.Connector)
        fName = "Connector";
      else
        return;
      // Goes through the property, so later reads of EntityType return the selected figure's
      // category.
      EntityType = (EntityType)category;
      pls.boxType.SelectedItem = fName;
    }

    private static readonly object lockObject = new object();
  }
}
