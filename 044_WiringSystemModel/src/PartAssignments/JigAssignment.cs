/*
 * Describes a jig assignment with series, name and parent node ID strings; all start empty, and
 * Category is -9964 in both constructors.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class JigAssignment : PartAssignment
  {
    public string JigSeries { get; set; }
    public string JigName { get; set; }
    public string ParentNodeid { get; set; }
    public JigAssignment()
    {
      JigSeries = "";
      JigName = "";
      ParentNodeid = "";
      Category = -9964;
    }

    /// <summary>
    /// The base fields are copied from the source, as in ClipAssignment.
    /// </summary>
    public JigAssignment(JigAssignment ja)
    {
      // No ': base()' is written, but the parameterless PartAssignment constructor still runs
      // first, so the copy starts from its defaults.
      ModelCopyHelper.SetPartAssignmentProperty(ja, this);
      JigSeries = ja.JigSeries;
      JigName = ja.JigName;
      ParentNodeid = ja.ParentNodeid;
      Category = -9964;
    }

    public override BaseItem Copy()
    {
      return new JigAssignment(this);
    }
  }
}
