/*
 * Holds up to two pin pairs, each as a start pin and its match, where each side is either a
 * PinCreationResult or a PinUpdateInfo.
 */
using CircuitDesignPackage.Data;

namespace CircuitDesignPresentor.Connection
{
    public class PinPairInfo
    {
        public PinCreationResult PcrStartOne { get; set; }
        public PinCreationResult PcrMatchOne { get; set; }
        public PinCreationResult PcrStartTwo { get; set; }
        public PinCreationResult PcrMatchTwo { get; set; }
        public PinUpdateInfo PuiStartOne { get; set; }
        public PinUpdateInfo PuiMatchOne { get; set; }
        public PinUpdateInfo PuiStartTwo { get; set; }
        public PinUpdateInfo PuiMatchTwo { get; set; }
        
        /// <summary>
        /// Only the start pins are checked, so a pair with just match values set counts as empty.
        /// </summary>
        public bool Exist { get { return (PcrStartOne != null || PcrStartTwo != null || PuiStartOne != null || PuiStartTwo != null); } }
    }
}
