/*
 * Holds a drawing's default figures and its list of layers. It keeps side maps so a figure can be
 * found by unique name or by color-hash id (used for picking), along with named dash patterns, a
 * set of hidden figure names, and temporary pen-style overrides together with the styles they
 * replaced. When a view is present, AddFigure and InsertAt give a figure a color-hash id and
 * register it in the name map and the view's grouping. Lookups check this container's own maps
 * first and then ask each layer in list order. With a view, the container reserves one visible
 * figure layer in the view for itself and one more per added layer, and DeleteLayer removes the
 * matching view layer by index. After figures are loaded in bulk, as Copy does,
 * RestoreUniqueNameToFigureMap and RebuildColorHashs rebuild the lookup maps.
 */
namespace ZenbeNex
{
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.Drawing;
    using ZenbeNex.Kernel;
    using System.Xml.Serialization;
    using MsgPack.Serialization;
    using GuiLabs.Undo;
    using System.ComponentModel;
    using System.Collections;
    using Newtonsoft.Json;
    using ZenbeNex.View;
    using Lemonade;

    /// <summary>
    /// Only members marked JsonProperty are written: default figures, layers, dash patterns and
    /// hidden names. The name, color-hash and pen-style maps are not written, so after loading,
    /// FindFigure by name finds no default figure until RestoreUniqueNameToFigureMap runs.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class BasicFigureContainer : IFigureContainer, IDisposable, IDisplayOrder
    {
        /// <summary>
        /// Default figures in display order; SaveFigures and FigureList return this same list
        /// object.
        /// </summary>
        private List<IFigure> m_figures;
        /// <summary>
        /// Unique name to default figure only, not layer figures. AddPicking fills it when a view
        /// is present, and RestoreUniqueNameToFigureMap rebuilds it; when names repeat, the first
        /// figure stays mapped.
        /// </summary>
        private IDictionary<string, IFigure> m_dicFigures;
        /// <summary>
        /// Color-hash id to figure for default figures and all their nested compound children, read
        /// by FindFigure(int) for picking.
        /// </summary>
        private IDictionary<int, IFigure> m_colorHashToFigureMap;
        private IList<ILayer> m_layers;
        /// <summary>
        /// Named dash patterns; those added through AddDashPattern hold at least two values.
        /// </summary>
        private Dictionary<string, float[]> m_dicDashPatterns;
        /// <summary>
        /// Hidden figure names used as a set, with key and value the same name; DocumentArea skips
        /// these figures.
        /// </summary>
        private Dictionary<string, string> m_unVisibleFigureMap;
        /// <summary>
        /// The style each figure had before SetPenStyles changed it, keyed by unique name, so
        /// DeletePenStyle and ClearPenStyles can put it back.
        /// </summary>
        public Dictionary<string, PenStyle> m_orgPenStyleMap;
        /// <summary>
        /// Ids passed to SetPenStyles that currently carry an override, used as a set with value
        /// equal to key; children of a compound appear only in m_orgPenStyleMap.
        /// </summary>
        private Dictionary<string, string> m_currentPenStyleMap;
        /// <summary>
        /// May be null; then picking registration and view-layer bookkeeping are skipped, while
        /// SetDocumentInViewAreaFlag and RebuildColorHashs still read it.
        /// </summary>
        private readonly IView m_view;
        private bool m_isDocumentInViewArea;
        ActionManager m_actionManager = new ActionManager();
        private bool m_isDisposed = false;

        public BasicFigureContainer()
        {
            m_figures = new List<IFigure>();
            m_dicFigures = new Dictionary<string, IFigure>();
            m_dicDashPatterns = new Dictionary<string, float[]>();
            m_unVisibleFigureMap = new Dictionary<string, string>();
            m_currentPenStyleMap = new Dictionary<string, string>();
            m_orgPenStyleMap = new Dictionary<string, PenStyle>();
            m_layers = new List<ILayer>();
            m_colorHashToFigureMap = new Dictionary<int, IFigure>();
        }

        /// <summary>
        /// With a view, reserves one visible figure layer for the default figures; AddLayer adds
        /// one more for each layer.
        /// </summary>
        public BasicFigureContainer(IView view):this()
        {
            m_view = view;
            if (m_view != null)
                m_view.AddVisibleFigureLayer();
        }

        /// <summary>
        /// The finalizer path calls Dispose(false), which only marks the object disposed and leaves
        /// the collections alone.
        /// </summary>
        ~BasicFigureContainer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Needed after m_figures was replaced wholesale, as in deserialization or Copy. For
        /// duplicate names the earlier figure in display order stays mapped; each layer then
        /// rebuilds its own map.
        /// </summary>
        public void RestoreUniqueNameToFigureMap()
        {
            m_dicFigures.Clear();
            m_dicFigures = null;
            m_dicFigures = new Dictionary<string, IFigure>();
            foreach (IFigure f in m_figures)
            {
                if (!m_dicFigures.ContainsKey(f.UniqueName))
                {
                    m_dicFigures.Add(f.UniqueName, f);
                }
            }

            foreach (ILayer layer in m_layers)
            {
                layer.RestoreUniqueNameToFigureMap();
            }
        }

        /// <summary>
        /// Restarts the generator, so every default figure, nested children included, gets a fresh
        /// id from SetColorHashId: the map is empty, so no figure finds itself already mapped. Each
        /// figure is regrouped in the view, then layers rebuild theirs. Needs a non-null view.
        /// </summary>
        public void RebuildColorHashs()
        {
            m_view.ColorHashGenerator.Init();
            m_colorHashToFigureMap.Clear();
            m_colorHashToFigureMap = null;
            m_colorHashToFigureMap = new Dictionary<int, IFigure>();

            m_view.InitToGroupColorHashIds();

            foreach (IFigure f in this.DefaultFigures)
            {
                SetColorHashId(f);
                m_view.MapFigureToGroup(f);
            }
            foreach (ILayer layer in this.Layers)
            {
                layer.RebuildColorHashs();
            }
        }

        /// <summary>
        /// Sums default figures and each layer's TotalFigures; a null m_figures counts as zero.
        /// </summary>
        public int TotalFigures
        {
            get
            {
                int total = 0;
                if (m_figures != null)
                    total += m_figures.Count;
                foreach (ILayer layer in m_layers)
                {
                    total += layer.TotalFigures;
                }
                return total;
            }
        }

        /// <summary>
        /// A negative Order means unset and becomes count + 1, e.g. with 3 figures already present
        /// the new one gets 4. A non-negative Order is kept as given, even if another figure has
        /// it.
        /// </summary>
        public void AddFigure(IFigure f)
        {
            if (f.Order < 0)
            {
                int total = m_figures.Count;
                total++;
                f.Order = total;
            }

            m_figures.Add(f);
            AddPicking(f); 
        }

        /// <summary>
        /// The color-hash entry is dropped only when a view is present and the view's
        /// ToGroupColorHashIds does not hold the figure's id.
        /// </summary>
        public void DeleteFigure(IFigure f)
        {
            m_figures.Remove(f);
            m_dicFigures.Remove(f.UniqueName);
            RmvPicking(f);
        }

        /// <summary>
        /// Default figures take precedence: a name present both here and in a layer returns the
        /// default figure. Layers are searched in list order and the first match wins.
        /// </summary>
        public IFigure FindFigure(string id)
        {
            if (m_dicFigures.ContainsKey(id))
            {
                return m_dicFigures[id];
            }
            foreach (ILayer layer in Layers)
            {
                IFigure figure = layer.FindFigure(id);

                if (figure != null)
                    return figure;
            }
            return null;
        }

        /// <summary>
        /// Same order as the name lookup: this container's map first, then layers in list order.
        /// </summary>
        public IFigure FindFigure(int colorHash)
        {
            if (m_colorHashToFigureMap.ContainsKey(colorHash))
                return m_colorHashToFigureMap[colorHash];
            foreach (ILayer layer in Layers)
            {
                IFigure figure = layer.FindFigure(colorHash);

                if (figure != null)
                    return figure;
            }
            return null;
        }

        /// <summary>
        /// Returns this for a default figure; otherwise the first layer holding f, cast with as, so
        /// the result is null when that layer is not an IDisplayOrder or no layer holds f.
        /// </summary>
        public IDisplayOrder FindDisplayOrderContainer(IFigure f)
        {
            if (m_dicFigures.ContainsKey(f.UniqueName))
                return this;

            foreach (ILayer layer in Layers)
            {
                if (layer.Contains(f))
                    return layer as IDisplayOrder;
            }
            return null;
        }

        /// <summary>
        /// Lazy: default figures first, then each layer's figures in layer order, including hidden
        /// figures and non-editable layers; it is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<IFigure> AllFigures
        {
            get
            {
                foreach (IFigure figure in m_figures)
                {
                    yield return figure;
                }
                foreach (ILayer layer in m_layers)
                {
                    foreach (IFigure figure in layer.Figures)
                    {
                        yield return figure;
                    }
                }
            }
        }

        public IEnumerable<IFigure> DefaultFigures
        {
            // The live list, not a copy.
            get { return m_figures; }
        }

        /// <summary>
        /// Like AllFigures, but figures of layers whose CanEditFigure is false are left out;
        /// default figures are always included.
        /// </summary>
        public IEnumerable<IFigure> HitTestableFigures
        {
            get
            {
                foreach (IFigure figure in this.m_figures)
                {
                    yield return figure;
                }
                foreach (ILayer layer in m_layers)
                {
                    if (!layer.CanEditFigure)
                        continue;
                    foreach (IFigure figure in layer.Figures)
                    {
                        yield return figure;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when stored. An empty name, a null or one-value pattern, or an
        /// existing name gives false without overwriting, e.g. {4f} is rejected and {4f, 2f} is
        /// accepted.
        /// </summary>
        public bool AddDashPattern(string patternName, float[] pattern)
        {
            if (string.IsNullOrEmpty(patternName)) return false;
            if (pattern == null || pattern.Length < 2) return false;

            if (this.m_dicDashPatterns.ContainsKey(patternName))
                return false;

            this.m_dicDashPatterns.Add(patternName, pattern);

            return true;
        }

        /// <summary>
        /// Returns the stored array itself, so writing into it changes the pattern.
        /// </summary>
        public float[] GetDashPattern(string patternName)
        {
            if (string.IsNullOrEmpty(patternName)) return null;
            if (!this.m_dicDashPatterns.ContainsKey(patternName)) return null;

            return this.m_dicDashPatterns[patternName];
        }

        /// <summary>
        /// The setter swaps the list without touching the name or color-hash maps; call
        /// RestoreUniqueNameToFigureMap and RebuildColorHashs afterwards.
        /// </summary>
        [MessagePackMember(1)]
        [JsonProperty]
        public List<IFigure> SaveFigures
        {
            get
            {
                return m_figures;
            }
            set
            {
                m_figures = value;
            }
        }

        /// <summary>
        /// The setter replaces the list without adding or removing visible layers in the view.
        /// </summary>
        [MessagePackMember(2)]
        [JsonProperty]
        public IList<ILayer> Layers
        {
            get
            {
                return m_layers;
            }
            set { m_layers = value; }
        }

        /// <summary>
        /// Null or already listed layers give false. Otherwise the layer is appended and the view
        /// gains a visible layer, so the view holds one layer per layer plus the one from the
        /// constructor.
        /// </summary>
        public bool AddLayer(ILayer layer)
        {
            if (layer == null)
                return false;

            if (!m_layers.Contains(layer))
            {
                m_layers.Add(layer);
                if (m_view != null)
                {
                    m_view.AddVisibleFigureLayer();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches the first layer whose Name equals layerName exactly. Its index is read before
        /// removal so the view drops the visible layer at that same position.
        /// </summary>
        public bool DeleteLayer(string layerName)
        {
            ILayer existLayer = m_layers.Where(layer => layer.Name.Equals(layerName)).FirstOrDefault();
            if (existLayer == null)
                return false;
            int idx = m_layers.IndexOf(existLayer);
            if (m_view != null)
                m_view.RemoveVisibleFigureLayer(idx);

            var result = m_layers.Remove(existLayer);

            return result;
        }

        public ILayer GetLayer(string layerName)
        {
            // First layer with that exact name, or null.
            return m_layers.Where(layer => layer.Name.Equals(layerName)).FirstOrDefault();
        }

        [JsonProperty]
        [MessagePackMember(3)]
        public Dictionary<string, float[]> DashPatterns
        {
            get { return m_dicDashPatterns; }
            set { m_dicDashPatterns = value; }
        }

        /// <summary>
        /// Written to JSON but has no MessagePack member id, unlike the three members above.
        /// </summary>
        [JsonProperty]
        public Dictionary<string, string> UnvisibleFigureIds
        {
            get { return m_unVisibleFigureMap; }
            set { m_unVisibleFigureMap = value; }
        }

        /// <summary>
        /// Union of the FitBoxes of non-hidden figures in layers whose CanVisible is true and in
        /// the default figures, or null when no such figure exists. Layer lists are copied first
        /// and searched with layers before default figures.
        /// </summary>
        [XmlIgnore]
        public IMinMaxBox DocumentArea
        {
            get
            {
                IFigure documentFigure = null;
                List<List<IFigure>> allFigureList = new List<List<IFigure>>();

                foreach (ILayer layer in this.Layers)
                {
                    if (!layer.CanVisible)
                        continue;

                    if (layer.Figures != null)
                    {
                        allFigureList.Add(new List<IFigure>(layer.Figures));
                    }
                }

                if (m_figures != null)
                    allFigureList.Add(new List<IFigure>(m_figures));

                foreach (List<IFigure> figures in allFigureList)
                {
                    // Seeds the bounds with the first non-hidden figure found across the lists in
                    // their order.
                    documentFigure = figures.FirstOrDefault(fig => !this.UnvisibleFigureIds.ContainsKey(fig.UniqueName));
                    if (documentFigure != null)
                        break;
                }
                if (documentFigure == null)
                    return null;

                // The first figure not in UnvisibleFigureIds seeds the bounds. Only when every list holds at most one
                // figure does an empty fit box fall back to the visible box.
                IRectangle2D documentArea = documentFigure.FitBox;
                bool useVisiblebox = true;

                foreach (List<IFigure> figures in allFigureList)
                {
                    if (figures.Count > 1)
                    {
                        useVisiblebox = false;
                        break;
                    }
                }

                if (useVisiblebox && documentArea.IsEmpty)
                {
                    documentArea = documentFigure.VisibleBox;
                }

                // The loop below widens these edges with each non-hidden FitBox, the seed
                // included. E.g. boxes (0,0,10,5) and (-2,3,4,4) give X from -2 to 10 and Y from 0
                // to 7, passed as minX, maxX, minY, maxY.
                double LeftBottomX = documentArea.X;
                double RightUpX = documentArea.X + documentArea.Width;
                double LeftBottomY = documentArea.Y;
                double RightUpY = documentArea.Y + documentArea.Height;

                foreach (List<IFigure> figures in allFigureList)
                {
                    foreach (IFigure f in figures)
                    {
                        if (this.UnvisibleFigureIds.ContainsKey(f.UniqueName))
                        {
                            continue;
                        }

                        if (LeftBottomX > f.FitBox.X)
                            LeftBottomX = f.FitBox.X;
                        if (RightUpX < f.FitBox.X + f.FitBox.Width)
                            RightUpX = f.FitBox.X + f.FitBox.Width;
                        if (LeftBottomY > f.FitBox.Y)
                            LeftBottomY = f.FitBox.Y;
                        if (RightUpY < f.FitBox.Y + f.FitBox.Height)
                            RightUpY = f.FitBox.Y + f.FitBox.Height;
                    }
                }

                return new MinMaxBox(LeftBottomX, RightUpX, LeftBottomY, RightUpY);
            }
        }

        /// <summary>
        /// Maps the surface's pixel corners to world coordinates: pixel 0 and SurfaceWidth give
        /// left and right, SurfaceHeight and 0 give u and d. The rectangle uses u as its Y and d -
        /// u as its height. With no visible figure, the document counts as inside the view.
        /// </summary>
        public void SetDocumentInViewAreaFlag()
        {
            double l = m_view.ViewHandler.XPixelToPosition(0);
            double r = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth);
            double u = m_view.ViewHandler.YPixelToPosition(m_view.SurfaceHeight);
            double d = m_view.ViewHandler.YPixelToPosition(0);

            Rectangle2D viewArea = new Rectangle2D(l, u, r - l, d - u);
            IMinMaxBox docArea = this.DocumentArea;
            if (docArea == null)
            {
                this.IsDocumentInViewArea = true;
            }
            else
            {
                Rectangle2D docBox = new Rectangle2D(DocumentArea);
                this.IsDocumentInViewArea = viewArea.Contains(docBox);
            }
        }

        [XmlIgnore]
        public bool IsDocumentInViewArea
        {
            // Set only by SetDocumentInViewAreaFlag; stays false until that runs.
            get => m_isDocumentInViewArea;
            private set => m_isDocumentInViewArea = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ActionManager ActionManager
        {
            get { return m_actionManager; }
            set { m_actionManager = value; }
        }

        /// <summary>
        /// Empties figures, name map and layers. The color-hash map, dash patterns, hidden names,
        /// pen styles and the view's visible layers are left as they are.
        /// </summary>
        public void Clear()
        {
            m_figures.Clear();
            m_dicFigures.Clear();
            m_layers.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adding a name already present does nothing.
        /// </summary>
        public void AddUnvisibleFigure(string figureUniqueName)
        {
            if (!m_unVisibleFigureMap.ContainsKey(figureUniqueName))
            {
                m_unVisibleFigureMap.Add(figureUniqueName, figureUniqueName);
            }
        }

        public void DeleteUnvisibleFigure(string figureUniqueName)
        {
            if (m_unVisibleFigureMap.ContainsKey(figureUniqueName))
            {
                m_unVisibleFigureMap.Remove(figureUniqueName);
            }
        }

        public bool ContainsUnvisibleFigure(string figureUniqueName)
        {
            return m_unVisibleFigureMap.ContainsKey(figureUniqueName);
        }

        /// <summary>
        /// For each id, the figure is looked up in default figures, then layers; unknown ids are
        /// skipped. A plain figure always gets the new style, but its saved original is recorded
        /// only on the first override. A compound already in the current map is left unchanged.
        /// </summary>
        public void SetPenStyles(Dictionary<string, PenStyle> styles)
        {
            foreach (KeyValuePair<string, PenStyle> item in styles)
            {
                string id = item.Key;
                PenStyle penStyle = item.Value;

                IFigure figure = FindFigureInDepth(id);
                if (figure != null)
                {
                    ICompoundFigure compoundFigure = figure as ICompoundFigure;

                    // On the first override of a compound, each leaf with no saved style has its
                    // style saved and replaced. Leaves saved by an earlier call keep their present
                    // style.
                    if (!m_currentPenStyleMap.ContainsKey(id))
                    {
                        if (compoundFigure != null)
                        {
                            List<IFigure> figures = GetFiguresInCompoundFigureByRecursive(compoundFigure as IFigure);
                            foreach (IFigure f in figures)
                            {
                                string figureId = f.UniqueName;
                                PenStyle orgPenStyle = f.StrokeStyle;
                                if (!m_orgPenStyleMap.ContainsKey(figureId))
                                {
                                    m_orgPenStyleMap.Add(figureId, orgPenStyle);
                                    f.SetStrokeStyle(penStyle);
                                }
                            }
                        }
                        // Reached for both kinds of figure; for a plain figure StrokeStyle is read
                        // here, before the new style is applied below, so the saved value is the
                        // pre-override style.
                        AddPenStyle(id, figure.StrokeStyle);
                    }

                    if (compoundFigure == null)
                        figure.SetStrokeStyle(penStyle);
                }
            }
        }

        /// <summary>
        /// Flattens depth-first to leaves. A non-compound, or a compound with null Figures, yields
        /// itself; a compound with an empty Figures list yields an empty list.
        /// </summary>
        private List<IFigure> GetFiguresInCompoundFigureByRecursive(IFigure figure)
        {
            List<IFigure> result = new List<IFigure>();
            ICompoundFigure compoundFigure = figure as ICompoundFigure;
            if(compoundFigure == null || compoundFigure.Figures == null)
            {
                result.Add(figure);
            }
            else
            {
                foreach (IFigure child in compoundFigure.Figures)
                {
                    List<IFigure> empty = GetFiguresInCompoundFigureByRecursive(child);
                    result.AddRange(empty);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when the figure is not found or has no override. A compound's leaves that
        /// are not themselves listed overrides get their saved style back and are forgotten; leaves
        /// with their own override keep it.
        /// </summary>
        public bool DeletePenStyle(string figureId)
        {
            IFigure figure = FindFigureInDepth(figureId);
            if (figure == null)
                return false;
            if (!m_currentPenStyleMap.ContainsKey(figureId))
                return false;
            PenStyle orgPenStyle = m_orgPenStyleMap[figureId];

            figure.SetStrokeStyle(orgPenStyle);
            ICompoundFigure compoundFig = figure as ICompoundFigure;
            if(compoundFig != null)
            {
                List<IFigure> figures = GetFiguresInCompoundFigureByRecursive(compoundFig as IFigure);
                foreach (IFigure f in figures)
                {
                    if (m_currentPenStyleMap.ContainsKey(f.UniqueName))
                        continue;
                    PenStyle ps = m_orgPenStyleMap[f.UniqueName];
                    f.SetStrokeStyle(ps);
                    this.m_orgPenStyleMap.Remove(f.UniqueName);
                }
            }
            m_orgPenStyleMap.Remove(figureId);
            m_currentPenStyleMap.Remove(figureId);
            return true;
        }

        /// <summary>
        /// True only for a non-empty name among the default figures; layer figures give false.
        /// </summary>
        public bool ContainsDefaultLayer(string figureUniqueName)
        {
            if (string.IsNullOrEmpty(figureUniqueName))
                return false;
            return this.m_dicFigures.ContainsKey(figureUniqueName);
        }
        /// <summary>
        /// A compound's leaves get their saved style back; a leaf with no saved style gets a new
        /// PenStyle with white Color and FillColor. A plain figure gets its saved style back, and
        /// ids whose figure is gone are skipped. Both maps are then emptied.
        /// </summary>
        public void ClearPenStyles()
        {
            foreach (string id in m_currentPenStyleMap.Keys)
            {
                IFigure figure = FindFigureInDepth(id);

                ICompoundFigure compoundFigure = figure as ICompoundFigure;
                if (compoundFigure != null)
                {
                    List<IFigure> figures = GetFiguresInCompoundFigureByRecursive(compoundFigure as IFigure);
                    foreach (IFigure f in figures)
                    {
                        if (m_orgPenStyleMap.ContainsKey(f.UniqueName))
                        {
                            PenStyle orgPenStyle = m_orgPenStyleMap[f.UniqueName];
                            f.SetStrokeStyle(orgPenStyle);
                        }
                        else
                        {
                            PenStyle ps = new PenStyle();
                            ps.Color = Color.White;
                            ps.FillColor = Color.White;
                            f.SetStrokeStyle(ps);
                        }
                    }
                }
                else
                {
                    if (figure != null)
                    {
                        PenStyle orgPenStyle = m_orgPenStyleMap[id];
                        figure.SetStrokeStyle(orgPenStyle);
                    }
                }
            }
            m_orgPenStyleMap.Clear();
            m_currentPenStyleMap.Clear();
        }

        /// <summary>
        /// These properties return the live collections; Copy writes into a new container through
        /// them.
        /// </summary>
        public List<IFigure> FigureList { get { return m_figures; } }
        public IDictionary<string, IFigure> FigureMap { get { return m_dicFigures; } }
        public IDictionary<int, IFigure> ColorHashToFigureMap { get { return this.m_colorHashToFigureMap; } }
        public Dictionary<string, string> UnVisibleFigureMap { get { return m_unVisibleFigureMap; } }
        public Dictionary<string, string> CurrentPenStyleMap { get { return m_currentPenStyleMap; } }

        public Dictionary<string, PenStyle> PenStyleMap
        {
            get
            {
                return m_orgPenStyleMap;
            }
        }

        /// <summary>
        /// A snapshot of the present StrokeStyle of each overridden id still found; missing ids are
        /// left out.
        /// </summary>
        public Dictionary<string, PenStyle> CurrentPenStyles
        {
            get
            {
                Dictionary<string, PenStyle> result = new Dictionary<string, PenStyle>();
                foreach (string id in m_currentPenStyleMap.Keys)
                {
                    IFigure figure = this.FindFigure(id);
                    if (figure != null)
                    {
                        result.Add(id, figure.StrokeStyle);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Runs once: m_isDisposed is set on both paths. With disposing true, the collections and
        /// action manager are cleared and set to null, so members that use them cannot be called
        /// afterwards. Layers, the color-hash map and the view are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_isDisposed)
            {
                if (disposing)
                {
                    m_dicFigures.Clear();
                    m_dicFigures = null;
                    m_figures.Clear();
                    m_figures = null;
                    m_dicDashPatterns.Clear();
                    m_dicDashPatterns = null;
                    m_unVisibleFigureMap.Clear();
                    m_unVisibleFigureMap = null;
                    m_orgPenStyleMap.Clear();
                    m_orgPenStyleMap = null;
                    m_currentPenStyleMap.Clear();
                    m_currentPenStyleMap = null;
                    m_actionManager.Clear();
                    m_actionManager = null;
                }
            }
            m_isDisposed = true;
        }

        /// <summary>
        /// Overwrites any saved style already stored for the id.
        /// </summary>
        private void AddPenStyle(string id, PenStyle oldPenStyle)
        {
            if (!m_orgPenStyleMap.ContainsKey(id))
                m_orgPenStyleMap.Add(id, oldPenStyle);
            else
                m_orgPenStyleMap[id] = oldPenStyle;

            if (!m_currentPenStyleMap.ContainsKey(id))
                m_currentPenStyleMap.Add(id, id);
            else
                m_currentPenStyleMap[id] = id;
        }

        /// <summary>
        /// Searches default figures, then layers in order; the first match wins.
        /// </summary>
        private IFigure FindFigureInDepth(string id)
        {
            IFigure figure = this.FindFigure(id);
            if (figure == null)
            {
                foreach (ILayer layer in this.Layers)
                {
                    figure = layer.FindFigure(id);

                    if (figure != null)
                    {
                        break;
                    }
                }
            }
            return figure;
        }

        /// <summary>
        /// A figure whose HashId is not yet a key, or is the key of another figure, gets a new id
        /// from the generator. A figure already mapped under its id keeps it.
        /// </summary>
        private void SetColorHashId(IFigure f)
        {
            int prevHashId = f.HashId;
            if (!m_colorHashToFigureMap.ContainsKey(prevHashId) || m_colorHashToFigureMap[prevHashId] != f)
            {
                f.HashId = m_view.ColorHashGenerator.Generate();
                // Relies on the generator not returning an id already in the map, since
                // Dictionary.Add throws on a duplicate key.
                m_colorHashToFigureMap.Add(f.HashId, f);
            }
            else
            {
                m_colorHashToFigureMap[prevHashId] = f;
            }

            // Recurses so every nested figure is pickable under its own id.
            ICompoundFigure compoundFigure = f as ICompoundFigure;
            if (compoundFigure == null || compoundFigure.Figures == null)
                return;

            foreach (IFigure f2 in compoundFigure.Figures)
            {
                SetColorHashId(f2);
            }
        }

        /// <summary>
        /// Builds a container on cadView, which reserves its own visible layer. Figures are copied
        /// and added straight to the list, bypassing AddFigure, with name, category and tag carried
        /// over so name lookups match the source. Dash arrays are copied value by value.
        /// </summary>
        public BasicFigureContainer Copy(IView cadView)
        {
            BasicFigureContainer container = new BasicFigureContainer(cadView);
            List<IFigure> figures = container.FigureList;
            foreach (IFigure figure in this.m_figures)
            {
                IFigure newFigure = figure.Copy();
                newFigure.UniqueName = figure.UniqueName;
                newFigure.Category = figure.Category;
                newFigure.Tag = figure.Tag;

                figures.Add(newFigure);
            }

            foreach (var item in this.m_dicDashPatterns)
            {
                string key = item.Key;

                float[] pattens = item.Value;
                int length = pattens.Length;
                float[] newPattens = new float[length];
                for (int n = 0; n < length; n++)
                {
                    newPattens[n] = pattens[n];
                }

                container.DashPatterns.Add(key, newPattens);
            }

            DictionaryUtil.Copy(this.UnVisibleFigureMap, container.UnVisibleFigureMap);
            DictionaryUtil.Copy(this.PenStyleMap, container.PenStyleMap);
            DictionaryUtil.Copy(this.CurrentPenStyleMap, container.CurrentPenStyleMap);

            // Only layers that are DefaultLayer are copied, each rebound to cadView; other layer
            // types are not carried over.
            foreach (ILayer layer in this.Layers)
            {

                DefaultLayer defaLayer = layer as DefaultLayer;
                if (defaLayer != null)
                {
                    DefaultLayer newLayer = defaLayer.Copy();
                    newLayer.View = cadView;
                    container.AddLayer(newLayer);
                }
            }
            // Both maps are empty at this point because figures bypassed AddPicking; rebuilding
            // registers names and color-hash ids for the copied figures and layers.
            container.RestoreUniqueNameToFigureMap();
            container.RebuildColorHashs();

            // The constructor and AddLayer already added visible layers, so a CadControl's list is
            // reset. It gets one layer for the default figures when none remain, then one per
            // copied layer.
            CadControl cadControl = cadView as CadControl;
            if (cadControl != null)
            {
                cadControl.ClearVisibleFigureLayers();
                if (cadControl.NumberOfVisibleLayerCount == 0)
                {
                    cadControl.AddVisibleFigureLayer();
                }
                foreach (ILayer l in container.Layers)
                {
                    cadControl.AddVisibleFigureLayer();
                }
            }

            return container;
        }


        /// <summary>
        /// The helper decides whether the index is accepted; picking and the name map are updated
        /// only when it reports success.
        /// </summary>
        public bool InsertAt(int idx, IFigure f)
        {
            bool added = DisplayOrderHelper.InsertAt(m_figures, idx, f);
            if (!added)
                return false;
            AddPicking(f);
            return true;
        }

        /// <summary>
        /// Only the list changes; no color-hash id or name map entry is added.
        /// </summary>
        public void AddLast(IFigure f)
        {
            DisplayOrderHelper.AddLast(m_figures, f);
        }

        public IFigure GetLast()
        {
            IFigure result = DisplayOrderHelper.GetLast(m_figures);
            return result;
        }

        /// <summary>
        /// Only the list changes; the name and color-hash maps keep the figure.
        /// </summary>
        public bool RemoveAt(int idx)
        {
            bool result = DisplayOrderHelper.RemoveAt(m_figures, idx);
            return result;
        }

        /// <summary>
        /// The name is resolved with FindFigure, which can return a layer figure; the index is then
        /// whatever the helper reports for a figure outside m_figures.
        /// </summary>
        public int IndexOf(string id)
        {
            IFigure f = this.FindFigure(id);
            int result = DisplayOrderHelper.IndexOf(m_figures, f);
            return result;
        }

        public int IndexOf(IFigure f)
        {
            int result = DisplayOrderHelper.IndexOf(m_figures, f);
            return result;
        }

        public int FigureCount
        {
            get
            {
                int result = DisplayOrderHelper.FigureCount(m_figures);
                return result;
            }
        }

        /// <summary>
        /// Default figures first, then each layer that implements IDisplayOrder; other layers are
        /// skipped.
        /// </summary>
        public void Reorder(bool resort)
        {
            DisplayOrderHelper.Reorder(m_figures, resort);
            foreach (ILayer l in this.Layers)
            {
                IDisplayOrder d = l as IDisplayOrder;
                if (d != null)
                    d.Reorder(resort);
            }
        }

        /// <summary>
        /// When the generator is full, all ids are rebuilt first so this figure can get one. Text
        /// bound boxes are set using the view handler. A name already mapped keeps its first
        /// figure, while the list holds both.
        /// </summary>
        private void AddPicking(IFigure f)
        {
            if (m_view == null)
                return;
            if (m_view.ColorHashGenerator.Full)
                RebuildColorHashs();
            SetColorHashId(f);
            m_view.MapFigureToGroup(f);
            FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(f, m_view.ViewHandler);

            if (!m_dicFigures.ContainsKey(f.UniqueName))
                m_dicFigures.Add(f.UniqueName, f);
        }

        /// <summary>
        /// The color-hash entry is kept when the view's ToGroupColorHashIds holds the id; the group
        /// mapping is always released.
        /// </summary>
        private void RmvPicking(IFigure f)
        {
            if (m_view == null)
                return;
            if (!m_view.ToGroupColorHashIds.ContainsKey(f.HashId))
                m_colorHashToFigureMap.Remove(f.HashId);
            m_view.ReleaseMapFigureToGroup(f);
        }
    }
}
