/*
 * Defines the part-type name strings used for default assignments and the DefaultAssignment class,
 * which stores a type, a second type, a quantity, a parent ID and an untyped Property object.
 * DefaultPartTypes holds only constants plus one helper that lists the sub-connector material
 * codes. DefaultAssignment starts with Qty 1 and empty strings; its copy constructor takes Type,
 * Type2, Qty, ParentId and the internal and manufacture numbers from the source.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.PartAssignments
{
  /// <summary>適宜くるクラスはここに定義して下さい</summary>
  public class DefaultPartTypes
  {
    //
    // Summary:
    //     Tube
    public const string TUBE = "Tube";
    //
    // Summary:
    //     SOIL
    public const string SOIL = "SOIL";
    //
    // Summary:
    //     GROMMET
    public const string GROMMET = "GROMMET";
    //
    // Summary:
    //     PROTECT
    public const string PROTECT = "PROTECT";
    //
    // Summary:
    //     SUB
    public const string SUB = "SUB";
    //
    // Summary:
    //     SUB_CAP
    public const string SUB_CAP = "SUB_CAP";
    //
    // Summary:
    //     SUB_CLIP
    public const string SUB_CLIP = "SUB_CLIP";
    //
    // Summary:
    //     SUB_COVER
    public const string SUB_COVER = "SUB_COVER";
    //
    // Summary:
    //     SUB_GREASE
    public const string SUB_GREASE = "SUB_GREASE";
    //
    // Summary:
    //     SUB_LEVER
    public const string SUB_LEVER = "SUB_LEVER";
    //
    // Summary:
    //     SUB_RETAINER
    public const string SUB_RETAINER = "SUB_RETAINER";
    //
    // Summary:
    //     SUB_SHORTBAR
    public const string SUB_SHORTBAR = "SUB_SHORTBAR";
    //
    // Summary:
    //     SUB_SPONGPAD
    public const string SUB_SPONGPAD = "SUB_SPONGEPAD";
    //
    // Summary:
    //     SUB_ETC
    public const string SUB_ETC = "SUB_ETC";
    //
    // Summary:
    //     PRET
    public const string PRET = "PRET";
    //
    // Summary:
    //     SubMaterial
    public const string SUBMATERIAL = "SubMaterial";

    /// <summary>
    /// Returns a new list on each call, so callers may change it freely; it holds all nine SUB_
    /// constants plus PRET, but not SUB, TUBE, SOIL, GROMMET, PROTECT or SUBMATERIAL.
    /// </summary>
    public static List<string> GetSubConnectorMaterialTypeCodes()
    {
      return new List<string>(){
        SUB_CAP,
        SUB_CLIP,
        SUB_COVER,
        SUB_LEVER,
        SUB_GREASE,
        SUB_RETAINER,
        SUB_SHORTBAR,
        SUB_SPONGPAD,
        SUB_ETC,
        PRET
      };
    }
  }

  /// <summary>application assignmentで管理するアイテムをここで定義してください</summary>
  public class DefaultAssignment : PartAssignment
  {
    public DefaultAssignment()
    {
      Type = "";
      Type2 = "";
      // A new default assignment starts with a quantity of 1, while EtcAssignment and
      // MultiSegmentLocationAssignment start at 0.
      Qty = 1;
      ParentId = "";
      Category = -9989;
    }

    public DefaultAssignment(DefaultAssignment da)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(da, this);
      Type = da.Type;
      Type2 = da.Type2;
      Qty = da.Qty;
      ParentId = da.ParentId;
      InternalNumber = da.InternalNumber;
      ManufactureNumber = da.ManufactureNumber;
      // Category is pinned to -9989 instead of copied from da.
      Category = -9989;
    }

    public string Type { get; set; }
    public string Type2 { get; set; }
    public double Qty { get; set; }
    public object Property { get; set; }
    public string ParentId { get; set; }

    public override BaseItem Copy()
    {
      return new DefaultAssignment(this);
    }
  };
}
