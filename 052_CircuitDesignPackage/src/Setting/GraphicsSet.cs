/*
 * Keeps the named pen and text styles that FindSettings.LineStyle and TextStyle resolve. The copy
 * constructor builds a new decoration for each entry through that type's copy constructor, so the
 * copy's entries are separate objects from the source's.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{  
  public class GraphicsSet
  {
    public GraphicsSet()
    {      
      PenDecorations = new Dictionary<string, PenDecoration>();
      TextDecorations = new Dictionary<string, TextDecoration>();
    }

    public GraphicsSet(GraphicsSet gs) : this()
    {
      foreach (var pdKey in gs.PenDecorations.Keys)
      {        
        PenDecorations.Add(pdKey, new PenDecoration(gs.PenDecorations[pdKey]));
      }
      foreach (var tdKey in gs.TextDecorations.Keys)
      {
        TextDecorations.Add(tdKey, new TextDecoration(gs.TextDecorations[tdKey]));
      }
    }

    public Dictionary<string, PenDecoration> PenDecorations { get; set; }
    public Dictionary<string, TextDecoration> TextDecorations { get; set; }    
  }
}
