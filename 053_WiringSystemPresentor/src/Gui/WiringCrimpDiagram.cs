/*
 * Builds a crimp diagram on a CadControl from a batch of symbol placements, and does all of the
 * work inside the constructor. Run walks the batch as a grid and places each used MSymbol in its
 * own cell. For each one, LoadSymbol finds the symbol manager by name, loads the stored symbol,
 * turns its JSON content into figures and adds coloured text labels for terminal, material, strip,
 * location, circuit, wire, twist and shield-core data. It then moves every figure by the cell
 * offset and adds it to the CadControl. AllFigure holds the collected figures once the constructor
 * returns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using ZenbeNex;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using static WiringSystem.Presentor.Bom.CrimpDiagramBuilder;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public class WiringCrimpDiagram : XtraForm
    {
        readonly MongoRepository.MongoRepository<HarnessSymbol> _mSymbolRepository;
        /// <summary>
        /// Assigned at the end of Run; it stays null if Run throws before reaching that point.
        /// </summary>
        public IEnumerable<IFigure> AllFigure;

        private List<IFigure> MFigures { get; set; }
        private CadControl MCadControl { set; get; }

        /// <summary>
        /// Cell offset for the symbol being loaded. Run sets it just before each LoadSymbol call,
        /// and LoadSymbol applies it to every figure it adds.
        /// </summary>
        private double PntX { get; set; }
        private double PntY { get; set; }

        /// <summary>
        /// Row index to the symbols in that row. Run reads it with int keys 0, 1, …, Count-1.
        /// </summary>
        private readonly Dictionary<double, List<MSymbol>> _SymbolBatch;

        string fontName;
        float fRatio;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Run is called here, so by the time construction finishes the figures are placed and
        /// AllFigure is filled.
        /// </summary>
        public WiringCrimpDiagram(Dictionary<double, List<MSymbol>> symbolbatch)
        {
            InitializeComponent();
            _SymbolBatch = symbolbatch;
            _mSymbolRepository = new MongoRepository.MongoRepository<HarnessSymbol>(HarnessAppSettings.CommonSymbolAddress);
            MCadControl = new CadControl();
            fontName = "RomanS";
            fRatio = 0.5f;
            Run();
        }
        
        internal void Run()
        {
            // Each int row index is converted to a double key, so a batch with a gap in its keys
            // throws KeyNotFoundException.
            for (int Xrow = 0; Xrow < _SymbolBatch.Count; Xrow++)
            {
                for (int Ycolunm = 0; Ycolunm < _SymbolBatch[Xrow].Count; Ycolunm++)
                {
                    var symbol = _SymbolBatch[Xrow][Ycolunm];
                    // A skipped symbol still uses up its column, so the symbols after it keep
                    // their grid positions.
                    if (!symbol.Used) continue;

                    // Cells are 140 units wide and 60 units high, and rows grow in negative Y. For
                    // example, row 1, column 2 gives PntX = 420 and PntY = -120.
                    PntX = (Ycolunm + 1) * 140;
                    PntY = (Xrow + 1) * 60 * -1;
                    LoadSymbol(symbol);

                    // The view is rendered and zoomed once for every symbol placed, not once at
                    // the end.
                    MCadControl.View.RenderAll(true);
                    MCadControl.ZoomDocumentArea();
                }
            }
            AllFigure = MCadControl.FigureContainer.AllFigures;
        }

        private void LoadSymbol(MSymbol vjntPoint)
        {
            // A missing manager shows a message box and skips this symbol, and the rest of the
            // batch still loads.
            var bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals(vjntPoint.SymbolName));
            if (bsymbolmanager == null)
            {
                XtraMessageBox.Show("결속도 심볼을 찾을 수 없습니다. " + vjntPoint.SymbolName);
                return;
            }

            var bSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
            if (bSymbol == null) return;
            var symbol = _mSymbolRepository.GetById(bSymbol.Id);
            if (symbol == null)
            {
                return;
            }
            // TypeNameHandling.Objects lets Json.NET read the $type entries it needs to build
            // concrete figure types behind IFigureContainer and IFigure.
            var collect0 = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            // A fresh list is made for each symbol, so labels added below go only to this symbol.
            MFigures = new List<IFigure>(collect0.DefaultFigures);

            // Terminal and material labels are drawn when a terminal is set, and also for every
            // SLD_ symbol even when it has no terminal.
            if (vjntPoint.JntTerminal != "" || vjntPoint.SymbolName.Contains("SLD_"))
            {
                // Direction "L" puts the labels on the left side. jy is passed as PointD's first
                // coordinate and jx as its second, matching how .X and .Y are changed further
                // down.
                var jy = vjntPoint.jDirection == "L" ? -60 : 10;
                var jx = -17;
                if (vjntPoint.SymbolName.Contains("TML_"))
                {
                    jy = vjntPoint.jDirection == "L" ? -54 : 14;
                    jx = -4;
                }
                // This check runs after the TML_ check, so a name containing both DOUBLE_ and TML_
                // gets the DOUBLE_ offsets.
                if (vjntPoint.SymbolName.Contains("DOUBLE_"))
                {
                    jy = vjntPoint.jDirection == "L" ? -104 : 64;
                    jx = -4;
                }
                var vpoint = new PointD(jy, jx);

                if (vjntPoint.JntTerminal != "")
                {
                    var Terminal1 = new TextFigure(vjntPoint.JntTerminal, fontName, vpoint, 8) { FillColor = Color.Orange, FontWidthRatio = fRatio };
                    Terminal1.Tag = "Terminal";
                    MFigures.Add(Terminal1);
                    // The next label is created 8 units lower, so the terminal and material labels
                    // stack down from the first position.
                    vpoint.Y -= 8;
                }

                // Empty JntPc entries are skipped and do not move the position down.
                foreach (var t in vjntPoint.JntPc.Where(jntpc => jntpc != "").Select(jntpc =>
                {
                    var terminalpc = new TextFigure(jntpc, fontName, vpoint, 8) { FillColor = Color.DarkGreen, FontWidthRatio = fRatio };
                    terminalpc.Tag = "Material";
                    return terminalpc;
                }))
                {
                    MFigures.Add(t);
                    vpoint.Y -= 8;
                }
            }

            // Both "0" and an empty string mean that no strip label is drawn.
            if (vjntPoint.MiddleStrip != "0" && vjntPoint.MiddleStrip != "")
            {
                // There are three placements: "M" gives -30, "L" gives -65, and any other
                // direction gives 50.
                var jy = vjntPoint.jDirection == "M" ? -30 : vjntPoint.jDirection == "L" ? -65 : 50;
                var jx = 18;
                var vpoint = new PointD(jy, jx);
                var bb = new TextFigure(vjntPoint.MiddleStrip, fontName, vpoint, 8) { FillColor = Color.Fuchsia, FontWidthRatio = fRatio };
                bb.Tag = "Strip";
                MFigures.Add(bb);
            }

            if (vjntPoint.Location != "")
            {
                var vpoint = new PointD(-10, 14);
                // Exact-name matches move the location label for these two double symbols. Every
                // other symbol uses (-10, 14).
                if (vjntPoint.SymbolName.Equals("DOUBLE_UUR"))
                    vpoint = new PointD(30, 14);
                if (vjntPoint.SymbolName.Equals("DOUBLE_UUL"))
                    vpoint = new PointD(-70, 14);
                var bb2 = new TextFigure(vjntPoint.Location, fontName, vpoint, 7) { FillColor = Color.White, FontWidthRatio = fRatio };
                bb2.Tag = "Location";
                MFigures.Add(bb2);
            }

            if (vjntPoint.WireName != "")
            {
                var jy = vjntPoint.jDirection == "L" ? 25 : -53;
                // SLD_ symbols get a slightly different second-coordinate offset for this label,
                // and the wire and twist labels below do the same.
                var jx = vjntPoint.SymbolName.Contains("SLD_") ? 7 : 2;
                var vpoint = new PointD(jy, jx);
                var bb = new TextFigure(vjntPoint.WireName, fontName, vpoint, 8) { FillColor = Color.White, FontWidthRatio = fRatio };
                bb.Tag = "Circuit";
                MFigures.Add(bb);
            }

            if (vjntPoint.WireMaterial != "")
            {
                var jy = vjntPoint.jDirection == "L" ? 10 : -68;
                var jx = vjntPoint.SymbolName.Contains("SLD_") ? -13 : -8;
                var vpoint = new PointD(jy, jx);
                var bb = new TextFigure(vjntPoint.WireMaterial, fontName, vpoint, 8) { FillColor = Color.White, FontWidthRatio = fRatio };
                bb.Tag = "Wire";
                MFigures.Add(bb);
            }

            if (vjntPoint.tw != "")
            {
                var jy = vjntPoint.jDirection == "L" ? 25 : -53;
                var jx = vjntPoint.SymbolName.Contains("SLD_") ? -21 : -16;
                var vpoint = new PointD(jy, jx);
                // The label text is the value with the prefix "TWIST " in front of it.
                var twist = "TWIST " + vjntPoint.tw;
                var bb = new TextFigure(twist, fontName, vpoint, 8) { FillColor = Color.Aqua, FontWidthRatio = fRatio };
                bb.Tag = "Pair";
                MFigures.Add(bb);
            }

            // The first label starts at (Count-1)*5 so that more cores start higher. Example: with
            // 3 cores and a non-"L" direction, the start is (54, 10). The first wire name goes at
            // (12, 2), then the terminal at (54, 2), the first material at (54, -6) and the second
            // at (54, -14). After the 2-unit gap the next core's wire name is at Y -24.
            if (vjntPoint.SldCore.Count > 0)
            {
                var jy = vjntPoint.jDirection == "L" ? -54 : 54;
                var jx = (vjntPoint.SldCore.Count - 1) * 5;
                var vpoint = new PointD(jy, jx);
                foreach (var sldc in vjntPoint.SldCore)
                {
                    // The wire name is placed 42 units to the left of the terminal column, and X
                    // is moved back right after it is added.
                    vpoint.X -= 42;
                    vpoint.Y -= 8;
                    var bb = new TextFigure(sldc.CrWireName, fontName, vpoint, 8) { FillColor = Color.White, FontWidthRatio = fRatio };
                    bb.Tag = "Circuit";
                    MFigures.Add(bb);

                    vpoint.X += 42;
                    if (!sldc.CrTerminal.Equals(""))
                    {
                        var Terminal3 = new TextFigure(sldc.CrTerminal, fontName, vpoint, 8) { FillColor = Color.Orange, FontWidthRatio = fRatio };
                        Terminal3.Tag = "Terminal";
                        MFigures.Add(Terminal3);
                    }

                    if (!sldc.CrWirePc1.Equals(""))
                    {
                        vpoint.Y -= 8;

                        var Terminal3 = new TextFigure(sldc.CrWirePc1, fontName, vpoint, 8) { FillColor = Color.DarkGreen, FontWidthRatio = fRatio };
                        Terminal3.Tag = "Material";
                        MFigures.Add(Terminal3);
                    }

                    if (!sldc.CrWirePc2.Equals(""))
                    {
                        vpoint.Y -= 8;
                        var Terminal3 = new TextFigure(sldc.CrWirePc2, fontName, vpoint, 8) { FillColor = Color.DarkGreen, FontWidthRatio = fRatio };
                        Terminal3.Tag = "Material";
                        MFigures.Add(Terminal3);
                    }
                    vpoint.Y -= 2;
                }
            }

            foreach (var item in MFigures)
            {
                // Each figure's UniqueName is set to the Id of a newly created EtcAssignment.
                var etcAssignment = new EtcAssignment();
                item.UniqueName = etcAssignment.Id;
                item.SetBoundBoxes();

                // Every figure of this symbol, including the labels, is moved into the grid cell
                // set by Run.
                var vector2D = new Vector2D(PntX, PntY);
                item.Move(vector2D);

                var compoundFigure = item as CompoundFigure;

                if (compoundFigure != null)
                {
                    // Collects the names of child polylines whose stroke is exactly ARGB(255, 91,
                    // 91, 91). Removal goes by name, so any other child figure with the same
                    // UniqueName is removed too.
                    var duplicatedLinePolyline = compoundFigure.Figures.Select(figure => new { figure, polyLineFigure = figure as PolylineFigure })
                        .Where(a => a.polyLineFigure != null)
                        .Where(a => a.figure.StrokeColor == Color.FromArgb(255, 91, 91, 91))
                        .Select(a => a.figure.UniqueName)
                        .ToList();

                    for (int i = 0; i < compoundFigure.Figures.Count; i++)
                    {
                        if (duplicatedLinePolyline.Contains(compoundFigure.Figures[i].UniqueName))
                        {
                            compoundFigure.Figures.Remove(compoundFigure.Figures[i]);
                            // Stepping the index back keeps the element that moved into slot i
                            // from being skipped.
                            i--;
                        }
                    }
                }
                // The CadControl's container gets the moved figure. Run later reads the full set
                // back from it into AllFigure.
                MCadControl.FigureContainer.AddFigure(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the client size, name and icon are set here. The diagram content comes from Run,
        /// not from the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WiringCrimpDiagram
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "WiringCrimpDiagram";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
    }
}
