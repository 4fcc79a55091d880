/*
 * Holds the header data of a new sheet: model, part name, typical part number, specification,
 * revision and ECO numbers, drawing size, date, approval fields, and two lists of revision
 * materials and revision data. Every string starts empty, both lists start empty, and Category is
 * -9963 in both constructors.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  /// <summary>
  /// シートを新規に作成して、戴印リストを作成する場合のモデル
  /// </summary>
  public class TemplateAssignment : PartAssignment
  {
    public TemplateAssignment()
    {
      Model = "";
      PartName = "";
      typicalPartNumber = "";
      specification = "";
      RevNo = "";
      ECONo = "";
      ECODate = "";
      DrawingSize = "";
      Date = "";
      auther = "";
      consider1 = "";
      consider2 = "";
      approval = "";
      verification = "";
      MaterialList = new List<RevisionMaterial>();
      RevisionList = new List<RevisionData>();
      Category = -9963;
    }

    /// <summary>
    /// Unlike the other copy constructors here, ModelCopyHelper.SetPartAssignmentProperty is not
    /// called, so the base properties keep the values base() gives them.
    /// </summary>
    public TemplateAssignment(TemplateAssignment eta)
      : base()
    {
      Model = eta.Model;
      PartName = eta.PartName;
      typicalPartNumber = eta.typicalPartNumber;
      specification = eta.specification;
      RevNo = eta.RevNo;
      ECONo = eta.ECONo;
      ECODate = eta.ECODate;
      DrawingSize = eta.DrawingSize;
      Date = eta.Date;
      auther = eta.auther;
      consider1 = eta.consider1;
      consider2 = eta.consider2;
      approval = eta.approval;
      verification = eta.verification;
      // The lists are assigned, not rebuilt, so the copy and the source refer to the same
      // MaterialList and RevisionList objects and a change through one shows through the other.
      MaterialList = eta.MaterialList;
      RevisionList = eta.RevisionList;
      Category = -9963;
    }

    public override BaseItem Copy()
    {
      return new TemplateAssignment(this);
    }

    public string Model { get; set; }
    public string PartName { get; set; }
    public string typicalPartNumber { get; set; }
    public string specification { get; set; }
    public string RevNo { get; set; }
    public string ECONo { get; set; }
    public string ECODate { get; set; }
    public string DrawingSize { get; set; }
    public string Date { get; set; }
    public string auther { get; set; }
    public string consider1 { get; set; }
    public string consider2 { get; set; }
    public string approval { get; set; }
    public string verification { get; set; }
    public IList<RevisionMaterial> MaterialList { get; set; }
    public IList<RevisionData> RevisionList { get; set; }
  }
}
