/*
 * Holds a single on/off flag, false until it is set.
 */
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity
{
    public class SwitchComponent
    {
        public bool On { set; get; }

        public SwitchComponent() { }
    }
}
