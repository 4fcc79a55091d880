/*
 * Builds a symbol's template frame: a rectangular border with label rows for customer and vendor
 * part numbers, name and series, placed so its free middle zone is centred on the symbol's own
 * figures. Both entry points first split the figures into existing template figures, found by the
 * option tags (also inside compound figures), and symbol element figures, which leave out untagged
 * texts. UpdateActions turns the result into delete actions for the old frame and create actions
 * for the new one, while Creator returns the new frame's figures and returns an empty list when a
 * frame already exists. The frame size comes from CSTemplateOptions and grows with the symbol when
 * AutoSize is on; both dictionaries are emptied after each call.
 */
namespace CircuitDesignPresentor.Create.Symbol
{
    using CircuitDesignPackage.Report;
    using GuiLabs.Undo;
    using Lemonade;
    using ZenbeNex;
    using ZenbeNex.Command;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using System.Collections.Generic;
    using System.Linq;

    public class CSTemplateCreator
    {
        /// <summary>
        /// Supplies the figure container, the selection service and the view used to measure label
        /// texts; when it is null, both entry points return empty lists.
        /// </summary>
        private readonly CadControl _cadCon;
        private readonly CSTemplateOptions _tempOptions;

        /// <summary>
        /// Figures already carrying a template tag, keyed by UniqueName; filled by
        /// SortFigureElements and emptied after each entry point.
        /// </summary>
        private Dictionary<string, IFigure> ExistTemplateFigures { get; set; }

        /// <summary>
        /// Non-text figures without template tags, keyed by UniqueName; their combined bounds
        /// decide where the frame goes and, with AutoSize, how big it is.
        /// </summary>
        private Dictionary<string, IFigure> SymbolElementFigures { get; set; }

        /// <summary>
        /// Available for NormalSymbol.
        /// </summary>
        public CSTemplateCreator(CadControl cadCon, CSTemplateOptions tempOptions)
        {
            _cadCon = cadCon;

            // Null options fall back to the defaults taken from SymbolDrawingSize.
            _tempOptions = new CSTemplateOptions();
            if (tempOptions != null)
            {
                _tempOptions = tempOptions;
            }

            this.ExistTemplateFigures = new Dictionary<string, IFigure>();
            this.SymbolElementFigures = new Dictionary<string, IFigure>();
        }

        /// <summary>
        /// Returned AbstractAction list is available for Component Symbol Editor.
        /// </summary>
        public List<AbstractAction> UpdateActions()
        {
            var acts = new List<AbstractAction>();

            // Control
            if (_cadCon == null) return acts;
            var figContainer = _cadCon.FigureContainer;
            var selService = _cadCon.SelectionService;

            // Symobl Figures
            var figures = _cadCon.FigureContainer.DefaultFigures;
            if (figures == null) return acts;
            this.SortFigureElements(figures);

            // Element Figures
            var figs = this.FitToCenterTemplateFigures(this.SymbolElementFigures.Values);
            if (figs.Count == 0) return acts;

            // delete old Template
            foreach (var dFig in ExistTemplateFigures)
            {
                // Old frame figures are deleted before the new ones are created, all within the
                // returned list; executing the list is left to the caller.
                acts.Add(new DeleteFigureAction(dFig.Value, figContainer, selService));
            }

            // create new Template
            foreach (var item in figs)
            {
                acts.Add(new CreateFigureAction(item, figContainer, selService));
            }

            // for next time update
            this.ExistTemplateFigures = new Dictionary<string, IFigure>();
            this.SymbolElementFigures = new Dictionary<string, IFigure>();

            return acts;
        }

        /// <summary>
        /// Returned List of IFigure is available for NormalSymbol setting.
        /// </summary>
        /// <param name="symbols">normal symbol has promoted to symbol, existContainsTemp is false"</param>
        public List<IFigure> Creator(IEnumerable<IFigure> symbols)
        {
            // Returns an empty list when there is no control or when any existing template figure
            // is found, so this call does not add a second frame.
            List<IFigure> outPut = new List<IFigure>();

            // Control
            if (_cadCon == null) return outPut;

            // filter figures : ExistTemplateFigures and SymbolElementFigures
            this.SortFigureElements(symbols);

            // update ok
            if (this.ExistTemplateFigures.Count != 0) return outPut;

            // Element Figures
            outPut = this.FitToCenterTemplateFigures(this.SymbolElementFigures.Values);

            this.ExistTemplateFigures = new Dictionary<string, IFigure>();
            this.SymbolElementFigures = new Dictionary<string, IFigure>();

            return outPut;
        }

