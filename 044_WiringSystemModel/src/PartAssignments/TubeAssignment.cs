/*
 * Describes a tube part assignment with width, length, TappingTypeCode, TappingMethodCode, three
 * flags and a width range; numbers start at 0, strings empty, flags false and WidthRange a new
 * ValueRange.
 */
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  public class TubeAssignment : PartAssignment
  {
    public TubeAssignment()
    {
      Width = 0;
      Length = 0;
      TappingTypeCode = "";
      TappingMethodCode = "";
      IsBeforeClampping = false;
      NotCombine = false;
      Category = -9973;
      notRoundDown = false;
      WidthRange = new ValueRange();
    }

    public TubeAssignment(TubeAssignment ta)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ta, this);
      // Description is set again after ModelCopyHelper.SetPartAssignmentProperty, so the copy ends
      // with the source's Description whatever that helper does with it.
      Description = ta.Description;
      Width = ta.Width;
      Length = ta.Length;
      TappingTypeCode = ta.TappingTypeCode;
      TappingMethodCode = ta.TappingMethodCode;
      IsBeforeClampping = ta.IsBeforeClampping;
      NotCombine = ta.NotCombine;
      Category = -9973;
      notRoundDown = ta.notRoundDown;
      // A new ValueRange is built from the source's Minimum and Maximum, so changing the copy's
      // range does not touch the source.
      WidthRange = new ValueRange(ta.WidthRange.Minimum, ta.WidthRange.Maximum);
    }
    public double Width { get; set; }
    public double Length { get; set; }
    public string TappingTypeCode { get; set; }
    public string TappingMethodCode { get; set; }
    public bool IsBeforeClampping { get; set; }
    public bool NotCombine { get; set; }
    public bool notRoundDown { get; set; }
    public ValueRange WidthRange { get; set; }
    public override BaseItem Copy()
    {
      return new TubeAssignment(this);
    }
  }
}
