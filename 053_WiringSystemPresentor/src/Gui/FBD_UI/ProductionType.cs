/*
 * Holds four independent boolean flags, set together at construction and changeable later through
 * public setters.
 */
using System;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class ProductionType
    {

        /// <summary>
        /// Any combination is accepted, including all false; arguments map in order.
        /// </summary>
        public ProductionType(bool sSlide,bool sFrontFix, bool sBox, bool sSocket)
        {
            Slide = sSlide;
            FrontFix = sFrontFix;
            Box = sBox;
            Socket = sSocket;
        }
        public Boolean Slide { get; set; }
        public Boolean FrontFix { get; set; }
        public Boolean Box { get; set; }
        public Boolean Socket{ get; set; }
      
        
    }
}
