/*
 * Shows and applies stroke, fill and font settings for a selection of drawing figures inside a
 * property panel. Do takes the design and the selected figures, locates the enclosing
 * PnlPropertyMainTab, flattens the figures into GraphicInfo records (recursing into compound
 * figures after recomputing their arrow scales), merges those records into one that keeps only the
 * values they all share, and hosts either the text editor or the figure editor filled from it.
 * Save later asks the hosted editor whether anything changed, widens the selection with related
 * wire and offpage figures of category-5003 groups, picks a layer for each figure, rebuilds it
 * through PropertyUpdateFactory.UptFig and writes the editor values onto the figure it returns. Do
 * must run before Save, because Save relies on _design, _figures and the editor state that Do
 * sets.
 */
using CircuitDesignPackage.Document;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using LocalizationPackage;
using AccessConfigService;
using CommPackage;
using GuiLabs.Undo;
// using ZenbeNex.PresentorCompound; (no file declares this namespace)
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Implements IPropertyPnl through Do, Clear, IsChanged and Save, and hosts exactly one of its
    /// two editors at a time.
    /// </summary>
    public class PnlGraphicMainTab : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        private ICircuitDesign _design = null;
        /// <summary>
        /// Snapshot of the dictionary values taken in Do; FigureUpdate works on a copy of it, so
        /// this list keeps the original selection.
        /// </summary>
        private List<IFigure> _figures;
        /// <summary>
        /// Both editors are created once in the constructor and swapped in and out of Controls by
        /// Do; ChangeNewFigure reads the figure editor's color even while the text editor is the
        /// one shown.
        /// </summary>
        private PnlGraphicTextEditor _textEditor;
        private PnlGraphicFigureEditor _graphicEditor;
        private PnlPropertyMainTab _parent;
        /// <summary>
        /// Created lazily in ChangeNewFigure from the first styled compound child and then kept for
        /// the life of the panel, so later figures and later saves reuse it.
        /// </summary>
        private CircuitDesignPresentor.Controller.MFG.LeaderlineController lc;
        private System.ComponentModel.IContainer components = null;

        public PnlGraphicMainTab()
        {
            InitializeComponent();

            _textEditor = new PnlGraphicTextEditor();
            _graphicEditor = new PnlGraphicFigureEditor();
        }


        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            // Do returns false here, before _design or _figures are assigned, when the panel is
            // not placed inside a PnlPropertyMainTab.
            _parent = FindParent(this);
            if (_parent == null) return false;

            _design = design;
            // Dictionary keys make the entries distinct; the list follows the dictionary's
            // enumeration order.
            _figures = figures.Values.ToList();
            var figGraphicInfos = GetGraphicInfos(_figures);
            // GetGraphicInfos returns null for an empty selection or for a text figure that does
            // not implement IText.
            if (figGraphicInfos == null) return false;
            if (figGraphicInfos.Count == 0) return false;

            // 기존 복합 도형(문자 제외)에 아무 값을 할당 안했을때 터졌던 오류 때문에 이걸 확인
            GraphicInfo figInfo = IsSameGraphic(figGraphicInfos);

            // Only the chosen editor stays in Controls, which IsChanged relies on when it reads
            // Controls[0].
            this.Controls.Clear();
            // Type is true only when every merged record is text; because GetGraphicInfos drops
            // text records whenever any non-text record exists, a mixed selection always opens the
            // figure editor.
            if (figInfo.Type)
            {
                // 문자도형
                this.Controls.Add(_textEditor);
                _textEditor.Do(figInfo);
            }
            else
            {
                // 도형
                this.Controls.Add(_graphicEditor);
                _graphicEditor.Do(figInfo);
            }

            return true;
        }

        public void Clear()
        {

        }

        public bool IsChanged()
        {
            // Do puts the single hosted editor at index 0.
            Control control = Controls[0];

            if (control == null) return false;

            // The hosted control is recognised by comparing its Name with each editor's Name.
            if (control.Name == _graphicEditor.Name)
            {
                PnlGraphicFigureEditor city = control as PnlGraphicFigureEditor;
                return city.IsChanged();
            }
            else if (control.Name == _textEditor.Name)
            {
                PnlGraphicTextEditor city = control as PnlGraphicTextEditor;
                return city.IsChanged();
            }

            return false;
        }

        public void Save()
        {
            // Nothing is rebuilt when the hosted editor reports no change.
            if (!IsChanged()) return;
            FigureUpdate();

            // Etc actions are gathered after the figures are rebuilt; if the editor still reports
            // a change but no action was produced, the MenuStrings message is appended to the
            // application output.
            List<AbstractAction> actions = PropertyUpdateFactory.UptEtcActions();
            if (IsChanged() && actions.Count == 0) _design.App.AppendOutputTxt(MenuStrings.변경내용없음);
        }

        // 이미 PropertyUpdateFactory.UptFig()를 통해 그려져있는 변경된 도형과의 중복 그리기 가능성(그림자같은거 떠서 흔들리는 상황 발생 가능)
        // 이 상황 방지를 위해 Grouping된 도형들을 그외의 것들과는 구분지어야함
        // -8000 = Rectangle
        // -9996 = SymbolFigure의 ContactName : TextFigure(Name), WireFigure(UseedBox), 
        // -6000 = Symbol Hole
        // 800 = Symbolic WireSegment
        // 350 = WireSegment 
        // 5003 = BusBar, Leaderline등의 Group된 상황임.
        private void FigureUpdate()
        {
            // Working on a copy lets text figures be removed and group children be added without
            // altering _figures.
            List<IFigure> figCopy = _figures.ToList();
            List<IFigure> newFigs = new List<IFigure>();
            // withoutText is true only when every figure is text. Example: a selection of a
            // TextFigure and a line gives false, so the text is removed and only the line is
            // rebuilt; a selection of text figures alone keeps them all.
            bool withoutText = !figCopy.Any(f => !(f is BackFillTextFigure) && !(f is TextFigure));

            if (!withoutText) figCopy.RemoveAll(f => f is BackFillTextFigure || f is TextFigure);
            
            foreach (IFigure fig in figCopy) // 리턴해온 _figures 리스트의 길이가 2인 경우(버스바)
            {
                if (fig.Category != 5003) { } // Category Group이 아닐때 pass. Busbar의 경우 Group Category로.
                else
                {
                    // For a category-5003 group, the other children of its schematic parent are
                    // collected so they are restyled together with it.
                    List<IFigure> busbarChilds = FindWireSegmentFigs(_design, fig); // 버스바의 Child들을 찾아 리스트로 리턴. 1개라 버스탭
                    if (busbarChilds.Count() != 0) newFigs.AddRange(busbarChilds);
                }
            }
            if (newFigs.Count() != 0) figCopy.AddRange(newFigs); // 버스바가 있었을 경우 그래픽 인포에 추가함.

            // This second pass runs over the list already widened by the first, so sibling
            // segments of category 5003 that were just added also contribute their offpage
            // figures.
            newFigs = new List<IFigure>();
            foreach (IFigure fig in figCopy)
            {
                if (fig.Category != 5003) { }
                else
                {
                    List<IFigure> ocChilds = FindWireOffpageFigs(_design, fig);

                    if (ocChilds.Count() != 0) newFigs.AddRange(ocChilds);
                }
            }
            if (newFigs.Count() != 0) figCopy.AddRange(newFigs);


            // Distinct drops figures reached more than once, for example a selected segment that
            // also came back as a sibling, so UptFig runs only once for each figure.
            List<IFigure> updatedFigs = figCopy.Distinct().ToList();
            foreach (IFigure figure in updatedFigs)
            {
                // Figures of category 800 or -9996 are neither rebuilt nor restyled.
                if (figure.Category == 800) continue;
                else if (figure.Category == -9996) continue;
                
                ILayer layer = null;

                if (figure.Category == -9997 || figure.Category == -6000
                    || figure is TableFigure || (figure is RectangleFigure && figure.Category == -8000))
                {
                    // Symbol, TerminalBlock, Wiring Symbol(Busbar Symbol)
                    layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgLayoutDiagram.ToString());
                }
                else if (figure is BackFillTextFigure || figure is TextFigure)
                {
                    // A text figure gets an annotation layer only when it has a schematic
                    // connection; otherwise the layer stays null when it is passed to UptFig.
                    SchmConn conn = FindQueries.Schm(_design, figure);
                    if (conn != null)
                    {
                        // The active module name decides between the manufacturing annotation
                        // layer and the circuit annotation layer.
                        if (AccessConfiguration.ActiveModule == Apps.Mechanical.ToString())
                             layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgAnnotation.ToString());
                        else
                            layer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitAnnotation.ToString());
                    }
                }
                else
                {
                    // Other figures take their layer from the category string of the figure; an
                    // empty result leaves the layer null.
                    string layerGuid = AppHelper.GetLayerCategory(figure);
                    if (!string.IsNullOrEmpty(layerGuid)) layer = AppHelper.GetLayer(_design, layerGuid);
                }

                // Styling is applied to the figure that UptFig returns, not to the selected one; a
                // null result skips that figure.
                IFigure newfig = PropertyUpdateFactory.UptFig(_design, figure, layer, "");

                if (newfig == null) continue;
                ChangeNewFigure(newfig);
            }
        }

        /// <summary>
        /// Follows the FollowSchms of the segment's schematic connection and keeps the figures
        /// whose key contains OFFPAGE, with case ignored through ToUpper; the figure is looked up
        /// by the entry's value and added as FindFigure returns it. No connection gives an empty
        /// list.
        /// </summary>
        private List<IFigure> FindWireOffpageFigs(ICircuitDesign design, IFigure wireSegment)
        {
            var overlapOffpages = new List<IFigure>();
            var currConn = FindQueries.Schm(design, wireSegment);
            if (currConn == null) return overlapOffpages;

            foreach (var follow in currConn.FollowSchms)
            {
                if (!follow.Key.ToUpper().Contains("OFFPAGE")) continue;
                IFigure fig = design.Presentor.FigureContainer.FindFigure(follow.Value);
                overlapOffpages.Add(fig);
            }

            return overlapOffpages;
        }

        /// <summary>
        /// Returns the figures of every other child of the segment's parent connection, skipping
        /// the segment itself by UniqueName; the list is empty when the segment has no connection,
        /// when the parent is missing or when the parent has no children.
        /// </summary>
        private List<IFigure> FindWireSegmentFigs(ICircuitDesign design, IFigure wireSegment)
        {
            List<IFigure> overlapWires = new List<IFigure>();
            var currConn = FindQueries.Schm(design, wireSegment);
            if (currConn == null) return overlapWires;
            var parentConn = FindQueries.Schm(design, currConn.ParentId);

            if (parentConn == null || parentConn.ChildIds.Count() == 0) return new List<IFigure>();

            foreach (var child in parentConn.ChildIds)
            {
                if (wireSegment.UniqueName == child.Key) continue;

                IFigure fig = design.Presentor.FigureContainer.FindFigure(child.Key);
                overlapWires.Add(fig);
            }
            return overlapWires;
        }


        // 상위 패널(PnlPropertyMainTab) 찾기.
        private PnlPropertyMainTab FindParent(System.Windows.Forms.Control childCtrl)
        {
            // Walks up the Parent chain recursively and returns the nearest PnlPropertyMainTab,
            // counting the control itself, or null once the top is reached.
            if (childCtrl == null) return null;

            PnlPropertyMainTab pnl = childCtrl as PnlPropertyMainTab;

            if (pnl != null)
            {
                return pnl;
            }
            else if (childCtrl.Parent == null) return null;

            PnlPropertyMainTab findCtrl = FindParent(childCtrl.Parent);
            if (findCtrl != null) return findCtrl;
            return null;
        }

        /// <summary>
        /// Writes the editor values onto one rebuilt figure, choosing the branch by type: table,
        /// text, compound, then other figures. Thickness is read with float.Parse from the editor
        /// text in every non-text branch, and dash style is taken from the combo's EditValue.
        /// </summary>
        private void ChangeNewFigure(IFigure fig)
        {
            // An unset editor color (Color.Name is "0" for Color.Empty) keeps each figure's own
            // colors.
            bool setColor = _graphicEditor.ColorEdit.Color.Name != "0";
            if (fig is TableFigure)
            {
                TableFigure tFig = fig as TableFigure;
                if (setColor) tFig.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                if (setColor) tFig.StrokeColor = _graphicEditor.ColorEdit.Color;
                tFig.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
                tFig.StrokeDashStyle = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                // Only the SegmentFigure children of a table receive the table's stroke settings.
                foreach (IFigure f in tFig.Figures)
                {
                    if (f is SegmentFigure)
                    {
                        if (setColor) f.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                        if (setColor) f.StrokeColor = _graphicEditor.ColorEdit.Color;
                        f.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
                        f.StrokeDashStyle = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                    }
                }
            }
            else if (fig is BackFillTextFigure || fig is TextFigure)
            {
                TextFigure textFig = fig as TextFigure;
                string fontFamily = textFig.FontFamilyName;
                FontStyle fontFigStyle = textFig.FontStyle;
                // An empty font box keeps the figure's family, while the font style is always
                // taken from the editor.
                if (!string.IsNullOrEmpty(_textEditor.FontEdit.Text)) fontFamily = _textEditor.FontEdit.Text;
                fontFigStyle = _textEditor.GetFontStyle();
                textFig.SetFont(fontFamily, fontFigStyle);
                // An empty height is written back to the editor as "0", and a height of 0 keeps
                // the figure's current height.
                if (_textEditor.HeightEdit.Text == "") _textEditor.HeightEdit.Text = "0";
                float textHeight = float.Parse(_textEditor.HeightEdit.Text);
                if (textHeight != 0) textFig.Height = textHeight;
                // Unlike the other branches, text color is skipped by comparing with Color.Empty
                // rather than by the color's Name.
                if (_textEditor.ColorEdit.Color != Color.Empty) textFig.FillColor = _textEditor.ColorEdit.Color;

                // The bound boxes are recomputed through the view handler because font and height
                // may have changed.
                Rectangle2D txtBoundBox = FigureItemUtil.GetTextBoundBox(textFig, _design.Presentor.View.ViewHandler);
                textFig.SetBoundBoxes(txtBoundBox);
            }
            else
            if (fig is CompoundFigure)
            {
                CompoundFigure compFig = fig as CompoundFigure;
                // figScale receives the arrow size; alloneLeader is true only for the first
                // dimension arrow rebuilt in this compound.
                double figScale = 0;
                bool alloneLeader = true;

                // A missing tag becomes the string "null", so the Leaderline comparison below
                // still has a string to test.
                string figTag = (fig.Tag != null) ? fig.Tag.ToString() : "null";
                foreach (IFigure f in compFig.Figures)
                {
                    // Children carrying these four tags keep their own style.
                    if (f.Tag != null)
                        if (f.Tag.ToString() == "SymbolHoleNum" || f.Tag.ToString() == "SymbolHoleArea") continue;
                    if (f.Tag != null)
                        if (f.Tag.ToString() == "[ColorBlock]") continue;
                    if (f.Tag != null)
                        if (f.Tag.ToString() == "CircuitReference") continue;
                    if (f.Tag != null)
                        if (f.Tag.ToString() == "Twist") continue;

                    if (lc == null)
                    {
                        lc = new CircuitDesignPresentor.Controller.MFG.LeaderlineController(f);
                    } 
                    float figSize = float.Parse(_graphicEditor.ThicknessEdit.Text);
                    Color figColor = _graphicEditor.ColorEdit.Color;
                    DashStyle figDash = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                    // A thickness of 0 keeps each child's own thickness in compound figures,
                    // whereas the other branches write 0 as it is.
                    if (figSize == 0)
                    {
                        figSize = f.StrokeThickness;
                    }

                    // An unset editor color keeps each child's own stroke color.
                    if (!setColor)
                    {
                        figColor = f.StrokeColor;
                    }
                    f.StrokeStyle.Color = figColor;
                    f.StrokeColor = figColor;
                    f.StrokeThickness = figSize;
                    f.StrokeDashStyle = figDash;
                    

                    if (f is FillPolylineFigure)
                    {
                        FillPolylineFigure arrow = f as FillPolylineFigure;
                        arrow.FillColor = figColor;

                        string figScaleStr = _graphicEditor.ArrowSizeEdit.Text;
                        // A failed parse leaves figScale at 0, so the compound's scale factor is
                        // kept and used. Example: "1.5" sets ScaleFactor to 1.5; an empty box with
                        // ScaleFactor 2.1 passes 2.1 on.
                        double.TryParse(figScaleStr, out figScale);
                        if (figScale != 0) compFig.ScaleFactor = figScale;
                        else figScale = compFig.ScaleFactor;


                        // The arrowhead stroke is fixed at 1.2, the same size GetGraphicInfos
                        // reports for a FillPolylineFigure.
                        arrow.StrokeThickness = 1.2f;

                        if (string.Compare(figTag, "Leaderline") == 0) // 리더라인의 타입인 경우 수행함.
                        {
                            // The first child of the compound is read as the line segment that the
                            // arrow is computed from.
                            ILineSegment _lineSeg = compFig.Figures[0] as ILineSegment; // 리더라인에서 사용할 에로우 정보 계산
                            lc.UpdateArrow(arrow, figScale, _lineSeg);
                        }
                        else // 일반 다이멘션 arrow
                        {
                            _design.Presentor.View.AddHilightableFigures(new List<IFigure>() { compFig });

                            //벡터정보
                            ILineSegment dimSeg = compFig.Figures[0] as ILineSegment;

                            // The arrow is rebuilt from the first segment, and its points are
                            // saved into the existing arrow figure; only the first arrow gets
                            // alloneLeader as true.
                            FillPolylineFigure line = EditHelper.MakeDimensionArrow(_design.Presentor.View, dimSeg, alloneLeader, false);
                            arrow.Save(line);

                            alloneLeader = false;
                        }
                    }
                    else if (f is TextFigure)
                    {
                        if (setColor) (f as TextFigure).FillColor = _graphicEditor.ColorEdit.Color;
                    }
                }
            }
            else
            {
                IFigure figObj = fig as IFigure;

                // Filled circles and filled polylines receive the editor color as fill as well as
                // stroke.
                if (figObj is FillCircleFigure)
                {
                    // circle의 stroketype change
                    if (setColor)
                    {
                        figObj.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                        figObj.StrokeColor = _graphicEditor.ColorEdit.Color;
                        (figObj as FillCircleFigure).FillColor = _graphicEditor.ColorEdit.Color;
                    }
                    figObj.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
                    figObj.StrokeDashStyle = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                }
                else if (figObj is FillPolylineFigure)
                {
                    if (setColor)
                    {
                        figObj.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                        figObj.StrokeColor = _graphicEditor.ColorEdit.Color;
                        (figObj as FillPolylineFigure).FillColor = _graphicEditor.ColorEdit.Color;
                    }
                    figObj.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
                    figObj.StrokeDashStyle = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                }
                else
                {
                    if (setColor)
                    {
                        figObj.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                        figObj.StrokeColor = _graphicEditor.ColorEdit.Color;
                    }
                    figObj.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
                    figObj.StrokeDashStyle = (DashStyle)_graphicEditor.DashStyleCombo.EditValue;
                }

            }
        }

        /// <summary>
        /// Builds one record for each leaf figure; compound figures are expanded recursively and
        /// their children's records are appended.
        /// </summary>
        private List<GraphicInfo> GetGraphicInfos(List<IFigure> figs)
        {
            if (figs == null) return null;
            if (figs.Count == 0) return null;
            // Scale factors on compound figures at this level are recomputed before any of them
            // are read.
            FigureArrowScale(figs);

            List<GraphicInfo> graphicInfos = new List<GraphicInfo>();

            foreach (IFigure fig in figs)
            {
                GraphicInfo val = new GraphicInfo();

                if (fig is CompoundFigure)
                {
                    CompoundFigure comfig = fig as CompoundFigure;
                    // After the children are appended, every record gathered so far whose
                    // ArrowSize is 0 takes this compound's ScaleFactor, including records from
                    // figures earlier in the list.
                    graphicInfos.AddRange(GetGraphicInfos(comfig.Figures));

                    foreach (GraphicInfo info in graphicInfos)
                    {
                        if (info.ArrowSize == 0) info.ArrowSize = (float)comfig.ScaleFactor;
                    }
                }
                else if (fig is BackFillTextFigure || fig is TextFigure)
                {
                    IText txtFig = fig as IText;
                    if (txtFig == null) return null;

                    val.UniqueName = fig.UniqueName;
                    val.Color = txtFig.FillColor;
                    val.Size = (float)txtFig.Height;
                    val.Font.FontFamily = txtFig.FontFamilyName;
                    val.Font.FontStyle = txtFig.FontStyle;
                    val.Type = true;
                    val.Figure = fig;
                    graphicInfos.Add(val);
                }
                else
                {
                    val.UniqueName = fig.UniqueName;
                    val.Color = fig.StrokeColor;
                    val.FillColor = GetFillColor(fig);
                    val.Dashstyle = fig.StrokeDashStyle;
                    val.Figure = fig;
                    // ArrowColor copies the stroke color.
                    val.ArrowColor = fig.StrokeColor;


                    if (fig is FillPolylineFigure)
                    {
                        // A FillPolylineFigure reports a size of 1.2 whatever its stroke
                        // thickness, matching the fixed stroke that ChangeNewFigure gives
                        // arrowheads.
                        val.Size = 1.2f;
                    }
                    else
                    {
                        val.Size = fig.StrokeThickness;
                    }
                    graphicInfos.Add(val);
                }
            }

            // When at least one record is not text, all text records are removed, in line with
            // FigureUpdate, which drops text figures in the same case.
            bool anyTxt = graphicInfos.Any(i => !i.Type);
            if (anyTxt)
                graphicInfos.RemoveAll(x => x.Type);

            return graphicInfos;
        }

        /// <summary>
        /// Euclidean distance; for example, (0,0) to (3,4) gives 5.
        /// </summary>
        public double CalculateDistance(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Sets each compound figure's ScaleFactor from the length of its arrowhead's first edge
        /// divided by the reference length scale40.
        /// </summary>
        private void FigureArrowScale(List<IFigure> figures)
        {
            // 4.0scale의 화살촉 길이.
            double scale40 = 2.5358;


            foreach (IFigure fig in figures)
            {
                // 리더라인 그룹
                if (fig is CompoundFigure comfig)
                {
                    // Only the first FillPolylineFigure child is measured; compounds without one
                    // and non-compound figures are left unchanged, and nested compounds are
                    // handled when GetGraphicInfos recurses into them.
                    if (comfig.Figures.FirstOrDefault( fp => fp is FillPolylineFigure) is FillPolylineFigure figArrow)
                    {
                        //화살촉 시작점
                        double x1 = figArrow.GetPointX(0);
                        double y1 = figArrow.GetPointY(0);

                        //화살촉 끝점
                        double x2 = figArrow.GetPointX(1);
                        double y2 = figArrow.GetPointY(1);

                        double length = CalculateDistance(x1, y1, x2, y2);
                        // Rounded to two decimals; for example, a length of 5.0716 gives 5.0716 /
                        // 2.5358 = 2.0.
                        double newScale = Math.Round(length / scale40, 2); // 2.xscale or 1.xscale
                        comfig.ScaleFactor = newScale;
                    }
                }
            }
        }

        /// <summary>
        /// Merges the records into one: each value is copied from the first record only when all
        /// records agree on it, and is otherwise left at the default of a new GraphicInfo.
        /// </summary>
        private GraphicInfo IsSameGraphic(List<GraphicInfo> figGraphicInfos)
        {
            var gInfos = figGraphicInfos;
            GraphicInfo val = new GraphicInfo();
            // copyInfo is a snapshot taken before any removal; gInfos is the caller's own list, so
            // the removals below also shorten the list passed in.
            var copyInfo = new List<GraphicInfo>(gInfos);

            if (figGraphicInfos.Count == 0) return val;

            //Leaderline Text들 배제
            for (int i = copyInfo.Count - 1; i >= 0; i--)
            {
                // TextFig, Compound
                if (copyInfo[i].Figure is FillPolylineFigure && copyInfo[i].Figure.Category != 4000)
                {
                    // Arrowhead records, meaning FillPolylineFigure records whose category is not
                    // 4000, are left out of the color, size, font and dash comparisons.
                    gInfos.RemoveAt(i);
                    continue;
                }
            }

            // When every record was an arrowhead, the full snapshot is compared instead.
            if (gInfos.Count == 0) gInfos = copyInfo;

            // Colors are compared by their R, G and B channels only, so two colors that differ
            // only in alpha count as equal and the first one's color is taken.
            bool isSameColorR = gInfos.All(f => f.Color.R == gInfos.First().Color.R);
            bool isSameColorG = gInfos.All(f => f.Color.G == gInfos.First().Color.G);
            bool isSameColorB = gInfos.All(f => f.Color.B == gInfos.First().Color.B);
            bool isSameFillColorR = gInfos.All(f => f.FillColor.R == gInfos.First().FillColor.R);
            bool isSameFillColorG = gInfos.All(f => f.FillColor.G == gInfos.First().FillColor.G);
            bool isSameFillColorB = gInfos.All(f => f.FillColor.B == gInfos.First().FillColor.B);
            bool isSameSize = gInfos.All(f => f.Size == gInfos.First().Size);
            bool isSameFont = gInfos.All(f => f.Font.FontFamily == gInfos.First().Font.FontFamily);
            bool isSameFontStyle = gInfos.All(f => f.Font.FontStyle == gInfos.First().Font.FontStyle);
            bool isSameDash = gInfos.All(f => f.Dashstyle == gInfos.First().Dashstyle);
            // Arrow size is compared over the full snapshot, arrowheads included.
            bool isSameScale = copyInfo.All(f => f.ArrowSize == copyInfo.First().ArrowSize);
            // Type ends up true only when every compared record is text.
            bool isSameType = gInfos.All(f => f.Type == true);

            if (isSameScale) val.ArrowSize = copyInfo.First().ArrowSize;
            if (isSameColorR && isSameColorG && isSameColorB) val.Color = gInfos.First().Color;
            if (isSameFillColorR && isSameFillColorG && isSameFillColorB) val.FillColor = gInfos.First().FillColor;
            if (isSameSize) val.Size = gInfos.First().Size;
            if (isSameFont) val.Font.FontFamily = gInfos.First().Font.FontFamily;
            if (isSameFontStyle) val.Font.FontStyle = gInfos.First().Font.FontStyle;
            if (isSameDash) val.Dashstyle = gInfos.First().Dashstyle;
            if (isSameType) val.Type = true;

            return val;
        }

        /// <summary>
        /// Returns the fill color of the four filled figure types, and Color.Empty for any other
        /// figure.
        /// </summary>
        private Color GetFillColor(IFigure fig)
        {
            Color color = Color.Empty;

            if (fig is FillRectFigure) color = ((FillRectFigure)fig).FillColor;
            if (fig is FillCircleFigure) color = ((FillCircleFigure)fig).FillColor;
            if (fig is FillEllipseFigure) color = ((FillEllipseFigure)fig).FillColor;
            if (fig is FillPolylineFigure) color = ((FillPolylineFigure)fig).FillColor;

            return color;
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
