/*
 * Recolors an open circuit design when its canvas color set changes: the background and grid dots
 * take the new set's colors, and figure strokes, fills and text are mapped from the old set to the
 * new one per system-variable key. The old set comes from the constructor or the key stored on the
 * sheet, the new set from an explicit key or the project default. Each Do variant writes the new
 * key back to the sheet and project setting, so a later run with the same key sees equal sets and
 * stops early; RenderAll redraws afterwards.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.ExtendLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor.Util
{
    public class CircuitCanvasColorConvertor
    {
        private readonly ICircuitDesign _design;
        private readonly ProjectSetting _ps;
        /// <summary>
        /// Colors the figures were last drawn with; when not supplied, Do loads it from the sheet's
        /// stored key.
        /// </summary>
        private ColorSet _savedCS;
        /// <summary>
        /// Target color set, reloaded on each Do call from CanversColorUserKey.
        /// </summary>
        private ColorSet _userCS;
        private string _userKey;
        public CircuitCanvasColorConvertor(ICircuitDesign design, string canversColorUserKey, ColorSet memColorSet = null)
        {
            _design = design;
            if (design.Project != null)
                _ps = design.Project.Setting;
            else 
                _ps = new ProjectSetting();
            _userKey = canversColorUserKey;
            _savedCS = memColorSet;
        }
        public bool Do()
        {
            if (!CanConvert) return false;

            _userCS = FindSettings.ColorSet(_ps, CanversColorUserKey);
            if (_savedCS == null)
            {
                _savedCS = FindSettings.ColorSet(_ps, CanversColorDesignKey);
            }
            var cad = _design.Presentor as ZenbeNex.CadControl;
            if (cad.FigureContainer == null) return false;
            cad.View.SurfaceColor = Color.FromArgb(_userCS.BackgroundColor);
            // The keys are written back before the grid layer is looked up, so they are updated
            // even when Do later returns false.
            CanversColorDesignKey = CanversColorUserKey;
            _ps.DefaultColorSetKey = CanversColorUserKey;

            var glyr = cad.FigureContainer.GetLayer("CircuitGridLayer");
            if (glyr == null) return false;
            var gl = glyr as CircuitGridLayer;
            if (gl == null) return false;
            gl.PenColor = Color.FromArgb(_userCS.DotColor);

            // Equal sets need no figure mapping; the background and grid are already updated, yet
            // false is returned.
            if (_savedCS.Equals(_userCS)) return false;

            var figures = cad.FigureContainer.AllFigures;
            var segKey = CircuitLayerCategory.SchmSegment.ToString();
            var lyr = _design.Presentor.FigureContainer.GetLayer(segKey);
            foreach (var f in figures)
            {
                // Port figures are skipped at top level here, unlike DoOther.
                if (f.Category == CircuitFigureCategory.ConnPortsFigure) continue;

                var sc = FindQueries.Schm(_design, f);
                var key = SystemVariableKey(f, sc);
                // Segments that follow this connection are found in the segment layer and take the
                // same key as the figure.
                var segs = FindFollowFigures(lyr, sc);
                foreach (var seg in segs)
                {
                    SetStyle(seg, key);
                }
                SetStyle(f, key);
            }
            return true;
        }

                public bool Do(bool FigureTranfer)
                {

                    if (!CanConvert) return false;

                    _userCS = FindSettings.ColorSet(_ps, CanversColorUserKey);
                    if (_savedCS == null)
                    {
                        _savedCS = FindSettings.ColorSet(_ps, CanversColorDesignKey);
                    }
                    var cad = _design.Presentor as ZenbeNex.CadControl;
                    if (cad.FigureContainer == null) return false;
                    cad.View.SurfaceColor = Color.FromArgb(_userCS.BackgroundColor);
                    CanversColorDesignKey = CanversColorUserKey;
                    _ps.DefaultColorSetKey = CanversColorUserKey;

                    var glyr = cad.FigureContainer.GetLayer("CircuitGridLayer");
                    if (glyr == null) return false;
                    var gl = glyr as CircuitGridLayer;
                    if (gl == null) return false;
                    gl.PenColor = Color.FromArgb(_userCS.DotColor);

                    if (_savedCS.Equals(_userCS)) return false;

                    var figures = cad.FigureContainer.AllFigures;
                    var segKey = CircuitLayerCategory.SchmSegment.ToString();
                    var lyr = _design.Presentor.FigureContainer.GetLayer(segKey);

                    // Same steps as Do, but the figure pass runs only when FigureTranfer is true;
                    // the method still returns true when it is false, as long as the sets differ.
                    if(FigureTranfer)
                    {
                        foreach (var f in figures)
                        {
                            if (f.Category == CircuitFigureCategory.ConnPortsFigure) continue;

                            var sc = FindQueries.Schm(_design, f);
                            var key = SystemVariableKey(f, sc);
                            var segs = FindFollowFigures(lyr, sc);
                            foreach (var seg in segs)
                            {
                                SetStyle(seg, key);
                            }
                            SetStyle(f, key);
                        }
                    }
                    return true;
                }
                /// <summary>
                /// Unlike Do, leaves the grid layer alone and recolors every figure, ports
                /// included, with a key taken from the figure itself rather than its connection,
                /// without touching follow segments.
                /// </summary>
                public bool DoOther()
                {
                    if (!CanConvert) return false;

                    _userCS = FindSettings.ColorSet(_ps, CanversColorUserKey);
                    if (_savedCS == null)
                    {
                        _savedCS = FindSettings.ColorSet(_ps, CanversColorDesignKey);
                    }
                    var cad = _design.Presentor as ZenbeNex.CadControl;
                    if (cad.FigureContainer == null) return false;
                    cad.View.SurfaceColor = Color.FromArgb(_userCS.BackgroundColor);
                    CanversColorDesignKey = CanversColorUserKey;
                    _ps.DefaultColorSetKey = CanversColorUserKey;

                    if (_savedCS.Equals(_userCS)) return false;

                    var figures = cad.FigureContainer.AllFigures;
                    var segKey = CircuitLayerCategory.SchmSegment.ToString();
                    var lyr = _design.Presentor.FigureContainer.GetLayer(segKey);
                    foreach (var f in figures)
                    {
                        var key = SystemVariableKey(f, null);
                        SetStyle(f, key);
                    }
                    return true;
                }
                private List<ZenbeNex.IFigure> FindFollowFigures(ZenbeNex.ILayer lyr, SchmConn sc)
        {
            var list = new List<ZenbeNex.IFigure>();
            if (sc == null) return list;
            foreach (var kv in sc.FollowSchms)
            {
                // Entries with empty values are skipped, and values that find no figure in the
                // layer are dropped.
                if (string.IsNullOrEmpty(kv.Value)) continue;
                var seg = CircuitFindHelper.FindFigure(_design, kv.Value, lyr);
                if (seg == null) continue;
                list.Add(seg);
            }
            return list;
        }
        private SystemVariables SystemVariableKey(ZenbeNex.IFigure f, SchmConn schm)
        {
            // Walks from the figure's connection to the one whose type decides its color: a marker
            // goes to its parent, a lead to the first MatchIds key that resolves, a port figure to
            // the first attached segment that resolves. The checks run in this order, so a marker
            // whose parent is a lead continues on to the lead's match.
            var sc = schm;
            if(sc != null) {
                if (sc.Type == CircuitFigureCategory.SchmMarker)
                    sc = FindQueries.Schm(_design, schm.ParentId);
                // Failure returns -1 cast to the enum; its ToString is "-1", which ChangedColor
                // looks up like any other key.
                if (sc == null) return unchecked((SystemVariables)(-1));
                if (sc.Type == CircuitFigureCategory.SchmLead)
                {
                    foreach (var kv in sc.MatchIds)
                    {
                        sc = FindQueries.Schm(_design, kv.Key);
                        // If every match fails, sc ends null and -1 is returned; an empty MatchIds
                        // leaves the lead itself.
                        if (sc != null) break;
                    }
                }
                if (sc == null) return unchecked((SystemVariables)(-1));
                if (sc.Type == CircuitFigureCategory.ConnPortsFigure)
                {
                    foreach (var kv in sc.AttachSegmentSchmIds)
                    {
                        sc = FindQueries.Schm(_design, kv);
                        if (sc != null) break;
                    }
                }
                return FindSettings.SystemVariableConvertor(sc);
            }
            else return FindSettings.SystemVariableConvertor(f);
        }
        private void SetStyle(ZenbeNex.IFigure f, SystemVariables key)
        {
            if (f is ZenbeNex.Kernel.IText)
            {
                SetTextStyle(f, key);
            }
            else
            {
                SetFigureStyle(f, key);
            }
            // Children of compound figures get the same key recursively, except those tagged with
            // the four markers below, which keep their colors.
            var fg = f as ZenbeNex.ICompoundFigure;
            if (fg != null)
            {
                foreach (var fidp in fg.Figures)
                {
                    if (fidp.Tag != null)
                    {
                        var tag = fidp.Tag.ToString();
                        if (tag == "[ColorBlock]") continue;
                        if (tag == "[SqText]") continue;
                        if (tag == "[NmText]") continue;
                        if (tag == "CircuitReference") continue;
                    }
                    SetStyle(fidp, key);
                }
            }
        }
        private void SetTextStyle(ZenbeNex.IFigure text, SystemVariables key)
        {
            var t = text as ZenbeNex.Kernel.IText;
            if (t == null) return;
            var c = ChangedColor(_savedCS.TextColors, _userCS.TextColors, key.ToString(), t.FillColor);
            // Color.Empty means leave the color; any other value, even a fully transparent one
            // from FromArgb, is applied.
            if (!c.IsEmpty) t.FillColor = c;

            var of = text as ZenbeNex.BackFillTextFigure;
            if (of == null) return;
            // Back-filled text always takes the new background color, whatever ChangedColor
            // returned.
            of.BackgroundColor = Color.FromArgb(_userCS.BackgroundColor);
        }
        private void SetFigureStyle(ZenbeNex.IFigure f, SystemVariables key)
        {
            var c1 = ChangedColor(_savedCS.LineColors, _userCS.LineColors, key.ToString(), f.StrokeColor);
            if (!c1.IsEmpty)
                f.StrokeColor = c1;

            var g = f as ZenbeNex.IFillFigure;
            if (g == null) return;
            // Fill is mapped separately from stroke, only for figures that have a fill.
            var c2 = ChangedColor(_savedCS.FillColors, _userCS.FillColors, key.ToString(), g.FillColor);
            if (!c2.IsEmpty)
                g.FillColor = c2;
        }
        /// <summary>
        /// Returns the new color, a derived color, or Color.Empty for no change. A key absent from
        /// the new set yields a color derived from the new background and the current color; a key
        /// present only in the new set yields no change.
        /// </summary>
        private Color ChangedColor(Dictionary<string, int> oldMap, Dictionary<string, int> newMap, string key, Color fColor)
        {
            if (!newMap.ContainsKey(key))
            {
                var c = Color.FromArgb(_userCS.BackgroundColor);
                return CircuitDrawingColors.ApplyComplementaryColor(c, fColor);
            }
            var valNew = Color.FromArgb(newMap[key]);
            if (!oldMap.ContainsKey(key)) return Color.Empty;
            var valOld = Color.FromArgb(oldMap[key]);
            // In the WiringHarnessEBOM module the new color is applied unconditionally.
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(CommPackage.Apps.WiringHarnessEBOM.ToString()))
                return valNew;
            // Otherwise the color changes only when the current color falls in the same HSL class
            // as the old set's color for the key: with an old red line color, a red figure takes
            // the new line color while a blue one keeps its color.
            var hlsCol = CircuitDrawingColors.ClassifyHSL(fColor);
            var hlsOp = CircuitDrawingColors.ClassifyHSL(valOld);
            if (hlsCol.Equals(hlsOp))
            {
                return valNew;
            }
            return Color.Empty;
        }
        /// <summary>
        /// Key of the set the sheet was last drawn with; each Do overwrites it with the new key.
        /// </summary>
        private string CanversColorDesignKey
        {
            get { return _design.Sheet.CanvasColorKey; }
            set { _design.Sheet.CanvasColorKey = value; }
        }
        private string CanversColorUserKey
        {
            get
            {
                // A null or empty explicit key falls back to the project default, which Do also
                // sets to this key.
                if (!string.IsNullOrEmpty(_userKey)) return _userKey;
                else return _ps.DefaultColorSetKey;
            }
        }

        private bool CanConvert
        {
            get
            {
                // Conversion needs a design whose project has a setting; RenderAll checks the
                // same.
                if (_design == null) return false;
                if (_design.Project == null) return false;
                if (_design.Project.Setting == null) return false;
                return true;
            }
        }
        public void RenderAll()
        {
            if (!CanConvert) return;
            // Call after Do, since the Do methods change colors without rendering.
            _design.Presentor.View.RenderAll(false);
        }
    }
}
