/*
 * Holds the drawing colours as packed ARGB integers. There are five single colours and three
 * dictionaries of line, fill and text colours keyed by name. The default constructor sets fixed
 * colours and starts the dictionaries empty. The copy constructor takes every value from another
 * set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.AccessControl;
using System.Windows.Forms;
using Lemonade;

namespace CircuitDesignPackage.Setting
{
    public class ColorSet
    {
        public ColorSet()
        {
            // Alpha 255 makes the colour fully opaque. ToArgb packs all four channels into one
            // Int32 so the colour can be stored in an int property.
            Color bg = Color.FromArgb(255, 33, 40, 48);
            BackgroundColor = bg.ToArgb(); // 背景顏色
            DotColor = Color.White.ToArgb(); // 格線顏色
            SelectionColor = Color.Orange.ToArgb(); // 選取物件時的顏色
            GhostColor = Color.WhiteSmoke.ToArgb(); // 拖曳線條的顏色
            ToolColor = Color.Yellow.ToArgb(); // 外框線條顏色

            LineColors = new Dictionary<String, Int32>();
            FillColors = new Dictionary<String, Int32>();
            TextColors = new Dictionary<String, Int32>();
        }
        /// <summary>
        /// Calls this() first so the three dictionaries exist before Copy fills them from the
        /// source set.
        /// </summary>
        public ColorSet(ColorSet cs) : this()
        {
            this.BackgroundColor = cs.BackgroundColor;
            this.DotColor = cs.DotColor;
            this.SelectionColor = cs.SelectionColor;
            this.GhostColor = cs.GhostColor;
            this.ToolColor = cs.ToolColor;
            cs.LineColors.Copy<String, Int32>(this.LineColors);
            cs.FillColors.Copy<String, Int32>(this.FillColors);
            cs.TextColors.Copy(this.TextColors);
        }

        //-------------------------------------------
        public int BackgroundColor { get; set; }
        public int DotColor { get; set; }
        public int SelectionColor { get; set; }
        public int GhostColor { get; set; }
        public int ToolColor { get; set; }

        public Dictionary<String, Int32> LineColors { get; set; }
        public Dictionary<String, Int32> FillColors { get; set; }
        public Dictionary<String, Int32> TextColors { get; set; }
    }
}
