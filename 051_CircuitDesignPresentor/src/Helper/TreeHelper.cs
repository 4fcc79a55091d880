namespace CircuitDesignPresentor.Helper
{
  using System.Collections.Generic;
  using CircuitDesignPackage;
  using CircuitDesignPackage.Document;
  using CircuitDesignPackage.Entity;

  /// <summary>
  /// The tree helper.
  /// </summary>
  public static class TreeHelper
  {
    /// <summary>
    /// The add node action in pcr.
    /// </summary>
    /// <param name="design">
    /// The design.
    /// </param>
    /// <param name="eoi">
    /// The eoi.
    /// </param>
    /// <param name="inline">
    /// The inline.
    /// </param>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public static bool AddNodeActionInPCR(ICircuitDesign design, EntityOperationInfo eoi, bool inline = false)
    {
      // A null operation gives false; any other operation gives true, whatever its models hold.
      if (null == eoi)
      {
        return false;
      }
      EntityPack pParent = null;
      List<EntityPack> packs = new List<EntityPack>();

      //params is node type.
      foreach (ICircuitEntity v in eoi.CreateModels)
      {
        // Models that are not an EntityPack are skipped.
        EntityPack pack = v as EntityPack;
        if (null == pack)
        {
          continue;
        }
        switch (EntityPack.GetRealType(pack))
        {
          case EntityType.EntityCategory:
          case EntityType.CategoryWire:
          case EntityType.PinDef:
          case EntityType.ConnectorDef:
          case EntityType.MaterialDef:
          case EntityType.StandardDef:
            // When several definition packs are present, the last one seen is kept as the parent.
            pParent = pack;
            break;
          case EntityType.ParentCategory:
            packs.Add(pack);
            break;
          default:break;
        }
      }
      return true;
    }

    public static bool AddNodeActionInPCR(ICircuitDesign design, EntityOperationInfo eoi, EntityPack parent, List<EntityPack> childs, bool inline = false)
    {
      // Returns false when any argument is null, otherwise true; inline is not read.
      if (null == design)
      {
        return false;
      }
      if (eoi == null)
      {
        return false;
      }

      if (parent == null)
      {
        return false;
      }
      if (childs == null)
      {
        return false;
      }
      return true;
    }
  }
}