        /// <summary>
        /// Measures the symbols' bounds and picks the frame size (MinWidth by MinHeight, or
        /// BorderCalc's values when AutoSize is on). It then builds the frame at the origin and
        /// shifts every figure so the centre of the free zone between the label rows lands on the
        /// centre of the symbols. With no symbols, the frame is instead shifted so its lower-left
        /// bound sits at (0,0).
        /// </summary>
        private List<IFigure> FitToCenterTemplateFigures(IEnumerable<IFigure> symbols)
        {
            // Template
            var acts = new List<IFigure>();

            // Symbol Bnd
            var snd = Bnd(symbols);
            double w = _tempOptions.MinWidth;
            double h = _tempOptions.MinHeight;

            if (_tempOptions.AutoSize)
            {
                // Template Bnd
                w = CircuitDesignPackage.Report.BorderCalc.CSTemplateWidth(_tempOptions.MinWidth, snd.Width);
                h = CircuitDesignPackage.Report.BorderCalc.CSTemplateHeight(_tempOptions.MinHeight, snd.Height);
            }

            // Element Figures and Bnd
            var mts = MergeTemplateElements(w, h);
            // FirstItem is the free zone; SecondItem holds the border lines and label texts that
            // are moved and returned.
            acts = mts.SecondItem;

            // move Template to Symbol center
            Vector2D mVec = new Vector2D(0, 0);

            if (symbols.Count() > 0)
            {

                var tnd = mts.FirstItem;
                mVec.X = snd.CenterX - tnd.CenterX;
                mVec.Y = snd.CenterY - tnd.CenterY;

            }
            else
            {
                var newBnd = Bnd(acts);
                mVec.X = 0 - newBnd.X;
                mVec.Y = 0 - newBnd.Y;
            }
            foreach (var item in acts)
            {
                item.Move(mVec);
                item.SetBoundBoxes();
            }


            return acts;
        }

        /// <summary>
        /// Lays out the frame from (0,0) to (w,h) with lineW = AlignBoxHeight: four border lines, a
        /// line at lineW closing the bottom row, a divider at w/2 splitting that row, and a line at
        /// h - lineW closing the top row. With w=100, h=80 and lineW=10, the boxes are Customer PN
        /// (0,0,50,10), Vendor PN (50,0,50,10), Name (0,10,100,10) and Series (0,70,100,10), and
        /// the zone is (0,20,100,50). Tags are read by index 0 to 4, so the options must hold at
        /// least five.
        /// </summary>
        private Pair<IRectangle2D, List<IFigure>> MergeTemplateElements(double w, double h)
        {
            double x = 0;
            double r = w;
            double b = 0;
            double t = h;

            List<IFigure> elements = new List<IFigure>();

            // Because x is 0, this is half the width; it serves both as the divider's x and as
            // each bottom-row box's width.
            double hxt = ((r + x) / 2); // half x + t (lower line)
            double lineW = _tempOptions.AlignBoxHeight;

            elements.Add(new SegmentFigure(x, b, r, b) { Tag = _tempOptions.Tags[0] });
            elements.Add(new SegmentFigure(r, b, r, t) { Tag = _tempOptions.Tags[0] });
            elements.Add(new SegmentFigure(r, t, x, t) { Tag = _tempOptions.Tags[0] });
            elements.Add(new SegmentFigure(x, t, x, b) { Tag = _tempOptions.Tags[0] });

            elements.Add(new SegmentFigure(x, b + lineW, r, b + lineW) { Tag = _tempOptions.Tags[0] });

            elements.Add(new SegmentFigure(x + hxt, b, x + hxt, b + lineW) { Tag = _tempOptions.Tags[0] });

            elements.Add(new SegmentFigure(x, t - lineW, r, t - lineW) { Tag = _tempOptions.Tags[0] }); // top three line



            Rectangle2D oBnd = new Rectangle2D(0, 0, 0, 0);

            oBnd = new Rectangle2D(x, b, hxt, lineW);
            var customerCN = ABTF(oBnd, "Customer PN");
            customerCN.Tag = _tempOptions.Tags[3];
            elements.Add(customerCN); // customer part number

            oBnd = new Rectangle2D(x + hxt, b, hxt, lineW);
            var vendorCN = ABTF(oBnd, "Vendor PN");
            vendorCN.Tag = _tempOptions.Tags[4];
            elements.Add(vendorCN);  //  vendor part number

            // The name row sits directly above the bottom row, from lineW to 2·lineW; no segment
            // is drawn along its top.
            oBnd = new Rectangle2D(x, b + lineW, r - x, lineW);
            var nameF = ABTF(oBnd, "Name");
            nameF.Tag = _tempOptions.Tags[1];
            elements.Add(nameF); // name

            oBnd = new Rectangle2D(x, t - lineW, r - x, lineW);
            var seriesF = ABTF(oBnd, "Series");
            seriesF.Tag = _tempOptions.Tags[2];
            elements.Add(seriesF); // series



            // The zone starts above the name row and ends below the series row, hence three row
            // heights are taken from the height.
            double x0 = x;
            double y0 = b + lineW * 2;
            double wd = r - x;
            double hg = t - b - lineW * 3;
            var zone = new Rectangle2D(x0, y0, wd, hg);

            Pair<IRectangle2D, List<IFigure>> out0 = new Pair<IRectangle2D, List<IFigure>>(zone, elements);
            return out0;
        }

