/*
 * A plain property bag grouping four ILayer references and a Tor value, with no behavior of its
 * own.
 */
using ZenbeNex;

namespace CircuitDesignPresentor.Update
{
    public class LayersPerDesign
    {
        public ILayer AnnoLyr{ get; set; }
        public ILayer SymLyr { get; set; }
        public ILayer SegLyr { get; set; }
        public ILayer PinLyr { get; set; }
        public double Tor { get; set; }
    }
}
