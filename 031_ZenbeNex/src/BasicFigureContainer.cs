/*
 * Holds a drawing's figures: a default list of figures plus a list of layers that each hold their
 * own figures. Around them it keeps lookup maps from unique name and from color hash, dash
 * patterns, hidden-figure ids and temporary pen-style overrides. Adding or inserting a figure
 * registers it through AddPicking, which gives it a color hash id from the view's generator, maps
 * it to a view group and records its unique name. The name and color-hash maps are not serialized,
 * and RestoreUniqueNameToFigureMap and RebuildColorHashs rebuild them from the figure lists.
 * Lookups search the default figures first and then each layer in list order.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace ZenbeNex
{
    // 도형 컨테이너
    // 일차적으로 편이를 위해서 BasicFigureContainer의 특성을 지닌다.
    [JsonObject(MemberSerialization.OptIn)]
    public class BasicFigureContainer : IFigureContainer,
                                        IDisposable,
                                        IDisplayOrder
    {
        //
        // 멤버 변수
        //
        #region Member Variables / Properties

        /// <summary>
        /// 실행취소 처리 관리자
        /// </summary>
        ActionManager m_actionManager = new ActionManager();

        /// <summary>
        /// Dispose 여부
        /// </summary>
        bool m_isDisposed = false;

        /// <summary>
        /// 도형 배열
        /// </summary>
        private List<IFigure> m_figures;

        /// <summary>
        /// 고유이름으로 도형을 찾기 위한 도형 맵
        /// </summary>
        IDictionary<string, IFigure> m_dicFigures;

        /// <summary>
        /// 컬러 <=> Figure 해쉬 맵
        /// </summary>
        IDictionary<int, IFigure> m_colorHashToFigureMap;

        /// <summary>
        /// 레이어 리스트
        /// </summary>
        IList<ILayer> m_layers;

        /// <summary>
        /// Named dash patterns. Each value is the float array given to AddDashPattern, which
        /// accepts only arrays of at least two entries.
        /// </summary>
        private Dictionary<string, float[]> m_dicDashPatterns;
        /// <summary>
        /// Set of hidden figures. Key and value are both the figure's unique name, and DocumentArea
        /// skips these names when it grows the extent.
        /// </summary>
        private Dictionary<string, string> m_unVisibleFigureMap;

        /// <summary>
        /// Pen style each figure had before SetPenStyles changed it, keyed by unique name. Compound
        /// figures add one entry per leaf figure as well as one for their own id.
        /// </summary>
        public Dictionary<string, PenStyle> m_orgPenStyleMap;

        /// <summary>
        /// Ids of figures whose pen style is overridden. Key and value are the same id, so the map
        /// works as a set.
        /// </summary>
        private Dictionary<string, string> m_currentPenStyleMap;

        /// <summary>
        /// Null when the parameterless constructor is used. AddPicking and RmvPicking then do
        /// nothing, but RebuildColorHashs and SetDocumentInViewAreaFlag use it without a check.
        /// </summary>
        private readonly IView m_view; // 도형을 복사할때 DefaultView 에 의한 NULL참조를 방지하기 위해 readonly 선언

        #endregion
        //
        // 생성자, 소멸자
        //
        #region ctor, dtor

        public BasicFigureContainer()
        {
            // Every collection starts empty, so the counting, search and copy members can run on a
            // new container without null checks.
            m_figures = new List<IFigure>();
            m_dicFigures = new System.Collections.Generic.Dictionary<string, IFigure>();
            m_dicDashPatterns = new Dictionary<string, float[]>();
            m_unVisibleFigureMap = new Dictionary<string, string>();
            m_currentPenStyleMap = new Dictionary<string, string>();
            m_orgPenStyleMap = new Dictionary<string, PenStyle>();
            m_layers = new List<ILayer>();
            m_colorHashToFigureMap = new System.Collections.Generic.Dictionary<int, IFigure>();
        }

        /// <summary>
        /// Each container made with a view adds one visible figure layer to that view for its
        /// default figures, and AddLayer adds one more per layer.
        /// </summary>
        public BasicFigureContainer(IView view)
            :this()
        {
            m_view = view;
            if(m_view != null)
                m_view.AddVisibleFigureLayer();
        }

        /// <summary>
        /// The finalizer passes false, so Dispose only sets the disposed flag and leaves the
        /// collections to the garbage collector.
        /// </summary>
        ~BasicFigureContainer()
        {
            Dispose(false);
        }
        #endregion

        //
        // 멤버함수
        //
        #region public member function

        public void RestoreUniqueNameToFigureMap()
        {
            // A new dictionary replaces the old one, so a reference handed out earlier by
            // FigureMap no longer sees later changes.
            m_dicFigures.Clear();
            m_dicFigures = null;
            m_dicFigures = new Dictionary<string, IFigure>();

            // If two default figures share a unique name, the one earlier in the list is kept.
            foreach (var figure in m_figures)
            {
                if (!m_dicFigures.ContainsKey(figure.UniqueName))
                {
                    m_dicFigures.Add(figure.UniqueName, figure);
                }
            }

            foreach (ILayer layer in this.m_layers)
            {
                // Each layer rebuilds its own name map, because FindFigure falls back to the
                // layers when a name is not found here.
                layer.RestoreUniqueNameToFigureMap();
            }
        }

        /// <summary>
        /// Resets the view's hash generator and group mapping, then gives every default figure, and
        /// every figure nested in a compound one, a fresh id. Each layer then rebuilds its own ids
        /// through the same shared generator. AddPicking calls this when the generator reports
        /// Full.
        /// </summary>
        public void RebuildColorHashs()
        {
            // 매핑 초기화
            m_view.ColorHashGenerator.Init();
            // Since the generator was just reset, every figure misses the map in SetColorHashId
            // and is given a newly generated id.
            m_colorHashToFigureMap.Clear();
            m_colorHashToFigureMap = null;
            m_colorHashToFigureMap = new Dictionary<int, IFigure>();

            // 색상 ID 그룹 다시 생성
            m_view.InitToGroupColorHashIds();

            foreach (var item in DefaultFigures)
            {
                // 색상 ID 생성 및 그룹 매핑
                SetColorHashId(item);
                m_view.MapFigureToGroup(item);
            }

            foreach (ILayer layer in this.Layers)
			{
                layer.RebuildColorHashs();
			}
        }

        /// <summary>
        /// Counts the default figures plus each layer's own TotalFigures. Two default figures and
        /// layers holding 3 and 0 give 5.
        /// </summary>
        public int TotalFigures
        {
            get
            {
                int num = 0;
                if (m_figures != null)
                    num += m_figures.Count;

                foreach (ILayer layer in m_layers)
                {
                    num += layer.TotalFigures;
                }

                return num;
            }
        }

        // 도형 추가
        public void AddFigure(IFigure f)
        {
            // A negative order means no order has been set yet, and the figure is placed one past
            // the current count. With 3 figures already stored, the new figure gets order 4.
            if (f.Order < 0)
            {
                int newOrder = m_figures.Count;
                ++newOrder;
                f.Order = newOrder;
            }

            m_figures.Add(f);

            // Registers the figure for color picking and name lookup. This happens only when the
            // container has a view.
            AddPicking(f);
        }

        // 도형 삭제
        public void DeleteFigure(IFigure f)
        {
            // Removes the name entry whether or not the figure was in the default list, then
            // releases its picking data.
            m_figures.Remove(f);
            m_dicFigures.Remove(f.UniqueName);

            RmvPicking(f);
        }

        // 도형 찾기
        public IFigure FindFigure(string id)
        {
            // Default figures take priority. A layer figure with the same unique name is found
            // only when no default figure uses it.
            if (m_dicFigures.ContainsKey(id))
            {
                return m_dicFigures[id];
            }
            else
            {
                foreach (ILayer layer in this.Layers)
                {
                    IFigure figure = layer.FindFigure(id);
                    if (figure != null)
                        return(figure);
                }
                return null;
            }
        }

        /// <summary>
        /// The local map holds only the hashes of default figures and their nested figures, so
        /// layer figures are found through each layer's own lookup.
        /// </summary>
        public IFigure FindFigure(int colorHash)
        {
            if (m_colorHashToFigureMap.ContainsKey(colorHash))
                return m_colorHashToFigureMap[colorHash];
            else
            {
                foreach (ILayer layer in this.Layers)
                {
                    IFigure figure = layer.FindFigure(colorHash);
                    if (figure != null)
                        return (figure);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the container itself for a default figure, otherwise the first layer that
        /// contains it. The result is null if the figure is in no list, or if that layer does not
        /// implement IDisplayOrder.
        /// </summary>
        public IDisplayOrder FindDisplayOrderContainer(IFigure f)
        {
            if (m_dicFigures.ContainsKey(f.UniqueName))
                return this;
            else
            {
                foreach (ILayer layer in Layers)
                {
                    if (layer.Contains(f))
                        return layer as IDisplayOrder;
                }

                return null;
            }
        }

        // 모든 도형순회
        public IEnumerable<IFigure> AllFigures
        {
            // Lazy iteration over default figures first, then each layer's figures in layer order.
            // Changing a list during iteration makes the List enumerator throw
            // InvalidOperationException.
            get
            {
                foreach (var figure in m_figures)
                {
                    yield return figure;
                }
                foreach (var layer in m_layers)
                {
                    foreach (var figure in layer.Figures)
                    {
                        yield return figure;
                    }
                }
                yield break;
            }
        }

        /// <summary>
        /// 기본유형의 도형 순회
        /// </summary>
        public IEnumerable<IFigure> DefaultFigures
        {
            get
            {
                return m_figures;
            }
        }

        /// <summary>
        /// 히트테스트가 가능한 도형 순회
        /// </summary>
        public IEnumerable<IFigure> HitTestableFigures
        {
            // Same order as AllFigures, but it leaves out layers whose CanEditFigure is false.
            // Default figures are always included.
            get
            {
                foreach (var figure in m_figures)
                {
                    yield return figure;
                }
                foreach (var layer in m_layers)
                {
                    if(!layer.CanEditFigure)
                        continue;

                    foreach (var figure in layer.Figures)
                    {
                        yield return figure;
                    }
                }
                yield break;
            }
        }


        // 파선 패턴 추가
        public bool AddDashPattern(string patternName, float[] pattern)
        {
            // Returns false when the name is null or empty, the pattern has fewer than two
            // entries, or the name is already used, so an existing pattern is never replaced.
            if (String.IsNullOrEmpty(patternName))
                return false;

            if (pattern == null || pattern.Length < 2)
                return false;

            if (m_dicDashPatterns.ContainsKey(patternName))
                return false;

            m_dicDashPatterns.Add(patternName, pattern);

            return true;
        }

        // 파선 패턴 검색
        public float[] GetDashPattern(string patternName)
        {
            // Returns the stored array itself, so changing its entries changes the pattern for
            // every user of this container.
            if (String.IsNullOrEmpty(patternName))
                return null;

            if (!m_dicDashPatterns.ContainsKey(patternName))
                return null;

            return(m_dicDashPatterns[patternName]);
        }

        /// <summary>
        /// Serialized member. The setter replaces the list without rebuilding the name or color
        /// maps, so the restore and rebuild methods have to run after loading.
        /// </summary>
        [MessagePackMember(1)]
        [JsonProperty]
        public List<IFigure> SaveFigures
        {
            get { return m_figures; }
            set { m_figures = value; }
        }

        [MessagePackMember(2)]
        [JsonProperty]
        public IList<ILayer> Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }

        /// <summary>
        /// A layer already in the list is rejected with false, and the view gets no extra visible
        /// layer. Each new layer adds one visible figure layer to the view.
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

        public bool DeleteLayer(string layerName)
        {
            // The first layer whose name matches is deleted. Its index is read before removal,
            // because the view's visible layers are removed by that same position.
            var layer = m_layers.Where(l => l.Name.Equals(layerName)).FirstOrDefault();
            if (layer == null)
                return false;

            int layerNo = m_layers.IndexOf(layer);
            if(m_view != null)
                m_view.RemoveVisibleFigureLayer(layerNo);
            return m_layers.Remove(layer);
        }

        public ILayer GetLayer(string layerName)
        {
            return m_layers.Where(layer => layer.Name.Equals(layerName)).FirstOrDefault();
        }

        [MessagePackMember(3)]
        [JsonProperty]
        public Dictionary<string, float[]> DashPatterns
        {
            get { return m_dicDashPatterns; }
            set { m_dicDashPatterns = value; }
        }
        [JsonProperty]
        public Dictionary<string, string> UnvisibleFigureIds
        {
            get { return m_unVisibleFigureMap; }
            set { m_unVisibleFigureMap = value; }
        }

        /// <summary>
        /// Covers the FitBox of every figure in visible layers and in the default list, as min/max
        /// values. It returns null when there is no figure.
        /// </summary>
        [XmlIgnore]
        public IMinMaxBox DocumentArea
        {
            get
            {
                IFigure fig = null;
                List<List<IFigure>> figureLists = new List<List<IFigure>>();

                foreach (ILayer layer in Layers)
                {
                    if (!layer.CanVisible)
                        continue;

                    if (layer.Figures != null)
                    {
                        figureLists.Add(new List<IFigure>(layer.Figures));
                    }
                }
                if (m_figures != null)
                    figureLists.Add(new List<IFigure>(m_figures));

                // The first figure of the first non-empty list seeds the box, so minimum and
                // maximum start from a real extent and not from zero.
                foreach (var figureList in figureLists)
                {
                    if (figureList.Count > 0)
                    {
                        fig = figureList[0];
                        break;
                    }
                }


                if (fig == null)
                    return null;

                ZenbeNex.Kernel.IRectangle2D box = fig.FitBox;
                
                // 1개의 도형만 있는 경우 fitBox 가 생성되지 않아서 void 가 되는 것 방어코드
                var hasNoFigure = true;
                foreach (var perLayerFigureList in figureLists)
                {
                    if (perLayerFigureList.Count > 1)
                    {
                        hasNoFigure = false;
                        break;
                    }
                }
                if (hasNoFigure && box.IsEmpty)
                {
                    box = fig.VisibleBox;
                }

                double minX = box.X;
                double maxX = box.X + box.Width;
                double minY = box.Y;
                double maxY = box.Y + box.Height;

                // Widens the bounds with each figure's FitBox. Boxes (0,0,10,5) and (20,-3,4,4)
                // give minX 0, maxX 24, minY -3, maxY 5.
                foreach (var figureList in figureLists)
                {
                    foreach (IFigure f in figureList)
                    {
                        if (UnvisibleFigureIds.ContainsKey(f.UniqueName))
                            continue;

                        if (minX > f.FitBox.X)
                            minX = f.FitBox.X;
                        if (maxX < f.FitBox.X + f.FitBox.Width)
                            maxX = f.FitBox.X + f.FitBox.Width;
                        if (minY > f.FitBox.Y)
                            minY = f.FitBox.Y;
                        if (maxY < f.FitBox.Y + f.FitBox.Height)
                            maxY = f.FitBox.Y + f.FitBox.Height;
                    }
                }
                return new MinMaxBox(minX, maxX, minY, maxY);
            }
        }

        /// <summary>
        /// Converts the corners of the drawing surface from pixels to document positions and tests
        /// whether the whole document area lies inside them. Pixel row 0 is the top and
        /// SurfaceHeight is the bottom.
        /// </summary>
        public void SetDocumentInViewAreaFlag()
        {
            var mostLeftXPosition = m_view.ViewHandler.XPixelToPosition(0);
            var mostRightXPosition = m_view.ViewHandler.XPixelToPosition(m_view.SurfaceWidth);
            var mostBottomYPosition = m_view.ViewHandler.YPixelToPosition(m_view.SurfaceHeight);
            var mostTopYPosition = m_view.ViewHandler.YPixelToPosition(0);

            // The rectangle is built from the bottom-left corner, with width right minus left and
            // height top minus bottom.
            var viewAreaPositionMinMax = new Rectangle2D(mostLeftXPosition, mostBottomYPosition, (mostRightXPosition - mostLeftXPosition), (mostTopYPosition - mostBottomYPosition));

            var documentArea = DocumentArea;
            if (documentArea == null)
            {
                // An empty document counts as inside the view.
                IsDocumentInViewArea = true;
                return;
            }
            var convertedDocumentArea = new Rectangle2D(DocumentArea);

            IsDocumentInViewArea = viewAreaPositionMinMax.Contains(convertedDocumentArea);
        }

        [XmlIgnore]
        public bool IsDocumentInViewArea
        {
            get;private set;
        }

        /// <summary>
        /// 실행취소 처리 관리자
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ActionManager ActionManager {
            get { return m_actionManager; }
            set { m_actionManager = value; }
        }

        /// <summary>
        /// Empties the default figures, the name map and the layer list only. The color-hash map,
        /// dash patterns, hidden ids and pen-style maps keep their entries.
        /// </summary>
        public void Clear()
        {
            m_figures.Clear();
            m_dicFigures.Clear();
            m_layers.Clear();
        }

        /// <summary>
        /// Releases the collections now and suppresses the finalizer, which would otherwise run
        /// Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adding a name that is already hidden has no effect, and deleting a name that is not
        /// hidden has no effect either.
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
            return (m_unVisibleFigureMap.ContainsKey(figureUniqueName));
        }

        /// <summary>
        /// Overrides the stroke style of each figure named in the dictionary, searching the default
        /// figures and then the layers. The first override for an id records the original styles so
        /// that DeletePenStyle and ClearPenStyles can put them back.
        /// </summary>
        public void SetPenStyles(System.Collections.Generic.Dictionary<string, PenStyle> styles)
        {
            foreach (var kv in styles)
            {
                string id = kv.Key;
                PenStyle style = kv.Value;

                
                var figure = FindFigureInDepth(id);
                if (figure != null)
                {
                    var compoundFigure = figure as ICompoundFigure;
                    // Only on the first override of this id are the original styles saved and the
                    // compound figure's leaf figures restyled. A compound figure that is already
                    // overridden is left as it is on later calls.
                    if (!m_currentPenStyleMap.ContainsKey(id))
                    {
                        if(compoundFigure != null)
                        {
                            var figures = GetFiguresInCompoundFigureByRecursive(compoundFigure as IFigure);

                            foreach (var ifigure in figures)
                            {
                                var ufigureId = ifigure.UniqueName;
                                var oldPenstyle = ifigure.StrokeStyle;

                                // A leaf whose original is already stored, for example through
                                // another compound figure, keeps its first original and is not
                                // restyled here.
                                if (!m_orgPenStyleMap.ContainsKey(ufigureId))
                                {
                                    m_orgPenStyleMap.Add(ufigureId, oldPenstyle);
                                    ifigure.SetStrokeStyle(style);
                                }
                            }
                        }
                        // Saves the figure's current style as its original and marks the id as
                        // overridden. The style of a plain figure is only changed after this, so
                        // the saved value is the real original.
                        AddPenStyle(id, figure.StrokeStyle);
                    }
                    // A plain figure takes the new style on every call, so calling again with an
                    // overridden id updates its style and keeps the first saved original.
                    if(compoundFigure == null)
                        figure.SetStrokeStyle(style);
                }
            }
        }

        /// <summary>
        /// Flattens a figure into its leaf figures, depth first. A plain figure, or a compound one
        /// with null Figures, returns only itself. For A{B, C{D,E}} the result is B, D, E. A
        /// compound figure with an empty Figures list returns an empty list.
        /// </summary>
        private List<IFigure> GetFiguresInCompoundFigureByRecursive(IFigure figure)
        {
            List<IFigure> figures = new List<IFigure>();

            var compoundFigure = figure as ICompoundFigure;

            if (compoundFigure == null || compoundFigure.Figures == null)
            {
                figures.Add(figure);
            }
            else
            {            
                foreach (var additionalFigure in compoundFigure.Figures)
                {
                    List<IFigure> subFigures = GetFiguresInCompoundFigureByRecursive(additionalFigure);
                    figures.AddRange(subFigures);
                }
            }

            return figures;
        }

        public bool DeletePenStyle(string figureId)
        {
            // 일단 컨테이너를 대상으로 얻어보고 없으면 컨테이너로 얻어
            var figure = FindFigureInDepth(figureId);

            if (figure == null) return false;
            // Only ids that were overridden through SetPenStyles can be restored, so for any other
            // id nothing changes and false is returned.
            if (!m_currentPenStyleMap.ContainsKey(figureId)) return false;
            
            // 먼저 figure 또는 도형컨테이너가 스스로 그리는 펜스타일을 바꾼다.
            var orgStyle = m_orgPenStyleMap[figureId];
            figure.SetStrokeStyle(orgStyle);

            var compoundFigure = figure as ICompoundFigure;
            if (compoundFigure != null)
            {
                var figures = GetFiguresInCompoundFigureByRecursive(compoundFigure as IFigure);

                // Each leaf gets its saved original back and its entry is removed, so a later
                // SetPenStyles records fresh originals.
                foreach (var ifigure in figures)
                {
                    var orgStyle1 = m_orgPenStyleMap[ifigure.UniqueName];
                    ifigure.SetStrokeStyle(orgStyle1);

                    m_orgPenStyleMap.Remove(ifigure.UniqueName);
                }
            }
            

            // Both entries for the id are removed last, so the figure counts as not overridden
            // only after all its styles are restored.
            m_orgPenStyleMap.Remove(figureId);
            m_currentPenStyleMap.Remove(figureId);

            return true;
        }

        /// <summary>
        /// Checks only the default figures' name map. Figures in layers return false.
        /// </summary>
        public bool ContainsDefaultLayer(string figureUniqueName)
        {
            if (string.IsNullOrEmpty(figureUniqueName))
                return false;

            return m_dicFigures.ContainsKey(figureUniqueName);
        }

        /// <summary>
        /// Puts every overridden figure back to its saved style, then empties both pen-style maps.
        /// </summary>
        public void ClearPenStyles()
        {
            foreach (var id in m_currentPenStyleMap.Keys)
            {
                var figure = FindFigureInDepth(id);
                var compoundFigure = figure as ICompoundFigure;
                if(compoundFigure != null)
                {
                    var figures = GetFiguresInCompoundFigureByRecursive(compoundFigure as IFigure);

                    foreach (var ifigure in figures)
                    {
                        // A leaf with no saved original is given a new PenStyle with white color
                        // and white fill.
                        if(m_orgPenStyleMap.ContainsKey(ifigure.UniqueName))
                        {
                            PenStyle orgStyle = m_orgPenStyleMap[ifigure.UniqueName];
                            ifigure.SetStrokeStyle(orgStyle);
                        }
                        else
                        {
                            var additionalPenstyle = new PenStyle();
                            additionalPenstyle.Color          = Color.White;
                            additionalPenstyle.FillColor      = Color.White;
                            ifigure.SetStrokeStyle(additionalPenstyle);
                        }
                    }
                }
                else
                {
                    // An id whose figure is no longer found is skipped. Its entries are still
                    // dropped when the maps are cleared below.
                    if (figure != null)
                    {
                        PenStyle orgStyle = m_orgPenStyleMap[id];
                        figure.SetStrokeStyle(orgStyle);
                    }
                }
            }
            m_orgPenStyleMap.Clear();
            m_currentPenStyleMap.Clear();
        }

 

        /// <summary>
        /// Returns the live default list, and Copy adds figures to it directly without registering
        /// them for picking.
        /// </summary>
        public List<IFigure> FigureList
        {
            get { return m_figures; }
        }

        public IDictionary<string, IFigure> FigureMap
        {
            get { return m_dicFigures; }
        }

        public IDictionary<int, IFigure> ColorHashToFigureMap
		{
			get { return m_colorHashToFigureMap; }
		}


        public Dictionary<string, string> UnVisibleFigureMap
        {
            get { return m_unVisibleFigureMap; }
        }

        public Dictionary<string, string> CurrentPenStyleMap
        {
            get { return m_currentPenStyleMap; }
        }

        public Dictionary<string, PenStyle> PenStyleMap
        {
            get { return m_orgPenStyleMap; }
        }

        /// <summary>
        /// Builds a new dictionary of the current stroke style of each overridden figure. Ids whose
        /// figure cannot be found are left out.
        /// </summary>
        public Dictionary<string, PenStyle> CurrentPenStyles
        {
            get
            {
                Dictionary<string, PenStyle> dic = new Dictionary<string, PenStyle>();
                foreach (var id in m_currentPenStyleMap.Keys)
                {
                    IFigure figure = FindFigure(id);
                    if (figure != null)
                    {
                        dic.Add(id, figure.StrokeStyle);
                    }
                }
                return dic;
            }
        }

        #endregion

        //
        // 기타 멤버 함수
        //
        #region Misc. member functions

        protected virtual void Dispose(bool disposing)
        {
            // Only the first call with disposing true clears and drops the collections. After
            // that, members that use them throw NullReferenceException.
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
        /// Overwrites an existing entry, so this call always records the style passed in as the
        /// id's original.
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
        /// FindFigure already searches the layers, so the loop here only looks at the layers a
        /// second time when nothing was found.
        /// </summary>
        private IFigure FindFigureInDepth(string id)
        {
            IFigure figure = FindFigure(id);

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

        private void SetColorHashId(IFigure f)
        {
            // The id already stored on the figure is tested against the map, so a figure keeps a
            // valid id when it is registered again.
            int hashId = f.HashId;

            // A HashId not yet in the map, or held by another figure, gets a fresh id from the
            // generator. A HashId already mapped to this figure keeps its value.
            if (!m_colorHashToFigureMap.ContainsKey(hashId) || m_colorHashToFigureMap[hashId] != f)
            {
                f.HashId = m_view.ColorHashGenerator.Generate();

                m_colorHashToFigureMap.Add(f.HashId, f);
            }
            else
            {
                m_colorHashToFigureMap[hashId] = f;
            }


            var compoundFigure = f as ICompoundFigure;

            if (compoundFigure == null || compoundFigure.Figures == null)
            {
                return;
            }

            // Nested figures of a compound figure each get their own id, so a pick on any part of
            // it can be resolved through FindFigure(int).
            foreach (var additionalFigure in compoundFigure.Figures)
            {
                SetColorHashId(additionalFigure);
            }
        }

        /// <summary>
        /// Deep copy bound to another view. Figures go straight into the new list, then the name
        /// and color maps are rebuilt in one pass at the end, so the new view's generator issues
        /// every id.
        /// </summary>
        public BasicFigureContainer Copy(IView cadView)
        {
            BasicFigureContainer newContainer = new BasicFigureContainer(cadView);
            List<IFigure> newFigures = newContainer.FigureList;
            foreach (var f in m_figures)
            {
                // 도형 카피할 때 CompoundFigure 카피 유실 문제의 해결부분
                IFigure newFigure = f.Copy();
                
                // The figure's Copy result is given the original's unique name, category and tag,
                // so name lookups, hidden ids and pen-style maps copied below still match the new
                // figures.
                newFigure.UniqueName = f.UniqueName; // 재조합을 해줘야 한다.
                newFigure.Category   = f.Category;
                newFigure.Tag        = f.Tag; // 카피본에게 부여된 수주품번
                newFigures.Add(newFigure);
            }
            
            foreach (KeyValuePair<string, float[]> dashPattern in m_dicDashPatterns)
            {
                var key = dashPattern.Key;
                var val = dashPattern.Value;
                // Copies each pattern element by element, so editing a pattern in one container
                // does not change the other.
                var wid = val.Length;
                var copyVal = new float[wid];

                for (int i = 0; i < wid; ++i)
                {
                    copyVal[i] = val[i];
                }

                newContainer.DashPatterns.Add(key, copyVal);
            }

            DictionaryUtil.Copy(UnVisibleFigureMap, newContainer.UnVisibleFigureMap);
            DictionaryUtil.Copy(PenStyleMap, newContainer.PenStyleMap);
            DictionaryUtil.Copy(CurrentPenStyleMap, newContainer.CurrentPenStyleMap);

            foreach (ILayer layer in Layers)
            {
                // Only layers that are DefaultLayer are copied, and each copy is pointed at the
                // new view.
                DefaultLayer defaultLayer = layer as DefaultLayer;
                if (defaultLayer != null)
                {
                    DefaultLayer newLayer = defaultLayer.Copy();
                    newLayer.View = cadView;
                    newContainer.AddLayer(newLayer);
                }
            }

            // Builds the name map and then the color hashes. Both rely on the figure lists and
            // layers filled in above.
            newContainer.RestoreUniqueNameToFigureMap();
            newContainer.RebuildColorHashs();
            

            // The constructor and AddLayer have already added visible figure layers. For a
            // CadControl they are cleared and rebuilt: at least one for the default figures, then
            // one per layer.
            CadControl control = cadView as CadControl;
            if(control != null)
            {
                control.ClearVisibleFigureLayers();

                if (control.NumberOfVisibleLayerCount == 0) {
                    control.AddVisibleFigureLayer();
                }

                foreach (ILayer layer in newContainer.Layers) {
                    control.AddVisibleFigureLayer();
                }
            }

            GC.Collect();

            return newContainer;
        }

        #region IDisplayOrder 멤버

        /// <summary>
        /// Picking registration happens only when the helper reports a successful insert, so a
        /// rejected index leaves every map unchanged.
        /// </summary>
        public bool InsertAt(int idx, IFigure f)
        {
            bool retVal = DisplayOrderHelper.InsertAt(m_figures, idx, f);
            if (!retVal) return false;

            AddPicking(f);

            return true;
        }

        /// <summary>
        /// Only the default list is updated. The name and color-hash maps are not touched.
        /// </summary>
        public void AddLast(IFigure f)
        {
            DisplayOrderHelper.AddLast(m_figures, f);
        }

        public IFigure GetLast()
        {
            IFigure retVal = DisplayOrderHelper.GetLast(m_figures);
            return retVal;
        }

        public bool RemoveAt(int idx)
        {
            bool retVal = DisplayOrderHelper.RemoveAt(m_figures, idx);
            return retVal;
        }

        /// <summary>
        /// Resolves the id with FindFigure, which can return a layer figure, and then looks for
        /// that figure in the default list only.
        /// </summary>
        public int IndexOf(string id)
        {
            IFigure foundFigure = FindFigure(id);
            int retVal = DisplayOrderHelper.IndexOf(m_figures, foundFigure);
            return retVal;
        }

        public int IndexOf(IFigure f)
        {
            int retVal = DisplayOrderHelper.IndexOf(m_figures, f);
            return retVal;
        }

        public int FigureCount
        {
            get
            {
                int retVal = DisplayOrderHelper.FigureCount(m_figures);
                return retVal;
            }
        }

        /// <summary>
        /// Reorders the default figures, then every layer that implements IDisplayOrder, passing
        /// the same resort flag to each.
        /// </summary>
        public void Reorder(bool resort)
        {
            DisplayOrderHelper.Reorder(m_figures, resort);

            foreach (var layer in Layers)
            {
                var layerDisplayOrder = layer as IDisplayOrder;
                if(layerDisplayOrder != null)
                    layerDisplayOrder.Reorder(resort);
            }
        }

        #endregion

        #endregion
        
        /// <summary>
            /// 피킹을 위한 색상 등록
            /// </summary>
            /// <param name="f"></param>
        private void AddPicking(IFigure f)
        {
            if (m_view == null)
                    return;

            // When the generator has no ids left, every id is reissued before this figure is given
            // one.
            if (m_view.ColorHashGenerator.Full)
                RebuildColorHashs();

            SetColorHashId(f);
            m_view.MapFigureToGroup(f);
            
            // Text bound boxes are set up with the view handler before the figure goes into the
            // name map.
            FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(f, m_view.ViewHandler);

            // An existing figure with the same unique name keeps its entry, so the new figure is
            // reachable only by color hash or from the list.
            if (!m_dicFigures.ContainsKey(f.UniqueName))
                m_dicFigures.Add(f.UniqueName, f);

        }

        private void RmvPicking(IFigure f)
        {
            if (m_view == null)
                return;

            // The map entry is kept while the view's group mapping still holds this hash id. Only
            // otherwise is it removed before the group mapping is released.
            if(!m_view.ToGroupColorHashIds.ContainsKey(f.HashId))
                m_colorHashToFigureMap.Remove(f.HashId);

            m_view.ReleaseMapFigureToGroup(f);
        }
    }
}
