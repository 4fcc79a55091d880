using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPresentor.Shared;
// using Lemonade.SingleModelSearcher.Impl; (no file declares this namespace)
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
// using Lemonade.Utility.ExtraSegments; (no file declares this namespace)
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Modeler.DataProvider;
using ZenbeNex;
using ZenbeNex.Kernel;
using Modeler.DataProvider.Models.Harness;
// using Lemonade.SingleModelSearcher.FindModels; (no file declares this namespace)
using MongoRepository;
using ZenbeNex.Graphics;
// using Lemonade.Common.Graphics; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex.Die;
// using Lemonade.CrimpDiagramBuilder; (no file declares this namespace)

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// A crimp diagram window. It only sets its size and name, and its fields are never assigned
    /// here.
    /// </summary>
    public class WiringCrimpDiagram : XtraForm
    {
        public IEnumerable<IFigure> AllFigure;
        private readonly MongoRepository<HarnessSymbol> _mSymbolRepository;
        private CadControl MCadControl;

        private Dictionary<double, List<CrimpDiagramBuilder.MSymbol>> _SymbolBatch;
        
        string fontName;
        float fRatio;

        private List<IFigure> MFigures { get; set; }
        private double PntX { get; set; }
        private double PntY { get; set; }
        /// <summary>
        /// Standard designer dispose; components stays null, so only the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer

        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.SuspendLayout(); 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "WiringCrimpDiagram";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
