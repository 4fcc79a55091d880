/*
 * Three-way marker with None as 0, so a default value reads as None.
 */
namespace Migration.Logic.SchemConnectivity
{
    public enum LSC_PointLocation
    {
        None = 0,
        Start = 1,
        End = 2
    }
}
