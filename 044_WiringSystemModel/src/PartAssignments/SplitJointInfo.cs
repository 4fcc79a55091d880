/*
 * Groups the circuits of a split joint: CircuitInfo entries, circuit names, a string-to-number
 * dictionary of boxed branch circuit lengths, a length, a head node ID and a cavity number. The
 * copy constructor gives the copy its own lists, dictionary, CircuitInfo objects and
 * NumericalValue, and Contains answers membership from CircuitNames only.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  public class SplitJointInfo
  {
    public SplitJointInfo()
    {
      Circuits = new List<CircuitInfo>();
      BoxedBranchCircuitLengths = new Dictionary<string, double>();
      CircuitNames = new List<string>();
      Length = new NumericalValue();
      HeadNodeId = "";
      BoxedJointCavityNumber = "";
    }

    public SplitJointInfo(SplitJointInfo sji)
    {
      Circuits = new List<CircuitInfo>();
      // Each CircuitInfo is rebuilt through its copy constructor, so changing an ID in the copy
      // leaves the source's entries as they were.
      foreach (var ci in sji.Circuits)
      {
        Circuits.Add(new CircuitInfo(ci));
      }
      // In a copy, BoxedBranchCircuitLengths starts with a copy of the source's entries.
      BoxedBranchCircuitLengths = new Dictionary<string, double>(sji.BoxedBranchCircuitLengths);
      CircuitNames = new List<string>();
      foreach (var cn in sji.CircuitNames)
      {
        CircuitNames.Add(cn);
      }
      Length = new NumericalValue(sji.Length);
      HeadNodeId = sji.HeadNodeId;
      BoxedJointCavityNumber = sji.BoxedJointCavityNumber;
    }
    /// <summary>回路情報のリスト</summary>
    public List<CircuitInfo> Circuits { get; set; }

    /// <summary>
    /// EditableCircuitModelから取得したcircuitNameのリスト
    /// C3 CSV出力用
    /// </summary>
    public List<string> CircuitNames { get; set; }
    /// <summary>キャビティナンバー、端末キャビティナンバー</summary>
    public string BoxedJointCavityNumber { get; set; }
    /// <summary>分岐箇所の被覆長、被覆長検索で使用</summary>
    public NumericalValue Length { get; set; }
    /// <summary>どのノードの分岐アセンブリかを、ノードIDで記録する</summary>
    public string HeadNodeId { get; set; }

    #region public method
    public Dictionary<string, double> BoxedBranchCircuitLengths;
    /// <summary>
    /// Looks only at CircuitNames, not at Circuits, using the list's default string equality, so
    /// "A1" and "a1" do not match.
    /// </summary>
    public bool Contains(string circuitName)
    {
      return CircuitNames.Contains(circuitName);
    }
    #endregion
  }
}
