/*
 * Dialog for editing the shared plating and adjustment length of several circuits, prefilled from
 * the constructor arguments. The OK button, or Enter in either field, closes it with
 * DialogResult.OK only when a field is non-empty; Escape disposes it.
 */
using System;
using WiringSystem.Model;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui
{
    public partial class EditMultiCircuitPropertiesForm : XtraForm
    {

        private string _Plt;
    
        private double _Adj;
      
        public EditMultiCircuitPropertiesForm(string allPlt, double allAdj)
        {
            InitializeComponent();
            this._Plt = allPlt;
           
            this._Adj = allAdj;        
            this.formSet();
        }
        private bool TF_Key = false;



        private void formSet()
        {
            this.circuitPlate.Text = this._Plt;
           
            // An adjustment of 999 leaves the length box empty instead of showing the number.
            if (!this._Adj.Equals(999))  this.adjustmentLength.Text = _Adj.ToString();
        }
        

       
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // With both fields empty the click does nothing, so the dialog stays open.
            if (adjustmentLength.Text != "" ||  this.circuitPlate.Text != "")
            {
               
                this.DialogResult = DialogResult.OK;
            }
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.simpleButton1.PerformClick();
            if (e.KeyCode == Keys.Escape) this.Dispose();
        }

        private void circuitPlate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.simpleButton1.PerformClick();
            if (e.KeyCode == Keys.Escape) this.Dispose();
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.G || e.KeyCode == Keys.V || e.KeyCode == Keys.B || e.KeyCode == Keys.T)
            {
            }
            else
            {
                // Any key other than Delete, G, V, B or T clears TF_Key, letting the next KeyPress
                // through.
                TF_Key = false;
            }
        }

        private void circuitPlate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                // Marking the event handled swallows the typed character while TF_Key is set.
                e.Handled = true;
            }
            else e.Handled = false;
        }

    }
}
