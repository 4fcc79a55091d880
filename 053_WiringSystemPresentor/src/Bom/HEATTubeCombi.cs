/*
 * Plain row of three text fields and an integer count, with no logic.
 */
namespace WiringSystem.Presentor.Bom
{
    public class HEATTubeCombi
    {
        public string Name { get; set; }
        public string SQ { get; set; }
        public string Matt { get; set; }
        public int Qty { get; set; }
    }
}
