/*
 * Adds no fields to PartAssignment; unlike most assignments, its copy takes Category from the
 * source, so a changed Category survives Copy.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class UserMemoAssignment : PartAssignment
  {
    public UserMemoAssignment()
    {
      Category = -9962;
    }

    public UserMemoAssignment(UserMemoAssignment uma)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(uma, this);
      Category = uma.Category;
    }

    public override BaseItem Copy()
    {
      return new UserMemoAssignment(this);
    }
  }
}
