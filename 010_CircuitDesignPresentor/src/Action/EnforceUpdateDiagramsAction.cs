/*
 * Undoable action whose execute and undo bodies are empty; it only carries the given list of
 * design ids, which UpdateDesignIds returns as the same list instance.
 */
using GuiLabs.Undo;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Action
{
  public class EnforceUpdateDiagramsAction : AbstractAction
  {
    readonly List<string> _updateDesignIds;
    public EnforceUpdateDiagramsAction(List<string> updateDesignIds)
    {
      _updateDesignIds = updateDesignIds;
    }

    protected override void ExecuteCore()
    {
      
    }

    protected override void UnExecuteCore()
    {
      
    }

    public List<string> UpdateDesignIds { get { return _updateDesignIds; } }
  }
}
