/*
 * Makes a horizontal mouse-wheel (tilt) message step the focused row of the attached GridView by
 * one, on top of the grid's normal handling. WndProc runs the base handling first, reads the
 * signed delta with HIWORD, and passes the new row handle to SetRowHandle, which acts only on
 * handles within the row range. GV is set by the owner of the control; while it is null no row
 * moves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using System.ComponentModel.Design;
using DevExpress.XtraGrid.Views.Grid;

namespace CADVizorLibrary.Gui.Panel
{
    internal class ConnectorGridControl : GridControl
    {

        #region mouse process 
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {

            base.WndProc(ref m);

            const int WM_MOUSEHWHEEL = 0x020E;
            int hi, lo, xPos, yPos;
            int msg = m.Msg;

            switch (msg)
            {
                case WM_MOUSEHWHEEL:
                    // The high word of WParam holds the wheel delta, and casting it to Int16
                    // restores its sign: 0xFF88 becomes -120, so the row handle is decremented.
                    hi = (Int16)HIWORD(m.WParam);
                    // Setting LeftCoord to 0 after base.WndProc has run keeps the view at its
                    // leftmost column.
                    if (GV != null)
                        GV.LeftCoord = 0;
                    int currRowHandle = GV != null ? GV.FocusedRowHandle : 0;
                    if (hi < 0)
                    {
                        // scroll right 
                        currRowHandle--;
                    } 
                    else
                    {
                        // scroll left 
                        currRowHandle++;
                    }
                    SetRowHandle(currRowHandle); 
                    Debug.WriteLine("Horizontal mouse event delta: " + hi.ToString());
                    // process if needed 
                    lo = LOWORD(m.WParam);
                    xPos = LOWORD(m.LParam);
                    yPos = HIWORD(m.LParam);
                    break;
            }

        }

        public GridView GV { get; set; }

        private void SetRowHandle(int rh)
        {
            if (GV == null)
                return; 
            // Negative handles and handles past RowCount - 1 are ignored, so stepping past the
            // first or last row leaves focus where it is; with 0 rows count is -1 and nothing is
            // selected.
            if (rh < 0)
                return;
            
            int count = GV.RowCount - 1;

            if (rh >= 0 && rh <= count)
            {
                // select row 
                GV.FocusedRowHandle = rh;
                GV.RefreshRow(rh);
                GV.SelectRow(rh); 
            }
        }

        internal static int HIWORD(IntPtr ptr)
        {

            // The value is read as 64 bits so a pointer value outside the Int32 range on a 64-bit
            // process is handled.
            long val = ptr.ToInt64();

            return (int)((val >> 0x10) & 0xffff);

        }

        internal static int LOWORD(IntPtr ptr)
        {

            long val = ptr.ToInt64();

            return (int)(val & 0xffff);

        }

        #endregion

        #region auto generated code 

        DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            // 
            // ConnectorGridControl
            // 
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion



    }
}
