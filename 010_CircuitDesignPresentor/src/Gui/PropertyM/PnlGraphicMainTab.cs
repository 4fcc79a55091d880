#region Imported Types
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace CircuitDesignPresentor.Gui.PropertyM
{
#if DUPLICATE_COPY // PnlGraphicMainTab builds from 051_CircuitDesignPresentor/src/Gui/PropertyM/PnlGraphicMainTab.cs
    public class PnlGraphicMainTab : XtraUserControl, IPropertyPnl
    {
        ICircuitDesign _design;
        List<IFigure> _figures;
        PnlGraphicTextEditor _textEditor;
        PnlGraphicFigureEditor _graphicEditor;
        PnlPropertyMainTab _parent;
        private System.ComponentModel.IContainer components = null;

        #region 생성

        public PnlGraphicMainTab()
        {
            InitializeComponent();
            _textEditor = new PnlGraphicTextEditor();           
            _graphicEditor = new PnlGraphicFigureEditor();
        }

        #endregion

        #region 자료 표시
        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            // The panel must sit under a PnlPropertyMainTab. Otherwise Do fails before touching
            // any state.
            _parent = FindParent(this);
            if (_parent == null) return false;
            
            _design = design;
            _figures = figures.Values.ToList();
            List<GraphicInfo> gInfos = GetGraphicInfos(_figures);

            if (gInfos == null) return false;
            if (gInfos.Count == 0) return false;
            GraphicInfo gInfo = IsSameGraphic(gInfos);
            // Controls are cleared only after the selection is validated, so a rejected selection
            // leaves the previous editor shown.
            this.Controls.Clear();

            if (gInfo.Type)
            {
                this.Controls.Add(_textEditor);
                _textEditor.Do(gInfo);
            }
            else
            {
                this.Controls.Add(_graphicEditor);
                _graphicEditor.Do(gInfo);
            }

            return true;
        }

        public void Clear()
        {
        }

        #endregion

        #region 자료 갱신
        public bool IsChanged()
        {
            // Only the first child is inspected, and the editor is recognised by its Name.
            Control control = this.Controls.Count > 0 ? this.Controls[0] : null;
            if (control == null) return false;

            if (control.Name == _graphicEditor.Name)
            {
                PnlGraphicFigureEditor gEditor = control as PnlGraphicFigureEditor;
                return gEditor.IsChanged();
            }
            else if (control.Name == _textEditor.Name)
            {
                PnlGraphicTextEditor gEditor = control as PnlGraphicTextEditor;
                return gEditor.IsChanged();
            }

            return false;
        }

        public void Save()
        {
            if (!IsChanged()) return;
            FigureUpdate();

            List<AbstractAction> actions = PropertyUpdateFactory.UptEtcActions();
            // When a change exists but no actions come back, the output notes that the design is
            // the same as before.
            if (IsChanged() && actions.Count == 0)
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.CheckerDesignSameAsBefore);
        }
        #endregion

        #region 지원 자료

        private void FigureUpdate()
        {
            List<IFigure> figs = _figures.ToList();
            // True only when every selected figure is text. In a mixed selection the text figures
            // are dropped, so only stroke style is written, matching the graphic-only editor that
            // GetGraphicInfos leads Do to show.
            bool isTextAndRect = !figs.Any(f => !(f is BackFillTextFigure) && !(f is TextFigure));
            if (!isTextAndRect)
                figs.RemoveAll(f => f is BackFillTextFigure || f is TextFigure);

            foreach (IFigure fig in figs)
            {
                ILayer layer = null;

                // These categories, tables, and rectangles of category -8000 are placed on the
                // ElecDesign layer whatever their kind.
                if (fig.Category == -9997 || fig.Category == -6000 ||
                       fig is TableFigure || (fig is RectangleFigure && fig.Category == -8000))
                {
                    layer = AppHelper.GetLayer(_design, MfgLayerCategory.ElecDesign.ToString());
                }
                else if (fig is BackFillTextFigure || fig is TextFigure)
                {
                    // Text changes layer only when a Schm is found for it; otherwise layer stays
                    // null when passed to UptFig.
                    SchmConn schm = FindQueries.Schm(_design, fig);
                    if (schm != null)
                    {                        
                        // The target text layer depends on the active module: the Manufacture
                        // module uses the Mfg text layer, and any other module uses the circuit
                        // text layer.
                        if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Manufacture.ToString())
                            layer = AppHelper.GetLayer(_design, MfgLayerCategory.Text.ToString());
                        else
                            layer = AppHelper.GetLayer(_design, CircuitLayerCategory.text.ToString());
                    }
                }
                else
                {
                    string layerName = AppHelper.GetLayerCategory(fig);
                    if (!string.IsNullOrEmpty(layerName))
                        layer = AppHelper.GetLayer(_design, layerName);
                }

                IFigure newFig = PropertyUpdateFactory.UptFig(_design, fig,layer, "");
                if (newFig == null) continue;

                // Style is applied to the figure returned by UptFig, not to the one from the
                // selection.
                ChangeNewFigure(newFig);
            }
        }

        /// <summary>
        /// Walks up the Parent chain, returning the first PnlPropertyMainTab found, including the
        /// control itself, or null at the top.
        /// </summary>
        private PnlPropertyMainTab FindParent(Control childCtrl)
        {
            if (childCtrl == null) return null;

            PnlPropertyMainTab parent = childCtrl as PnlPropertyMainTab;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                if (childCtrl.Parent == null) return null;
                PnlPropertyMainTab control = FindParent(childCtrl.Parent);
                if (control != null)
                    return control;
            }
            return null;
        }

        private void ChangeNewFigure(IFigure fig)
        {
            if (fig is TableFigure)
            {
                TableFigure table = fig as TableFigure;
                foreach (IFigure f in table.Figures)
                    ApplyStroke(f);
            }
            else if (fig is BackFillTextFigure || fig is TextFigure)
            {
                TextFigure text = fig as TextFigure;

                string fontFamily = text.FontFamilyName;
                FontStyle fStyle = text.FontStyle;
                // An empty font box keeps the current family, but the font style is always taken
                // from the editor.
                if (!string.IsNullOrEmpty(_textEditor.FontEdit.Text))
                    fontFamily = _textEditor.FontEdit.Text;
                fStyle = _textEditor.GetFontStyle();

                text.SetFont(fontFamily, fStyle);

                float height = float.Parse(_textEditor.HeightEdit.Text);
                // A height of 0 keeps the text's existing height.
                if(height != 0)
                    text.Height = height;

                // Color.Empty means no colour was chosen, so the fill is left unchanged.
                if (_textEditor.ColorEdit.Color != Color.Empty)
                    text.FillColor = _textEditor.ColorEdit.Color;

                //2014.11.17 TextBoundBox를 저장하지 않으면 MFG에서 텍스트 출력이 되지 않는다.
                Rectangle2D rect = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(text, _design.Presentor.View.ViewHandler);
                ((ZenbeNex.BaseFigure)text).SetBoundBoxes(rect);
            }
            else if (fig is CompoundFigure)
            {
                CompoundFigure comFig = fig as CompoundFigure;
                foreach (IFigure f in comFig.Figures)
                    ApplyStroke(f);
            }
            else
            {                
                ApplyStroke(fig);
            }
        }

        /// <summary>
        /// Gives the figure the editor's stroke colour, thickness and dash style.
        /// </summary>
        private void ApplyStroke(IFigure figure)
        {
            // Color.Empty means the selection's colours differ, so each keeps its own.
            if (_graphicEditor.ColorEdit.Color != Color.Empty)
            {
                figure.StrokeStyle.Color = _graphicEditor.ColorEdit.Color;
                figure.StrokeColor = _graphicEditor.ColorEdit.Color;
            }
            // ThicknessEdit must hold text that float.Parse accepts, or a FormatException is
            // thrown here.
            figure.StrokeThickness = float.Parse(_graphicEditor.ThicknessEdit.Text);
            figure.StrokeDashStyle = (System.Drawing.Drawing2D.DashStyle)_graphicEditor.DashStyleCombo.EditValue;
        }

        /// <summary>
        /// Returns null for a null or empty list. Compound figures are flattened recursively into
        /// their children's entries.
        /// </summary>
        private List<GraphicInfo> GetGraphicInfos(List<IFigure> figs)
        {
            if (figs == null) return null;
            if (figs.Count == 0) return null;

            List<GraphicInfo> gInfos = new List<GraphicInfo>();
            foreach (IFigure fig in figs)
            {
                GraphicInfo info = new GraphicInfo();
                if (fig is CompoundFigure)
                {
                    CompoundFigure comFig = fig as CompoundFigure;
                    gInfos.AddRange(GetGraphicInfos(comFig.Figures));
                }
                else if (fig is BackFillTextFigure || fig is TextFigure)
                {
                    IText text = fig as IText;
                    // A text figure without IText aborts the whole collection, and Do then returns
                    // false.
                    if (text == null) return null;

                    info.UniqueName = fig.UniqueName;
                    info.Color = text.FillColor;
                    info.Size = (float)text.Height;
                    info.Font.FontFamily = text.FontFamilyName;
                    info.Font.FontStyle = text.FontStyle;
                    info.Type = true;
                    info.Figure = fig;
                    gInfos.Add(info);
                }
                else
                {
                    info.UniqueName = fig.UniqueName;
                    info.Color = fig.StrokeColor;
                    info.FillColor = GetFillColor(fig);
                    info.Size = fig.StrokeThickness;
                    info.Dashstyle = fig.StrokeDashStyle;
                    info.Figure = fig;
                    gInfos.Add(info);
                }
            }

            // Despite its name, this is true when any graphic entry exists. Text entries are then
            // removed so that a mixed selection edits stroke style only.
            bool isText = gInfos.Any(i => i.Type == false);
            if (isText)
                gInfos.RemoveAll(x => x.Type == true);

            return gInfos;
        }

        /// <summary>
        /// Builds one GraphicInfo whose fields are set only where every entry agrees, and are left
        /// at their defaults otherwise. Colours are compared on R, G and B only, so two strokes
        /// differing just in alpha count as equal and take the first entry's colour.
        /// </summary>
        private GraphicInfo IsSameGraphic(List<GraphicInfo> figGraphicInfos)
        {
            bool colorR = figGraphicInfos.All(f => f.Color.R == figGraphicInfos.First().Color.R);
            bool colorG = figGraphicInfos.All(f => f.Color.G == figGraphicInfos.First().Color.G);
            bool colorB = figGraphicInfos.All(f => f.Color.B == figGraphicInfos.First().Color.B);
            bool fillColorR = figGraphicInfos.All(f => f.FillColor.R == figGraphicInfos.First().FillColor.R);
            bool fillColorG = figGraphicInfos.All(f => f.FillColor.G == figGraphicInfos.First().FillColor.G);
            bool fillColorB = figGraphicInfos.All(f => f.FillColor.B == figGraphicInfos.First().FillColor.B);
            // Size holds text height for text entries and stroke thickness for graphic ones.
            bool size = figGraphicInfos.All(f => f.Size == figGraphicInfos.First().Size);
            bool font = figGraphicInfos.All(f => f.Font.FontFamily == figGraphicInfos.First().Font.FontFamily);
            bool fontStyle = figGraphicInfos.All(f => f.Font.FontStyle == figGraphicInfos.First().Font.FontStyle);
            bool dashStyle = figGraphicInfos.All(f => f.Dashstyle == figGraphicInfos.First().Dashstyle);
            // Type ends up true only when every entry is text, which selects the text editor in
            // Do.
            bool Type = figGraphicInfos.All(f => f.Type == true);

            GraphicInfo gInfo = new GraphicInfo();
            if (colorR && colorG && colorB)
                gInfo.Color = figGraphicInfos.First().Color;
            if (fillColorR && fillColorG && fillColorB)
                gInfo.FillColor = figGraphicInfos.First().FillColor;
            if (size)
                gInfo.Size = figGraphicInfos.First().Size;
            if (font)
                gInfo.Font.FontFamily = figGraphicInfos.First().Font.FontFamily;
            if (fontStyle)
                gInfo.Font.FontStyle = figGraphicInfos.First().Font.FontStyle;
            if (dashStyle)
                gInfo.Dashstyle = figGraphicInfos.First().Dashstyle;
            if (Type)
                gInfo.Type = true;
            return gInfo;
        }

        /// <summary>
        /// Figures without a fill type yield Color.Empty.
        /// </summary>
        private Color GetFillColor(IFigure fig)
        {
            Color color = Color.Empty;
            if (fig is FillRectFigure) color = (fig as FillRectFigure).FillColor;
            if (fig is FillCircleFigure) color = (fig as FillCircleFigure).FillColor;
            if (fig is FillEllipseFigure) color = (fig as FillEllipseFigure).FillColor;
            if (fig is FillPolylineFigure) color = (fig as FillPolylineFigure).FillColor;
            return color;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
#endif

    /// <summary>
    /// Default font settings for new text: cyan Arial Regular, with the scale from app settings and
    /// a height of 0.
    /// </summary>
    public class TextFontInfo
    {
        private Color _color;
        private string _fontFamily;
        private FontStyle _fStyle;
        private double _scale;
        private double _height;

        #region Properties
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public string FontFamily
        {
            get { return _fontFamily; }
            set { _fontFamily = value; }
        }

        public FontStyle FontStyle
        {
            get { return _fStyle; }
            set { _fStyle = value; }
        }

        public double Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
        #endregion

        #region 생성자
        public TextFontInfo()
        {
            Color = Color.Cyan;
            FontFamily = "Arial";
            FontStyle = FontStyle.Regular;
            Scale = CircuitDesignPackage.CircuitAppSettings.TextScale;
            Height = 0d;
        }

        /// <summary>
        /// Copies every value from fi, which must not be null.
        /// </summary>
        public TextFontInfo(TextFontInfo fi)
        {
            Color = fi.Color;
            FontFamily = fi.FontFamily;
            FontStyle = fi.FontStyle;
            Scale = fi.Scale;
            Height = fi.Height;
        }
        #endregion
    }
}
