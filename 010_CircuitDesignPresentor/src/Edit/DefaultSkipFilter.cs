/*
 * Holds a fixed set of entity categories. Pass returns true when the given category is in that
 * set, so a true result means the entity belongs to the skipped categories.
 */
using System.Collections.Generic;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Edit
{
  class DefaultSkipFilter
  {
    private Dictionary<int, int> _skipFilter;
    public DefaultSkipFilter()
    {
      _skipFilter = new Dictionary<int, int>();
      _skipFilter.Add((int)CircuitLayerCategory.SSBBox, (int)CircuitLayerCategory.SSBBox);
      _skipFilter.Add((int)CircuitLayerCategory.LinkText, (int)CircuitLayerCategory.LinkText);
      _skipFilter.Add((int)CircuitLayerCategory.Vantage, (int)CircuitLayerCategory.Vantage);
      // -1000 is the category that ChangeSegmentLengthTool gives to its tape and option-expression
      // text copies.
      _skipFilter.Add(-1000, -1000);
    }

    public bool Pass(int entityType)
    {
      return _skipFilter.ContainsKey(entityType);
    }
  }
}
