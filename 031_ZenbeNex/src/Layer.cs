using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using MsgPack.Serialization;
using ZenbeNex.Model.Figure;
using ZenbeNex.View;
using ZenbeNex.Kernel;

namespace ZenbeNex
{
    /// <summary>
    /// Keeps three views of the same figures: the ordered list, a map by UniqueName and a map by
    /// picking color hash. AddFigure, InsertAt and DeleteFigure update all three; AddLast and
    /// RemoveAt change only the list.
    /// </summary>
#if DUPLICATE_COPY // Layer builds from 002_ZenbeNex/src/Layer.cs
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class Layer : ILayer, IDisposable, IDisplayOrder
    {
        #region フィールド

        protected List<IFigure> m_figures;

        protected IDictionary<string, IFigure> m_dicFigures;

        protected IDictionary<int, IFigure> m_colorHashToFigureMap;

        protected IView m_view;

        protected bool m_isVisible;

        protected bool m_isDisposed = false;

        #endregion

        #region コンストラクタ

        protected Layer(IView view, string name, bool canEdit)
        {
            m_view = view;

            m_figures = new List<IFigure>();
            m_dicFigures = new Dictionary<string, IFigure>();
            m_colorHashToFigureMap = new Dictionary<int, IFigure>();

            CanEditFigure = canEdit;
            Name = name;
            m_isVisible = true;
        }

        protected Layer(IView view) : this(view,  "" , true )
        {
        }

        protected Layer() : this(null, "" , true )
        {
        }

        /// <summary>
        /// The finalizer passes false so the managed collections are not touched from the finalizer
        /// thread.
        /// </summary>
        ~Layer()
        {
            Dispose(false);
        }

        #endregion

        #region メソッド

        public virtual void Draw(ViewInfo gfxInfo , IViewHandler vh) { }

        #region IDisplayOrder メンバ

        /// <summary>
        /// A successful insert also registers the figure for picking and id lookup. A failed insert
        /// leaves both maps as they were.
        /// </summary>
        public bool InsertAt(int idx , IFigure f)
        {
            bool isInserted = DisplayOrderHelper.InsertAt(m_figures, idx, f);
            if (!isInserted) return false;

            AddPicking(f);

            return true;
        }

        public void AddLast( IFigure f)
        {
            DisplayOrderHelper.AddLast(m_figures, f);
        }

        public IFigure GetLast()
        {
            IFigure lastFig =  DisplayOrderHelper.GetLast(m_figures);

            return lastFig;
        }

        public bool RemoveAt(int idx )
        {
            bool isRemoved = DisplayOrderHelper.RemoveAt(m_figures, idx);

            return isRemoved;
        }

        public int IndexOf(string id )
        {
            IFigure f = FindFigure(id);
            int idx =  DisplayOrderHelper.IndexOf(m_figures , f);
            return idx;
        }

        public int IndexOf( IFigure f )
        {
            int idx = DisplayOrderHelper.IndexOf(m_figures, f);
            return idx;
        }

        public int FigureCount
        {
            get
            {
                int count = DisplayOrderHelper.FigureCount(m_figures);
                return count;
            }
        }

        public void Reorder( bool resort )
        {
            DisplayOrderHelper.Reorder(m_figures, resort);
        }

        #endregion

        public void Load()
        {
            m_dicFigures.Clear();
            m_colorHashToFigureMap.Clear();

            foreach (var f in m_figures)
            {
                m_dicFigures.Add(f.UniqueName, f);
            }
        }

        public virtual IEnumerable<IFigure> Figures
        { 
            get {
                return m_figures;
            }
        }

        public void AddFigure(IFigure f)
        {
            // A negative Order means none was assigned. The figure then takes the current count,
            // so with three figures present it gets 3.
            if (f.Order < 0)
            {
                int nextOrder = m_figures.Count;
                f.Order = nextOrder++;
            }

            m_figures.Add(f);

            AddPicking(f);
        }

        public void DeleteFigure(IFigure f)
        {
            m_figures.Remove(f);
            m_dicFigures.Remove(f.UniqueName);

            RmvPicking(f);
        }

        /// <summary>
        /// An unknown id is ignored.
        /// </summary>
        public void DeleteFigure(string id)
        {
            if (!m_dicFigures.ContainsKey(id)) return;

            IFigure f = m_dicFigures[id];
            DeleteFigure(f);
        }

        public IFigure FindFigure(string id)
        {
            if (m_dicFigures.ContainsKey(id)) return m_dicFigures[id];
            return null;
        }

        public IFigure FindFigure(int colorHash)
        {
            if (m_colorHashToFigureMap.ContainsKey(colorHash)) return m_colorHashToFigureMap[colorHash];
            return null;
        }
        public bool Contains(IFigure figure)
        {
            return m_figures.Contains(figure);
        }

        public bool Contains(string figureId)
        {
            return m_dicFigures.ContainsKey(figureId);
        }

        public List<IFigure> FigureList
        {
            get { return m_figures; }
        }

        public IDictionary<string, IFigure> FigureMap { get { return m_dicFigures; } }

        public IDictionary<int, IFigure> ColorHashToFigureMap { get { return m_colorHashToFigureMap; } }
        [XmlIgnore]
        public IView View { get { return m_view; } set{ m_view = value;} }

 
        /// <summary>
        /// Rebuilds the id map from the list. When two figures share a UniqueName, the first in
        /// list order wins.
        /// </summary>
        public void RestoreUniqueNameToFigureMap()
        {
            m_dicFigures.Clear();
            m_dicFigures = null;
            m_dicFigures = new Dictionary<string, IFigure>();

            foreach (IFigure fb in m_figures)
            {
                if( !m_dicFigures.ContainsKey( fb.UniqueName ) )
                    m_dicFigures.Add(fb.UniqueName , fb);
            }
        }

        /// <summary>
        /// Each figure gets a newly generated color hash, since the new map holds no earlier ids.
        /// m_view must be set, because SetColorHashId takes ids from its generator.
        /// </summary>
        public void RebuildColorHashs()
        {
            m_colorHashToFigureMap.Clear();
            m_colorHashToFigureMap = null;
            m_colorHashToFigureMap = new Dictionary<int, IFigure>();

            foreach (IFigure f in m_figures)
            {               
                SetColorHashId(f);
                if( m_view != null ) m_view.MapFigureToGroup(f);
            }
        }

        /// <summary>
        /// Returns 0 once Dispose has set the list to null.
        /// </summary>
        public int TotalFigures
        {
            get
            {
                int tc = 0;
                if (m_figures != null) tc = m_figures.Count;
                return tc;
            }
        }


        #region IDisposable メンバ

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose( bool disposing)
        {
            if (!m_isDisposed)
            {
                if( disposing )
                {
                    m_dicFigures.Clear();
                    m_figures.Clear();
                    m_figures = null;
                }
            }
            m_isDisposed = true;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// Only the list is serialized. After loading, RestoreUniqueNameToFigureMap and
        /// RebuildColorHashs must refill the two maps.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(1)]
        public List<IFigure> SaveFigures
        {
            get { return m_figures; }
            set { m_figures = value; }
        }

        [JsonProperty]
        [MessagePackMember(2)]
        public string Name { get; set; }

        [JsonProperty]
        [MessagePackMember(3)]
        public bool CanEditFigure { get; set; }

        [JsonProperty]
        [MessagePackMember(4)]
        public bool CanVisible
        {
            get { return m_isVisible; }
            // Hiding a layer also disables editing. Showing it enables editing again and overrides
            // an earlier CanEditFigure of false.
            set
            {
                bool canVisible = value;
                if (!canVisible) CanEditFigure = false;
                else CanEditFigure = true;

                m_isVisible = value;
            }
        }
        #endregion

        #region サポートメソッド

        private void AddPicking(IFigure f)
        {
            if (m_view != null)
            {
                // Text bound boxes are set before the figure enters the picking maps.
                FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(f , m_view.ViewHandler);

                // When the generator reports full, a CadControl rebuilds the color hashes of its
                // whole figure container before this figure takes a new hash. Other views skip
                // this step.
                if (m_view.ColorHashGenerator.Full)
                {
                    CadControl cc = m_view as CadControl;
                    if (cc != null)
                    { 
                        cc.FigureContainer.RebuildColorHashs();
                    }
                }
                SetColorHashId(f);
                m_view.MapFigureToGroup(f);           
            }

            // The id map is filled even without a view, so FindFigure(string) also works on a
            // layer with no view.
            if (!m_dicFigures.ContainsKey(f.UniqueName))
            {
                m_dicFigures.Add(f.UniqueName, f);
            }
        }

        private void RmvPicking(IFigure f)
        {
            if (m_view == null) return;

            // The hash entry is kept while the view's group map still lists that id. This check
            // runs before the group mapping is released.
            if (!m_view.ToGroupColorHashIds.ContainsKey(f.HashId)) m_colorHashToFigureMap.Remove(f.HashId);
            m_view.ReleaseMapFigureToGroup(f);
        }

        private void SetColorHashId( IFigure f )
        {
            if (f == null) return;

            // If the figure's HashId is already its own key, it keeps that id. Otherwise, also when
            // another figure holds the id, it gets a new id from the view's generator, so m_view
            // must not be null here.
            int prevHash = f.HashId;
            if (!m_colorHashToFigureMap.ContainsKey(prevHash) || m_colorHashToFigureMap[prevHash] != f)
            {
                f.HashId = m_view.ColorHashGenerator.Generate();
                m_colorHashToFigureMap.Add(f.HashId, f);
            }
            else
            {
                m_colorHashToFigureMap[prevHash] = f;
            }

            ICompoundFigure cf = f as ICompoundFigure;
            if (cf == null) return;

            // Each child of a compound figure gets its own hash so it can be picked alone.
            foreach (IFigure fi in cf.Figures)
            {
                SetColorHashId(fi);
            }
        }

        #endregion
    }
#endif


    public static class LayerNames
    {
        public static readonly string DotGrid = "DotGridLayer";
    }
}
