/*
 * Is the abstract base of the part assignment classes, holding part number and ID, internal and
 * manufacture numbers, an assembly assignment ID, associated assignments keyed by string,
 * installation instructions, a description and a BOM flag. Its protected constructor runs for
 * every subclass and starts each string empty, each collection empty and IncludeBOM true.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  /// <summary>
  /// 適用品マスタの情報を保持するクラス
  /// </summary>
  public abstract class PartAssignment : BaseItem
  {
    protected PartAssignment()
    {
      PartNumber = "";
      PartId = "";
      AssemblyAssignmentId = "";
      AssociatedPartAssignments = new Dictionary<string, AssignmentInfo>();
      InstallationInstructions = new List<InstallationInstruction>();
      Description = "";
      IncludeBOM = true;
      InternalNumber = "";
      ManufactureNumber = "";
    }

    public string PartNumber { get; set; }
    public string PartId { get; set; }
    public string InternalNumber { get; set; }
    public string ManufactureNumber { get; set; }
    public string AssemblyAssignmentId { get; set; }
    public Dictionary<string, AssignmentInfo> AssociatedPartAssignments { get; set; }
    public IList<InstallationInstruction> InstallationInstructions { get; set; }
    /// <summary>表示名 出荷票などに表示するために使用されます</summary>
    public string Description { get; set; }

    public bool IncludeBOM { get; set; }
  }
}
