// using CrimpDiagramBuilder; (no file declares this namespace)
using DevExpress.Utils.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Property; (no file declares this namespace)
// using CircuitDesignPackage.Conductor; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using System.Collections;
using ZenbeNex;
using LocalizationPackage;
using ZenbeNex.View;
using DevExpress.XtraEditors;
using MongoDB.Driver.Builders;
using MongoDB.Bson;
using MongoRepository;

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// Form with a fixed 284 by 262 client area and no icon, holding a HarnessSymbol repository and
    /// figure and symbol collections.
    /// </summary>
    public class WiringCrimpDiagram : XtraForm
    {
        /// <summary>
        /// Repository of HarnessSymbol documents; readonly, so it can only be assigned in a
        /// constructor.
        /// </summary>
        private readonly MongoRepository<HarnessSymbol> _mSymbolRepository;
        private System.ComponentModel.IContainer components = null;

        public IEnumerable<IFigure> AllFigure;
        private List<IFigure> MFigures { get; set; }
        private CadControl MCadControl;
        /// <summary>
        /// Groups lists of MSymbol under a double key.
        /// </summary>
        private Dictionary<double, List<CrimpDiagramBuilder.MSymbol>> _SymbolBatch;

        private double PntX { get; set; }
        private double PntY { get; set; }

        private string fontName;
        private float fRatio;

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while size, name and icon are set, then resumed without forcing a
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "WiringCrimpDiagram";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        public WiringCrimpDiagram()
        {
            
        }
    }   // public class WiringCrimpDiagram : XtraForm
}   // namespace CircuitDesignPresentor.Create.MFGCrimp
