/*
 * Rebuilds a title-block template on the CAD canvas around the symbol figures. SortFigureElements
 * splits the input into figures already tagged as template parts and plain, non-text symbol
 * figures, keyed by UniqueName. FitToCenterTemplateFigures sizes a new template from the symbol
 * bounds, builds its lines and labelled texts in MergeTemplateElements, and moves the template so
 * its inner drawing area is centred on the symbols. UpdateActions turns this into undoable delete
 * and create actions for the canvas. Creator only returns the new figures and produces none while
 * template figures are present. Both clear the sorted dictionaries before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;

using GuiLabs.Undo;
using Lemonade.Mathmatics;

using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.Create.Symbol
{
    /// <summary>
    /// CommonShemaSymbol에 존재하던 CommonSchema Drawing을
    /// Presenter에서 생성하여 CadControl에 보여줌으로써 모델 뷰의 통합을 꾀한다.
    /// </summary>
    public class CSTemplateCreator
    {
        #region Field

        /// <summary>
        /// Source of the figure container, the selection service and the view handler used to
        /// measure text; every public method returns an empty list when it is null.
        /// </summary>
        private readonly CadControl _cadCon;
        private readonly CSTemplateOptions _tempOptions;
        
        /// <summary>
        /// Figures recognised as template parts by their Tag, keyed by UniqueName; UpdateActions
        /// deletes them before adding the new template.
        /// </summary>
        private Dictionary<string, IFigure> _existTemplateFigures;
        private Dictionary<string, IFigure> ExistTemplateFigures
        {
            get { return _existTemplateFigures; }
            set { _existTemplateFigures = value; }
        }
        /// <summary>
        /// Non-text figures that are not template parts, keyed by UniqueName; their combined bounds
        /// decide template size and position.
        /// </summary>
        private Dictionary<string, IFigure> _symbolElementFigures;
        private Dictionary<string, IFigure> SymbolElementFigures
        {
            get { return _symbolElementFigures; }
            set { _symbolElementFigures = value; }
        }

        #endregion

        #region Constructor

        public CSTemplateCreator(CadControl cadCon, CSTemplateOptions tempOptions)
        {
            _cadCon = cadCon;
            // Defaults are built first and replaced only when options are supplied, so
            // _tempOptions is never null.
            _tempOptions = new CSTemplateOptions();

            if (tempOptions != null)
            {
                _tempOptions = tempOptions;
            }
            
            ExistTemplateFigures = new Dictionary<string, IFigure>();
            SymbolElementFigures = new Dictionary<string, IFigure>();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Design을 참조하는 Figure를 정제하여 Template를 갱신한다.
        /// </summary>
        public List<AbstractAction> UpdateActions()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (_cadCon == null)
                return actions;

            // Works on the container's default figures, so both the old template and the symbols
            // are read from the live canvas.
            IFigureContainer container = _cadCon.FigureContainer;
            ZenbeNex.Controller.ISelectionService selectionSvc = _cadCon.SelectionService;
            IEnumerable<IFigure> figures = _cadCon.FigureContainer.DefaultFigures;
            if (figures == null)
                return actions;

            SortFigureElements(figures);

            List<IFigure> symbolCSFs = FitToCenterTemplateFigures(SymbolElementFigures.Values);
            if (symbolCSFs.Count == 0)
                return actions;

            //Clear Existing Templates
            foreach (KeyValuePair<string, IFigure> kv in ExistTemplateFigures)
            {
                // Deleting every old template figure before creating the new ones leaves a single
                // template on the canvas after the actions run.
                actions.Add(new DeleteFigureAction(kv.Value, container, selectionSvc, -1));
            }
            //Create New Templates
            foreach (IFigure newCSF in symbolCSFs)
            {
                actions.Add(new CreateFigureAction(newCSF, container, selectionSvc, -1));
            }

            // Both dictionaries are reset so a later call starts from the next canvas state only.
            ExistTemplateFigures = new Dictionary<string, IFigure>();
            SymbolElementFigures = new Dictionary<string, IFigure>();

            return actions;
        }

        /// <summary>
        /// cs template을 생성한다.
        /// </summary>
        public List<IFigure> Creator(IEnumerable<IFigure> symbols)
        {
            List<IFigure> actions = new List<IFigure>();

            if (_cadCon == null)
                return actions;

            // SortFigureElements fills both dictionaries from the given figures; any template part
            // among them makes this method return an empty list.
            SortFigureElements(symbols);

            if (ExistTemplateFigures.Count != 0)
                return actions;

            actions = FitToCenterTemplateFigures(SymbolElementFigures.Values);

            ExistTemplateFigures = new Dictionary<string, IFigure>();
            SymbolElementFigures = new Dictionary<string, IFigure>();

            return actions;
        }


        /// <summary>
        /// 도면 Drawing Boundary의 중심에 오도록 Offset 조정 (심볼 집합 자체가 Boundary가 됨)
        /// </summary>
        private List<IFigure> FitToCenterTemplateFigures(IEnumerable<IFigure> symbols)
        {
            // Result list; it is replaced by the template figures built in MergeTemplateElements.
            List<IFigure> csTemplate = new List<IFigure>();

            //Symbol Boundary
            Rectangle2D orgBnd = Bnd(symbols);

            //Template Boundary
            double tempWidth = _tempOptions.MinWidth;
            double tempHeight = _tempOptions.MinHeight;
            // With AutoSize the template may grow to fit the symbol bounds; otherwise the minimum
            // size is used as is.
            if (_tempOptions.AutoSize)
            {
                tempWidth = BorderCalc.CSTemplateWidth(_tempOptions.MinWidth, orgBnd.Width);
                tempHeight = BorderCalc.CSTemplateHeight(_tempOptions.MinHeight, orgBnd.Height);
            }
            Pair<IRectangle2D, List<IFigure>> tempBndInfo = MergeTemplateElements(tempWidth, tempHeight);
            csTemplate = tempBndInfo.SecondItem;

            //Offset
            Vector2D offset = new Vector2D(0, 0);
            // With symbols present, the offset centres the inner drawing area on the symbols:
            // symbols centred at (300, 200) and inner area centred at (50, 45) give offset (250,
            // 155).
            if (symbols.Count() > 0)
            {
                IRectangle2D tempBnd = tempBndInfo.FirstItem;
                offset.X = orgBnd.CenterX - tempBnd.CenterX;
                offset.Y = orgBnd.CenterY - tempBnd.CenterY;
            }
            else
            {
                // Without symbols, the offset moves the smallest Left and Bottom of the template
                // to the origin, so a template whose minimum corner is (0, 0) stays where it is.
                Rectangle2D tempBnd = Bnd(csTemplate);
                offset.X = 0 - tempBnd.X;
                offset.Y = 0 - tempBnd.Y;
            }
            foreach (IFigure csf in csTemplate)
            {
                csf.Move(offset);
                // Bound boxes are recomputed after the move.
                csf.SetBoundBoxes();
            }

            return csTemplate;
        }


        /// <summary>
        /// Len2160 rectangle과 AlignBoxText2160를 도면에 추가한다.
        /// </summary>
        private Pair<IRectangle2D, List<IFigure>> MergeTemplateElements(double w, double h)
        {
            // The template is built at the origin and is moved afterwards by
            // FitToCenterTemplateFigures.
            double x1 = 0;
            double x2 = w;
            double y1 = 0;
            double y2 = h;

            List<IFigure> addedFigures = new List<IFigure>();

            //Len2160 템플릿을 그린다.
            double midX = (x1 + x2) / 2;
            double alignBoxH = _tempOptions.AlignBoxHeight;
            // Every line takes Tags[0]; labels take Tags[1] to Tags[4], so Tags needs at least
            // five entries, which the default list provides.
            addedFigures.Add(new SegmentFigure(x1, y1, x2, y1) { Tag = _tempOptions.Tags[0] });
            addedFigures.Add(new SegmentFigure(x2, y1, x2, y2) { Tag = _tempOptions.Tags[0] });
            addedFigures.Add(new SegmentFigure(x2, y2, x1, y2) { Tag = _tempOptions.Tags[0] });
            addedFigures.Add(new SegmentFigure(x1, y2, x1, y1) { Tag = _tempOptions.Tags[0] });
            // Four lines draw the frame, then a line one band above the bottom edge, a divider
            // splitting that band in two, and a line one band below the top edge.
            addedFigures.Add(new SegmentFigure(x1, y1 + alignBoxH, x2, y1 + alignBoxH) { Tag = _tempOptions.Tags[0] });
            // Divider x is x1 + midX; with w = 100 and x1 = 0 this is 50, the middle of the band.
            addedFigures.Add(new SegmentFigure(x1 + midX, y1, x1 + midX, y1 + alignBoxH) { Tag = _tempOptions.Tags[0] });
            addedFigures.Add(new SegmentFigure(x1, y2 - alignBoxH, x2, y2 - alignBoxH) { Tag = _tempOptions.Tags[0] });

            Rectangle2D txtBnd = new Rectangle2D(0, 0, 0, 0);
            //상단 좌측 
            txtBnd = new Rectangle2D(x1, y1, midX, alignBoxH);
            AlignBoxTextFigure cusPN = ABTF(txtBnd, "Customer PN");
            cusPN.Tag = _tempOptions.Tags[3];
            addedFigures.Add(cusPN);

            //상단 우측
            txtBnd = new Rectangle2D(x1 + midX, y1, midX, alignBoxH);
            AlignBoxTextFigure venPN = ABTF(txtBnd, "Vendor PN");
            venPN.Tag = _tempOptions.Tags[4];
            addedFigures.Add(venPN);

            // Name fills the second band at full width and Series fills the band at the far edge.
            txtBnd = new Rectangle2D(x1, y1 + alignBoxH, (x2 - x1), alignBoxH);
            AlignBoxTextFigure name = ABTF(txtBnd, "Name");
            name.Tag = _tempOptions.Tags[1];
            addedFigures.Add(name);

            txtBnd = new Rectangle2D(x1, y2 - alignBoxH, (x2 - x1), alignBoxH);
            AlignBoxTextFigure series = ABTF(txtBnd, "Series");
            series.Tag = _tempOptions.Tags[2];
            addedFigures.Add(series);

            // The inner drawing area starts above the two label bands and is three band heights
            // shorter than the frame: w = 100, h = 80, band 10 gives (0, 20, 100, 50).
            double templateBndX = x1;
            double templateBndY = y1 + (alignBoxH * 2);
            double templateBndW = x2 - x1;
            double templateBndH = (y2 - y1) - (alignBoxH * 3);
            Rectangle2D correctedSymbolDrawingBnd = new Rectangle2D(templateBndX, templateBndY, templateBndW, templateBndH);

            Pair<IRectangle2D, List<IFigure>> templateInfo = new Pair<IRectangle2D, List<IFigure>>(correctedSymbolDrawingBnd, addedFigures);

            return templateInfo;
        }

        /// <summary>
        /// 정렬된 AlignBox가 배치된 Text를 생성한다.
        /// </summary>
        /// <param name="oBnd">정렬할 오브젝트의 Boundary</param>
        /// <param name="text">AlignBoxTemplate에 쓰일 Text</param>
        private AlignBoxTextFigure ABTF(Rectangle2D oBnd, string text)
        {
            // Creates the text at the box's Left and Bottom with the configured text height before
            // it is measured.
            AlignBoxTextFigure ret = new AlignBoxTextFigure(text, new PointD(oBnd.Left, oBnd.Bottom), _tempOptions.AlignTextHeight) { AlignCategory = 5 }; // 5: centred, as the 051 copy and GeometryHelper align box texts
            // The real text bounds come from the view handler, so the template depends on the
            // canvas view being available.
            Rectangle2D txtBnd = FigureItemUtil.GetTextBoundBox(ret, _cadCon.View.ViewHandler);
            ret.SetBoundBoxes(txtBnd);

            //중앙 정렬
            Vector2D moveOffset = new Vector2D(oBnd.CenterX - txtBnd.CenterX, oBnd.CenterY - txtBnd.CenterY);

            ret.Move(moveOffset);

            // The align box keeps the whole cell rectangle, not the measured text bounds.
            ret.AlignBoxX1 = oBnd.X;
            ret.AlignBoxY1 = oBnd.Y;
            ret.AlignBoxX2 = oBnd.Right;
            ret.AlignBoxY2 = oBnd.Top;

            return ret;
        }

        private Rectangle2D Bnd(IEnumerable<IFigure> figures)
        {
            // Empty input yields a zero rectangle at the origin, which FitToCenterTemplateFigures
            // uses for an empty symbol set.
            if (figures.Count() == 0)
                return new Rectangle2D(0, 0, 0, 0);

            // Start values are chosen so the first figure always replaces them; x1 and y2 track
            // the smallest Left and Bottom, x2 and y1 the largest Right and Top.
            double x1 = double.MaxValue;
            double x2 = double.MinValue;
            double y1 = double.MinValue;
            double y2 = double.MaxValue;
            double left, right, top, bottom;
            foreach (IFigure f in figures)
            {
                left = f.FitBox.Left;
                right = f.FitBox.Right;
                bottom = f.FitBox.Bottom;
                top = f.FitBox.Top;

                if (left < x1) x1 = left;
                if (right > x2) x2 = right;
                if (bottom < y2) y2 = bottom;
                if (top > y1) y1 = top;
            }

            // Example: fit boxes Left 0, Right 10, Bottom 0, Top 5 and Left 20, Right 30, Bottom
            // -5, Top 15 give (0, -5, 30, 20).
            return new Rectangle2D(x1, y2, x2 - x1, y1 - y2);
        }

        /// <summary>
        /// TemplateElement들은 Dictionary Key 생성시 UniqueName를 참조한다.
        /// </summary>
        private void SortFigureElements(IEnumerable<IFigure> figures)
        {
            // Both dictionaries are rebuilt on each call, so results never mix inputs from
            // different calls.
            ExistTemplateFigures = new Dictionary<string, IFigure>();
            SymbolElementFigures = new Dictionary<string, IFigure>();
            foreach (IFigure eachFigure in figures)
            {
                // Null entries are skipped.
                if (eachFigure == null)
                { }
                else if (IsContainsTemplate(eachFigure))
                {
                    // With a repeated UniqueName, the first figure seen is kept.
                    if (!ExistTemplateFigures.ContainsKey(eachFigure.UniqueName))
                        ExistTemplateFigures.Add(eachFigure.UniqueName, eachFigure);
                }
                else
                {
                    // Text figures that are not template parts are left out, so they neither
                    // affect the symbol bounds nor get moved.
                    IText tf = eachFigure as IText;
                    if (tf != null)
                        continue;
                    if (!SymbolElementFigures.ContainsKey(eachFigure.UniqueName))
                        SymbolElementFigures.Add(eachFigure.UniqueName, eachFigure);
                }
            }
        }

        /// <summary>
        /// CompoundFigure인 경우 Template가 아닌 자식을 포함여부로 판단한다.
        /// </summary>
        private bool IsContainsTemplate(IFigure f)
        {
            if (f == null)
                return false;

            // A compound figure counts as a template part when any leaf below it at any depth has
            // a matching tag; the compound's own Tag is not checked.
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null)
            {
                foreach (IFigure sub in cf.Figures)
                {
                    if (IsContainsTemplate(sub))
                        return true;
                }
            }
            else
            {
                if (f.Tag == null)
                    return false; //Tag가 없어 템플릿 여부 알 수 없음.
                // A leaf matches when its Tag as a string is in the options' tag list.
                if (_tempOptions.ContainsTag(f.Tag.ToString()))
                    return true; //Tag가 있고 일치하여 Template 포함 : true
            }

            return false;
        }

        #endregion
    }

    /// <summary>
    /// TemplateDrawing을 생성에 필요한 정보들
    /// </summary>
    public class CSTemplateOptions
    {
        /// <summary>
        /// 최소 크기
        /// </summary>
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }

        /// <summary>
        /// AlignBoxTemplate의 AlignBox Height,
        /// </summary>
        public double AlignBoxHeight { get; set; }

        /// <summary>
        /// AlignBoxTemplate의 AlignTest Height
        /// </summary>
        public double AlignTextHeight { get; set; }

        /// <summary>
        /// 각 Element가 지닐 Tag, Template 항목이 일치함을 보장받고 싶을 때.
        /// </summary>
        public List<string> Tags { get; set; }

        /// <summary>
        /// SymbolElement를 Boundary를 계산하여 밭아들일 것인지 여부.
        /// false 설정시 MinWidth 와 MinHeight의 값을 사용한다.
        /// </summary>
        public bool AutoSize { get; set; }

        /// <summary>
        /// Defaults come from SymbolDrawingSize, the tag list from system variables, and AutoSize
        /// is on.
        /// </summary>
        public CSTemplateOptions()
            : base()
        {
            MinWidth = SymbolDrawingSize.MinWidth;
            MinHeight = SymbolDrawingSize.MinHeight;
            AlignBoxHeight = SymbolDrawingSize.BorderInterval;
            AlignTextHeight = SymbolDrawingSize.TxtHeight;
            Tags = SystemVarTags();
            AutoSize = true;
        }


        public bool ContainsTag(string value)
        {
            // Null or empty values never match, even if the list holds an empty entry.
            if (string.IsNullOrEmpty(value))
                return false;

            if (Tags.Contains(value))
                return true;

            return false;
        }

        private List<string> SystemVarTags()
        {
            // The order matters: MergeTemplateElements reads these by index, 0 for the lines, then
            // Name, Series, Customer PN and Vendor PN.
            List<string> tags = new List<string>() {
                CircuitDesignPackage.Setting.SystemVariables.CSOLT.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.CSName.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.CSSeries.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.CSCustomerPN.ToString(),
                CircuitDesignPackage.Setting.SystemVariables.CSVendorPN.ToString() 
            };

            return tags;
        }
    }
}
