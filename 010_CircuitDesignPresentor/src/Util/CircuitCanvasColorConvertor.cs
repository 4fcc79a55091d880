/*
 * Moves a circuit design's canvas to the user's color set and recolors figures whose current
 * colors come from the previous set. The user key is the one passed in or the project default, and
 * the previous set is the one passed in or the one named by the sheet's stored key. Do and DoOther
 * set the background, store the new key on the sheet and in the project setting, then give each
 * figure a SystemVariables key and map its stroke, fill and text colors from the old set to the
 * new one. Do also recolors the grid dots and figures that follow a schematic, while DoOther
 * recolors every figure without schematic lookup. Neither redraws; RenderAll does.
 */
namespace CircuitDesignPresentor.Util
{
    using CircuitDesignPresentor.ExtendFigure;
    using CircuitDesignPresentor.ExtendLayer;
    using CircuitDesignPresentor.Helper;
    using CircuitDesignPackage.Document;
    using System;
    using CircuitDesignPackage.Setting;
    using System.Collections.Generic;
    using ZenbeNex;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using System.Drawing;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPresentor.GraphicsConfig;
    using CommPackage;
    using CircuitDesignPresentor.Extend.SpecialPurpose;

    public class CircuitCanvasColorConvertor
    {
        private readonly ICircuitDesign _design;
        private readonly ProjectSetting _ps;
        /// <summary>
        /// Color set assumed to be applied now; it supplies the old colors that figure colors are
        /// compared against.
        /// </summary>
        private ColorSet _savedCS;
        private ColorSet _userCS;
        private string _userKey;

        public CircuitCanvasColorConvertor(ICircuitDesign design, string canversColorUserKey, ColorSet memColorSet = null)
        {
            _design = design;
            // A design without a project gets an empty setting here, but CanConvert still rejects
            // it, so Do and DoOther return false.
            if (design.Project == null) _ps = new ProjectSetting();
            else _ps = design.Project.Setting;
            _userKey = canversColorUserKey;
            _savedCS = memColorSet;
        }

        public bool Do()
        {
            if (!CanConvert) return false;

            // The previous set must be read from the sheet key before that key is overwritten a
            // few lines below.
            _userCS = FindSettings.ColorSet(_ps, CanversColorUserKey);
            if (_savedCS == null)
            {
                _savedCS = FindSettings.ColorSet(_ps, CanversColorDesignKey);
            }
            CadControl cad = _design.Presentor as CadControl;
            if (cad.FigureContainer == null) return false;
            cad.View.SurfaceColor = Color.FromArgb(_userCS.BackgroundColor);
            // The new key is stored before the later early returns, so it is recorded even when
            // the grid layer is missing or nothing needs recoloring.
            CanversColorDesignKey = CanversColorUserKey;
            _ps.DefaultColorSetKey = CanversColorUserKey;
            ILayer layer = cad.FigureContainer.GetLayer("CircuitGridLayer");

            if (layer == null) return false;
            CircuitGridLayer grLayer = layer as CircuitGridLayer;
            if (grLayer == null) return false;

            grLayer.PenColor = Color.FromArgb(_userCS.DotColor);

            // When both sets are equal, figures keep their colors and false is returned, although
            // the background and grid have already changed.
            if (_savedCS.Equals(_userCS)) return false;

            IEnumerable<IFigure> figs = cad.FigureContainer.AllFigures;
            string standardViewType = CircuitLayerCategory.StandardView.ToString();
            ILayer svLayer = _design.Presentor.FigureContainer.GetLayer(standardViewType);

            SchmConn sc = null;
            SystemVariables key;
            List<IFigure> follows;
            foreach (IFigure fig in figs)
            {
                if (fig.Category == CircuitFigureCategory.ExtendFigure) continue;
                sc = FindQueries.Schm(_design, fig);
                key = SystemVariableKey(fig, sc);
                // Figures that follow this schematic are colored with the owner's key, not one of
                // their own.
                follows = FindFollowFigures(svLayer, sc);
                foreach (IFigure f in follows)
                {
                    SetStyle(f, key);
                }
                SetStyle(fig, key);
            }

            return true;
        }

