/*
 * Maps system variable names to the NamePosition entries read by FindSettings.NamePosition; the
 * copy constructor gives each key its own new NamePosition.
 */
using Lemonade;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
  public class PositionSet
  {
    public PositionSet()
    {      
      NamePositions = new Dictionary<string, NamePosition>();      
    }

    public PositionSet(PositionSet ps) : this()
    {      
      foreach (var npKey in ps.NamePositions.Keys)
      {        
        NamePositions.Add(npKey, new NamePosition(ps.NamePositions[npKey]));
      }       
    }
    public Dictionary<string, NamePosition> NamePositions { get; set; }
  }
}
