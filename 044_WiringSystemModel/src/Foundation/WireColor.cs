/*
 * A colour entry with a type and a colour string, whose constructor sets Category to
 * Categories.WireColor.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public class WireColor : BaseItem 
    {
        #region public properties

        public string Type { get; set; }

        public string Color { get; set; } 

        #endregion

        #region public methods

        public WireColor()
        {
            Type = "";
            Color = "";

            Category = Categories.WireColor;
        }

        #endregion
    }
}