        public bool DoOther()
        {
            if (!CanConvert) return false;

            _userCS = FindSettings.ColorSet(_ps, CanversColorUserKey);
            if (_savedCS == null)
            {
                _savedCS = FindSettings.ColorSet(_ps, CanversColorDesignKey);
            }
            CadControl cad = _design.Presentor as CadControl;
            if (cad.FigureContainer == null) return false;
            cad.View.SurfaceColor = Color.FromArgb(_userCS.BackgroundColor);
            CanversColorDesignKey = CanversColorUserKey;
            _ps.DefaultColorSetKey = CanversColorUserKey;

            if (_savedCS.Equals(_userCS)) return false;

            IEnumerable<IFigure> figs = cad.FigureContainer.AllFigures;
            string standardViewType = CircuitLayerCategory.StandardView.ToString();
            ILayer svLayer = _design.Presentor.FigureContainer.GetLayer(standardViewType);

            SystemVariables key;
            foreach (IFigure fig in figs)
            {
                key = SystemVariableKey(fig, null);
                SetStyle(fig, key);
            }

            return true;
        }

        /// <summary>
        /// Resolves each follow-schematic id to a figure on the given layer; empty ids and ids with
        /// no figure are skipped, and a null connection gives an empty list.
        /// </summary>
        private List<IFigure> FindFollowFigures(ILayer lyr, SchmConn sc)
        {
            List<IFigure> result = new List<IFigure>();
            if (sc == null) return result;

            IFigure fig;
            foreach (KeyValuePair<string, string> kv in sc.FollowSchms)
            {
                if (string.IsNullOrEmpty(kv.Value)) continue;
                fig = CircuitFindHelper.FindFigure(_design, kv.Value, lyr);
                if (fig == null) continue;
                result.Add(fig);
            }

            return result;
        }

        /// <summary>
        /// Walks the connection chain to the schematic that sets the color key: a changeable symbol
        /// line goes to its parent, a circuit line to the first MatchIds entry that resolves, and a
        /// segment to the first attached segment that resolves. A broken chain yields
        /// (SystemVariables)(-1), whose ToString is "-1"; if neither color map has that key,
        /// ChangedColor uses the complementary-color fallback. Without a connection the figure
        /// itself is converted.
        /// </summary>
        private SystemVariables SystemVariableKey(IFigure f, SchmConn schm)
        {
            SchmConn sc = schm;

            if (sc != null)
            {
                if (sc.Type == (int)SchmType.SymbolChangeableLine) sc = FindQueries.Schm(_design, schm.ParentId);
                if (sc == null) return (SystemVariables)(-1);
                if (sc.Type == (int)SchmType.CircuitLine)
                {
                    foreach (KeyValuePair<string, string> kv in sc.MatchIds)
                    {
                        sc = FindQueries.Schm(_design, kv.Key);
                        if (sc != null) break;
                    }
                }
                if (sc == null) return (SystemVariables)(-1);
                if (sc.Type == (int)SchmType.CircuitSegment)
                {
                    foreach (string id in sc.AttachSegmentSchmIds)
                    {
                        sc = FindQueries.Schm(_design, id);
                        if (sc != null) break;
                    }
                }
                return FindSettings.SystemVariableConvertor(sc);
            }
            else return FindSettings.SystemVariableConvertor(f);
        }

        /// <summary>
        /// Recurses into compound children with the same key; children tagged as color block,
        /// sequence text, name text or circuit reference keep their colors.
        /// </summary>
        private void SetStyle(IFigure f, SystemVariables key)
        {
            if (f is IText) SetTextStyle(f, key);
            else SetFigureStyle(f, key);
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null)
            {
                string extendType;
                foreach (IFigure fig in cf.Figures)
                {
                    if (fig.Tag != null)
                    {
                        extendType = fig.Tag.ToString();
                        if (extendType == "[ColorBlock]") continue;
                        if (extendType == "[SqText]") continue;
                        if (extendType == "[NmText]") continue;
                        if (extendType == "CircuitReference") continue;
                    }
                    SetStyle(fig, key);
                }
            }
        }

