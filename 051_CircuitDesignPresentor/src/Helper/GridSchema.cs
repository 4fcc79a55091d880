/*
 * Declares an empty GridSchema class with only a parameterless constructor.
 */
namespace CircuitDesignPresentor.Helper
{
  public class GridSchema
  {
    public GridSchema()
    {
    }
  }
}
