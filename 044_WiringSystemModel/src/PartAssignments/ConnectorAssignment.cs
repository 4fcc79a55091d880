/*
 * Describes a connector part assignment: slot and referenced-connector string lists, a parent
 * connector key, shrink-tube code and color, blanks, plate material, series name, a sort number
 * and two flags. The default constructor fills its strings with empty text, its lists with new
 * empty lists and Numbering with -1. The copy constructor first applies
 * ModelCopyHelper.SetPartAssignmentProperty and then takes the remaining fields from the source,
 * and Copy wraps it.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.PartAssignments
{
  public class ConnectorAssignment : PartAssignment
  {
    public ConnectorAssignment()
      : base()
    {
      SlotAssignments = new List<string>();
      ReferencedConnectorAssignments = new List<string>();
      ParentConnectorAssignment = "";
      ShrinkTubeCode = "";
      ShrinkTubeColor = "";
      Category = -9998;
      Blanks = new List<string>();
      PlateMaterial = "";
      IsVirtual = false;
      IsBeforeCrimp = false;
      SeriesName = "";
      Numbering = -1;
    }

    public ConnectorAssignment(ConnectorAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      SlotAssignments = new List<string>();
      foreach (var sa in ca.SlotAssignments)
      {
        SlotAssignments.Add(sa);
      }
      ReferencedConnectorAssignments = new List<string>();
      foreach (var rca in ca.ReferencedConnectorAssignments)
      {
        ReferencedConnectorAssignments.Add(rca);
      }
      IsVirtual = ca.IsVirtual;
      IsBeforeCrimp = ca.IsBeforeCrimp;
      ShrinkTubeCode = ca.ShrinkTubeCode;
      ShrinkTubeColor = ca.ShrinkTubeColor;
      InternalNumber = ca.InternalNumber;
      ManufactureNumber = ca.ManufactureNumber;
      // 付属品コードに対する親コネクタコードのキー
      ParentConnectorAssignment = ca.ParentConnectorAssignment;
      // Each list here is a new List built from the source's items, so adding to or removing from
      // the copy's lists leaves the source's lists unchanged.
      Blanks = new List<string>(ca.Blanks);
      SlotAssignments = new List<string>(ca.SlotAssignments);
      ReferencedConnectorAssignments = new List<string>(ca.ReferencedConnectorAssignments);
      PlateMaterial = ca.PlateMaterial;
      SeriesName = ca.SeriesName;
      Numbering = ca.Numbering;
      // Category is taken from the source instead of a fixed value, so a derived class such as
      // UltraSonicAssignment can overwrite it after this constructor runs.
      Category = ca.Category;
    }

    /// <summary>ソート順序ID(164-SCのコネクタ№用)</summary>
    public int Numbering { get; set; }

    /// <summary>収縮チューブ、熱収縮チューブ</summary>
    public string ShrinkTubeCode { get; set; }
    /// <summary>収縮チューブ、熱収縮チューブの色</summary>
    public string ShrinkTubeColor { get; set; }

    public string ParentConnectorAssignment { get; set; }

    public IList<string> SlotAssignments { get; set; }
    public IList<string> ReferencedConnectorAssignments { get; set; }
    public string ConnectorNumber { get; set; }
    public bool IsVirtual { get; set; }
    public bool IsBeforeCrimp { get; set; }
    public List<string> Blanks { get; set; }
    public string PlateMaterial { get; set; }

    /// <summary>
    /// シリーズ名。
    /// </summary>
    public string SeriesName { get; set; }

    public override BaseItem Copy()
    {
      return new ConnectorAssignment(this);
    }
  }
}