        /// <summary>
        /// An empty result from ChangedColor leaves the text color unchanged, but back-filled text
        /// always gets the new background color.
        /// </summary>
        private void SetTextStyle(IFigure text, SystemVariables key)
        {
            IText t = text as IText;
            if (t == null) return;
            Color c = ChangedColor
                (
                _savedCS.TextColors,
                _userCS.TextColors,
                key.ToString(),
                t.FillColor
                );
            if (!c.IsEmpty) t.FillColor = c;
            BackFillTextFigure bt = text as BackFillTextFigure;
            if (bt == null) return;
            bt.BackgroundColor = Color.FromArgb(_userCS.BackgroundColor);
        }

        /// <summary>
        /// Stroke and fill are mapped separately through the line and fill maps, and either one can
        /// stay unchanged.
        /// </summary>
        private void SetFigureStyle(IFigure f, SystemVariables key)
        {
            Color c = ChangedColor
                (
                _savedCS.LineColors,
                _userCS.LineColors,
                key.ToString(),
                f.StrokeColor
                );
            if (!c.IsEmpty) f.StrokeColor = c;
            IFillFigure ff = f as IFillFigure;
            if (ff == null) return;
            c = ChangedColor
                (
                _savedCS.FillColors,
                _userCS.FillColors,
                key.ToString(),
                ff.FillColor
                );
            if (!c.IsEmpty) ff.FillColor = c;
        }

        /// <summary>
        /// Returns the new color or Color.Empty for "leave unchanged". If the key is missing from
        /// the new map, a complementary color against the new background is returned. If it is
        /// missing only from the old map, Empty is returned. In the symbol library module the new
        /// color is always returned. Otherwise the new color is returned only when the figure's
        /// color and the old mapped color fall in the same HSL class: with the old set red and the
        /// new set blue, a red stroke turns blue and a green stroke stays green.
        /// </summary>
        private Color ChangedColor(Dictionary<string, int> oldMap, Dictionary<string, int> newMap, string key, Color fColor)
        {
            if (!newMap.ContainsKey(key))
            {
                Color c = Color.FromArgb(_userCS.BackgroundColor);
                return CircuitDrawingColors.ApplyComplementaryColor(c, fColor);
            }
            Color nc = Color.FromArgb(newMap[key]);
            if (!oldMap.ContainsKey(key)) return Color.Empty;

            Color oc = Color.FromArgb(oldMap[key]);
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(Apps.App_ManageSymbolLibrary.ToString())) return nc;

            Color fclr = CircuitDrawingColors.ClassifyHSL(fColor);
            Color sclr = CircuitDrawingColors.ClassifyHSL(oc);
            if (fclr.Equals(sclr))
            {
                return nc;
            }
            return Color.Empty;
        }

        /// <summary>
        /// The color set key stored on the design's sheet; Do and DoOther overwrite it with the
        /// user key.
        /// </summary>
        private string CanversColorDesignKey
        {
            get { return _design.Sheet.CanvasColorKey; }
            set { _design.Sheet.CanvasColorKey = value; }
        }

        /// <summary>
        /// An explicit key from the constructor wins over the project default.
        /// </summary>
        private string CanversColorUserKey
        {
            get
            {
                if (!string.IsNullOrEmpty(_userKey)) return _userKey;
                return _ps.DefaultColorSetKey;
            }
        }

        private bool CanConvert
        {
            get
            {
                if (_design == null) return false;
                if (_design.Project == null) return false;
                if (_design.Project.Setting == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Redraws the whole view after a conversion; it does nothing when the design lacks a
        /// project or setting.
        /// </summary>
        public void RenderAll()
        {
            if (!CanConvert) return;
            _design.Presentor.View.RenderAll(false);
        }
    }
}
