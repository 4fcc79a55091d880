/*
 * Pin holds one pin of a connector in the auto-arrange model: its position, owning connector, the
 * connector and pin it links to, and its wire. OffSetValue gives the spacing that a wired pin
 * needs.
 */
using System;
using System.Drawing;

namespace CircuitDesignPresentor.AutoArrage
{
    public class Pin
    {
        public Point PosPoint { get; set; }
        public string figureID { get; set; }
        public Connector ParentConnector { get; set; }
        public Connector toConnector { get; set; }
        public Pin toPin { get; set; }
        public string PositionStr { get; set; }
        public string ToDirectionStr { get; set; }
        public int ExtraAddValue { get; set; }
        public string Name { get; set; }

        public int pinIndex { get; set; }
        public Wire Wire { get; set; }
        /// <summary>
        /// Adds 20 for each time this instance appears in ParentConnector.Pins with a wire, by
        /// reference equality: 20 if it is listed once, 0 if it has no wire. ParentConnector must
        /// be set whenever Wire is.
        /// </summary>
        public int OffSetValue()
        {
            int result = 0;
            if (this.Wire != null)
            {
                foreach (Pin pin in ParentConnector.Pins)
                {
                    if (pin.Equals(this)== false)
                        continue;
                    else
                    {
                        if (pin.Wire != null)
                        {
                            result += 20;
                        }
                    }
                }
            }
            return result;
        }
    }
}
