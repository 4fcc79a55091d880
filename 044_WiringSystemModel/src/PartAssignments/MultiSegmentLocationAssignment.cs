/*
 * Serves as the base for assignments that reference several segments, holding segment and
 * sub-material string lists, a PartType number, a quantity and OilDic, a string-to-number
 * dictionary. GrommetAssignment, OptionTapeAssignment and ProtectionAssignment build on its copy
 * constructor and then overwrite Category.
 */
using System.Collections.Generic;
using Lemonade;

namespace WiringSystem.Model.PartAssignments
{
  public class MultiSegmentLocationAssignment : PartAssignment
  {
    public MultiSegmentLocationAssignment()
    {
      PartType = 1023;
      ReferenceSegments = new List<string>();
      Category = -9987;
      SubMaterials = new List<string>();
      Qty = 0;

      OilDic = new Dictionary<string, double>();
    }

    public MultiSegmentLocationAssignment(MultiSegmentLocationAssignment mla)
    {
      // With a null source the copy stops here: the PartAssignment defaults are set, but this
      // class's lists and dictionary stay null and PartType and Qty stay 0.
      if (mla == null) return;
      ModelCopyHelper.SetPartAssignmentProperty(mla, this);
      PartType = mla.PartType;
      ReferenceSegments = ModelCopyHelper.CopyStrings(mla.ReferenceSegments);
      Category = -9987;
      SubMaterials = ModelCopyHelper.CopyStrings(mla.SubMaterials);
      Qty = mla.Qty;

      OilDic = new Dictionary<string, double>();
      // OilDic gets its own new dictionary before DictionaryUtil.Copy is handed the source's, so
      // the two instances never share one dictionary object.
      DictionaryUtil.Copy(mla.OilDic, OilDic);
    }

    public IList<string> ReferenceSegments { get; set; }
    public IList<string> SubMaterials { get; set; }

    public int PartType { get; set; }

    public double Qty { get; set; }

    public Dictionary<string, double> OilDic { get; set; }

    public override BaseItem Copy()
    {
      return new MultiSegmentLocationAssignment(this);
    }
  }
}
