/*
 * Holds mdim1 to mdim4 as ints, each defaulting to 0.
 */
namespace WiringSystem.Presentor.Bom
{
    public class compareSubMdim
    {
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
    }
}
