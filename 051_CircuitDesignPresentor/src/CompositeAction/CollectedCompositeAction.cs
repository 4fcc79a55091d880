/*
 * Combines several composite actions into one by joining each member's ExecutionItems into a
 * single list, in the order the members were added.
 */
using System.Collections.Generic;

using CircuitDesignPackage.Document;

using GuiLabs.Undo;

namespace CircuitDesignPresentor.CompositeAction
{
   public class CollectedCompositeAction : CompositeAction
  {
    List<CompositeAction> m_compositeActions = null;

    public CollectedCompositeAction(ICircuitDesign design) : base(design)
    {
      m_compositeActions = new List<CompositeAction>();
    }

    public CollectedCompositeAction(ICircuitDesign design, IEnumerable<CompositeAction> compositeActions) : base(design)
    {
      // The list is copied, so later changes to the caller's sequence do not change the members.
      m_compositeActions = new List<CompositeAction>(compositeActions);
    }

    public override IEnumerable<AbstractAction> ExecutionItems
    {
      get
      {
        List<AbstractAction> actions = new List<AbstractAction>();

        // Each member's getter runs again on every evaluation; this getter gathers only the items
        // and never calls a member's own Execute override.
        foreach (CompositeAction action in m_compositeActions)
        {
          actions.AddRange(action.ExecutionItems);
        }

        return actions;
      }
    }

    public void AddCompositeAction(CompositeAction ca)
    {
      m_compositeActions.Add(ca);
    }

    public void AddCompositeActions(IEnumerable<CompositeAction> actions)
    {
      m_compositeActions.AddRange(actions);
    }

    /// <summary>
    /// Counts member composites, not their individual execution items.
    /// </summary>
    public int NumberOfCompositeActions
    {
      get
      {
        return m_compositeActions.Count;
      }
    }
  }
}
