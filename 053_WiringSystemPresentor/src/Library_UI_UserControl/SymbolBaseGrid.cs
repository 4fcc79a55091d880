/*
 * Grid row with an ID, a name and a type, each a settable string.
 */
using System;
// using Lemonade.CadSytemInterface.Command; (no file declares this namespace)
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using System.Runtime.CompilerServices;


namespace WiringSystem.Presentor.Library_UI_UserControl
{
    public class SymbolBaseGrid
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Arguments go to ID, Name and Type in that order. All are strings, so a swapped order
        /// still compiles, and null is stored as given.
        /// </summary>
        public SymbolBaseGrid(string sID, string sName, string sType)
        {
            ID = sID;
            Name = sName;
            Type = sType;
        }
    }
}
