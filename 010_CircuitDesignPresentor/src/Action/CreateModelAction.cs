using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Presentation; (no file declares this namespace)
// using Ctrl; (no file declares this namespace)
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Action
{
  /// <summary>
  /// Undoable creation of a model; undo deletes what was created.
  /// </summary>
  public class CreateModelAction : AbstractAction
  {
    #region MemberVariables
    readonly GeneralModelAction _gma;
    #endregion

    #region Constructor & Init
    public CreateModelAction(ICircuitDesign design, ICircuitEntity entity, string activeModule = "")
    {
      _gma = new GeneralModelAction(design, entity, activeModule);
    }
    #endregion

    protected override void ExecuteCore()
    {
      _gma.Create();
    }

    protected override void UnExecuteCore()
    {
      _gma.Delete();
    }
  }
}
