/*
 * A Direction flag and a Pins string, both set by the constructor.
 */
namespace CircuitDesignPackage.Data
{
    public class PinTableViewManager
    {
        public PinTableViewManager(bool direction, string pins)
        {
            Direction = direction;
            Pins = pins;
        }

        public bool Direction { get; set; }
        public string Pins { get; set; }
    }
}