        /// <summary>
        /// Creates a label centred in oBnd: the text is placed at the box's lower-left, measured
        /// through the view, then moved by the difference of centres. The box corners are stored as
        /// AlignBoxX1/Y1 (left, bottom) and AlignBoxX2/Y2 (right, top).
        /// </summary>
        private AlignBoxTextFigure ABTF(Rectangle2D oBnd, string text)
        {
            var align = new AlignBoxTextFigure(text, new PointD(oBnd.Left, oBnd.Bottom),
                _tempOptions.AlignTextHeight) { AlignCategory = 5 };

            Rectangle2D txt = FigureItemUtil.GetTextBoundBox(align, _cadCon.View.ViewHandler);
            align.SetBoundBoxes(txt);
            Vector2D mVec = new Vector2D(oBnd.CenterX - txt.CenterX, oBnd.CenterY - txt.CenterY);
            align.Move(mVec);

            align.AlignBoxX1 = oBnd.X;
            align.AlignBoxY1 = oBnd.Y;
            align.AlignBoxX2 = oBnd.Right;
            align.AlignBoxY2 = oBnd.Top;
            return align;
        }

        /// <summary>
        /// Union of the figures' FitBox values as (left, bottom, width, height); an empty sequence
        /// gives a zero rectangle at the origin.
        /// </summary>
        private Rectangle2D Bnd(IEnumerable<IFigure> figures)
        {
            int count = figures.Count();
            if (count == 0) return new Rectangle2D(0, 0, 0, 0);

            var left = double.MaxValue;
            var right = double.MinValue;
            var top = double.MinValue;
            var bottom = double.MaxValue;
            foreach (var item in figures)
            {
                double l = item.FitBox.Left;
                double r = item.FitBox.Right;
                double b = item.FitBox.Bottom;
                double t = item.FitBox.Top;

                if (l < left) left = l;
                if (r > right) right = r;
                if (b < bottom) bottom = b;
                if (t > top) top = t;
            }
            return new Rectangle2D(left, bottom, right - left, top - bottom);
        }

        /// <summary>
        /// Rebuilds both dictionaries from scratch and skips nulls; for duplicate UniqueNames the
        /// first figure is kept. Texts without a template tag go into neither dictionary, so they
        /// do not count toward the symbol bounds.
        /// </summary>
        private void SortFigureElements(IEnumerable<IFigure> figures)
        {
            // output
            this.ExistTemplateFigures = new Dictionary<string, IFigure>();
            this.SymbolElementFigures = new Dictionary<string, IFigure>();

            foreach (var item in figures)
            {
                if (item == null) continue;

                if (this.IsContainsTemplate(item))
                {
                    if (!ExistTemplateFigures.ContainsKey(item.UniqueName))
                        ExistTemplateFigures.Add(item.UniqueName, item);
                }
                else
                {
                    if (item is IText) continue;
                    if (!SymbolElementFigures.ContainsKey(item.UniqueName))
                        SymbolElementFigures.Add(item.UniqueName, item);
                }
            }
        }

        /// <summary>
        /// Recurses into compound figures and returns true at the first matching child; a leaf
        /// matches when its Tag's string is one of the option tags.
        /// </summary>
        private bool IsContainsTemplate(IFigure f)
        {
            if (f == null) return false;

            if (f is ICompoundFigure group)
            {
                foreach (var child in group.Figures)
                {
                    if (IsContainsTemplate(child)) return true;
                }
            }
            else
            {
                if (f.Tag == null) return false;
                if (_tempOptions.ContainsTag(f.Tag.ToString())) return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Layout settings for the frame; the constructor fills them from SymbolDrawingSize and turns
    /// AutoSize on.
    /// </summary>
    public class CSTemplateOptions
    {
        public double MinWidth { get; set; }

        public double MinHeight { get; set; }

        public double AlignBoxHeight { get; set; }

        public double AlignTextHeight { get; set; }

        /// <summary>
        /// Order matters: MergeTemplateElements reads index 0 for lines, 1 for name, 2 for series,
        /// 3 for customer part number and 4 for vendor.
        /// </summary>
        public List<string> Tags { get; set; }

        /// <summary>
        /// When true, the frame size comes from BorderCalc using the minimum and the symbol size;
        /// when false, MinWidth and MinHeight are used unchanged.
        /// </summary>
        public bool AutoSize { get; set; }

        public CSTemplateOptions()
        {
            MinWidth = SymbolDrawingSize.MinWidth;
            MinHeight = SymbolDrawingSize.MinHeight;
            AlignBoxHeight = SymbolDrawingSize.BorderInterval;
            AlignTextHeight = SymbolDrawingSize.TxtHeight;

            this.Tags = SystemVarTags();

            this.AutoSize = true;
        }

        /// <summary>
        /// A null or empty value never matches, so untagged figures are not treated as template
        /// figures.
        /// </summary>
        public bool ContainsTag(string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (this.Tags.Contains(value)) return true;
            return false;
        }

        private List<string> SystemVarTags()
        {
            var sysArr = new List<string>()
            {
                CircuitDesignPackage.Setting.SystemVariables.SymTemplateLine.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.SymTemplateName.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.SymTemplateSeries.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.SymTemplateCustomPart.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.SymTemplateVendor.ToString()

            };
            return sysArr;
        }
    }
}
