/*
 * Keeps a layer's figures in three linked stores: an ordered list for drawing order, a map by
 * UniqueName for lookup, and a map from color hash to figure for picking. Figures added through
 * AddFigure or InsertAt go through AddPicking, which gives them a color hash from the view's
 * generator and maps them to a group when a view is set. Load and RestoreUniqueNameToFigureMap
 * rebuild the name map from the list, and RebuildColorHashs does the same for the color map. JSON
 * and MessagePack store only the figure list, name, edit flag and visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex.IO;
using ZenbeNex.Kernel;
// using ZenbeNex.User; (no file declares this namespace)
using ZenbeNex.View;
// using ZenbeNex.Extents; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Relation; (no file declares this namespace)
// using Lemonade.ColorUtility; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.DeviceInterface; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.UnitUtility; (no file declares this namespace)
// using ZenbeNex.Resource; (Resource is a class here; no file declares this namespace)
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MsgPack.Serialization;
namespace ZenbeNex
{
    using FigureMapping  = IDictionary<string, IFigure>;
    using FigureList  = List<IFigure>;

    #region Layer class
    /// <summary>
    /// OptIn means only members marked JsonProperty are written, so the lookup maps and the view
    /// are never serialized and must be rebuilt after loading.
    /// </summary>
    [global::Newtonsoft.Json.JsonObject(global::Newtonsoft.Json.MemberSerialization.OptIn)]
    public  abstract  class   Layer : ILayer, IDisposable, IDisplayOrder
    {
        /// <summary>
        /// layer src
        /// </summary>
        /// <remarks>
        /// use for serialize and transaction.
        /// the src must be consist of list or collection.
        /// </remarks>
        protected   List<IFigure>                     m_figures;
        /// <summary>
        /// Keyed by UniqueName; holds at most one figure per name, and the first figure added under
        /// a name keeps the entry.
        /// </summary>
        protected   IDictionary<string,IFigure>       m_dicFigures;
        /// <summary>
        /// Color hash to figure, including children of compound figures, which SetColorHashId
        /// registers recursively.
        /// </summary>
        protected   IDictionary<int,IFigure>          m_colorHashToFigureMap;
        protected   IView                             m_view;
        //
        [JsonProperty]
        [MessagePackMemberAttribute(1)]
        public List<IFigure> SaveFigures
        {
            get{return m_figures;}
            // Replaces the list without touching either map, so Load is needed afterwards to
            // rebuild the name lookup.
            set{m_figures = value;} //for serialize figures.
        }
        
        [JsonProperty]
        [MessagePackMemberAttribute(2)]
        public string Name { get;set;}
        
        [JsonProperty]
        [MessagePackMemberAttribute(3)]
        public bool CanEditFigure { get; set; }
        public bool CanMove { get; set; } = true; // not stored: the diagram loader sets it after loading
        
        [JsonProperty]
        [MessagePackMemberAttribute(4)]
        public bool CanVisible
        {
            get{return m_isVisible;}
            set{
                
                // A hidden layer is always made read-only, and making it visible always re-enables
                // editing, so a CanVisible assignment overrides any earlier CanEditFigure value.
                if(value == false)
                    CanEditFigure = false;
                else
                    CanEditFigure = true;
                
                m_isVisible = value;
            }
        }
        
        protected   bool                              m_isVisible;
        
        protected bool m_isDisposed = false; //for dispose flag
        
        //constructors
        protected Layer(IView view, string name,bool canEdit)
        {
            m_view = view;
            m_figures = new List<IFigure>();
            m_dicFigures  = new Dictionary<string,IFigure>();
            m_colorHashToFigureMap = new Dictionary<int,IFigure>();
            
            this.CanEditFigure = canEdit;
            this.Name = name;
            // Sets the field directly rather than through CanVisible, so the canEdit argument is
            // not overwritten by the visibility setter.
            this.m_isVisible = true;
        }
        
        protected Layer(IView view) : this(view,"",true)
        {
        }
        
        protected Layer () : this(null,"",true)
        {
        }
        
        ~Layer()
        {
            // With disposing false, Dispose only sets the disposed flag and leaves the collections
            // alone.
            Dispose(false);
        }

        //
        public virtual void Draw( ViewInfo gfxInfo, IViewHandler vh )
        {
        }
        
        public  bool InsertAt(int idx, IFigure f)
        {
            var result  = DisplayOrderHelper.InsertAt(m_figures, idx, f);
            if(result == false)
                return false;
            
            // Only a successful insert is registered in the name and color maps.
            AddPicking(f);
            return true;
        }
        
        public  void AddLast(IFigure f)
        {
            // Unlike InsertAt and AddFigure, this does not register the figure in the name or
            // color maps.
            DisplayOrderHelper.AddLast(m_figures, f);
        }
        
        public IFigure GetLast()
        {
            var result  = DisplayOrderHelper.GetLast(m_figures);
            return result;
        }

        public  bool RemoveAt(int idx)
        {
            // Only the ordered list changes here; the name and color maps keep their entries.
            var result  = DisplayOrderHelper.RemoveAt(m_figures, idx);
            return result;
        }
        
        public int IndexOf(string id)
        {
            // An unknown id gives null, which is then passed to the helper.
            var figure  = FindFigure(id);
            var result  = DisplayOrderHelper.IndexOf(m_figures, figure);
            return result;

        }
        
        public int IndexOf(IFigure f)
        {
            var result  = DisplayOrderHelper.IndexOf(m_figures, f);
            return result;
        }
        
        public int FigureCount
        {
            get{
                var result  = DisplayOrderHelper.FigureCount(m_figures);
                return result;
            }
        }
        
        public void Reorder(bool resort)
        {
            DisplayOrderHelper.Reorder(m_figures, resort);
        }

        public  void     Load()
        {
            // The copy is needed because the loop re-adds from it after m_figures itself is
            // cleared.
            var figures = new List<IFigure>(m_figures);
            m_figures.Clear();
            m_dicFigures.Clear();
            // The color map is left empty here; RebuildColorHashs fills it again.
            m_colorHashToFigureMap.Clear();
            
            foreach(var f in figures)
            {
                m_figures.Add(f);
                // Dictionary.Add throws on a repeated UniqueName, which leaves the list and map
                // only partly rebuilt.
                m_dicFigures.Add(f.UniqueName, f);
            }
        }
        
        /// <summary>
        /// get IFigure IEnumerable for linq query.
        /// </summary>
        public virtual IEnumerable<IFigure> Figures
        {
            get{return m_figures;}
        }
        
        public  void  AddFigure(IFigure f)
        {
            //if Order is minus number, figures put back in order.
            if(f.Order < 0)
            {
                // Appends at the back: with three figures already in the layer, a figure with
                // Order -1 gets Order 3. The increment after the assignment does not change that
                // value.
                int order = m_figures.Count;
                f.Order = order++;
            }
            
            m_figures.Add(f);
            AddPicking(f);
        }
        
        public  void  DeleteFigure(IFigure f)
        {
            // List.Remove takes out only the first occurrence. The name entry is removed by name,
            // whichever figure it points to.
            m_figures.Remove(f);
            m_dicFigures.Remove(f.UniqueName);
            RmvPicking(f);
        }
        
        public void DeleteFigure(string id)
        {
            // Unknown ids are ignored silently.
            if(!m_dicFigures.ContainsKey(id))
                return;
            
            var f   = m_dicFigures[id];
            DeleteFigure(f);
        }
        
        public  IFigure FindFigure(string id)
        {
            if(m_dicFigures.ContainsKey(id))
                return m_dicFigures[id];
            else
                return null;
        }
        
        public IFigure FindFigure(int colorHash)
        {
            if(m_colorHashToFigureMap.ContainsKey(colorHash))
                return m_colorHashToFigureMap[colorHash];
            else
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
        
        public  List<IFigure>              FigureList
        {
            // Returns the live list, so changes made through it bypass both lookup maps.
            get{return m_figures;}
        }
        
        public  IDictionary<string,IFigure>  FigureMap
        {
            get{return m_dicFigures;}
        }
        
        public  IDictionary<int,IFigure>     ColorHashToFigureMap
        {
            get{return m_colorHashToFigureMap;}
        }
        
        [global::System.Xml.Serialization.XmlIgnore]
        public IView View
        {
            get{return m_view;}
            set{m_view = value;}
        }
        
        //when appearing serialize problem, re-new unique.
        public void RestoreUniqueNameToFigureMap()
        {
            m_dicFigures.Clear();
            // A new dictionary replaces the old one, so a reference obtained earlier from
            // FigureMap keeps pointing at the cleared old instance.
            m_dicFigures = null;
            m_dicFigures = new Dictionary<string,IFigure>();
            
            foreach(var f in m_figures)
            {
                // Duplicate names keep the earliest figure in list order.
                if(m_dicFigures.ContainsKey(f.UniqueName) == false)
                    m_dicFigures.Add(f.UniqueName, f);
            }
        }
        
        public void RebuildColorHashs()
        {
            // Because the map starts empty, SetColorHashId finds no entry for each top-level
            // figure and draws a fresh hash for it. SetColorHashId reads the view's generator, so
            // a view must be set unless the list is empty.
            m_colorHashToFigureMap.Clear();
            m_colorHashToFigureMap = null;
            m_colorHashToFigureMap = new Dictionary<int,IFigure>();
            
            
            foreach(var f in m_figures)
            {
                SetColorHashId(f);
                
                if(m_view !=null)
                    m_view.MapFigureToGroup(f);
            }
        }
        
        public  int     TotalFigures
        {
            get{
                var  totalFigures = 0;
                // Unlike FigureCount, this tolerates a disposed layer, whose list is null, and
                // then returns 0.
                if(m_figures != null)
                    totalFigures = m_figures.Count;
                
                return totalFigures;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        //virtual
        protected virtual void Dispose(bool disposing)
        {
            if(!m_isDisposed)
            {
                //Manage Resource section
                if(disposing)
                {
                    // The color map is not cleared here. Later calls that use m_figures fail once
                    // it is null.
                    m_dicFigures.Clear();
                    m_figures.Clear();
                    
                    m_figures = null;
                }
            }//else duplicated Dispose(), we do nothing
                    
            // Set on every call, so a second Dispose skips the cleanup.
            m_isDisposed = true;
        }

        //----------------------------
        //for CadControl
        //---------------------------
        private void AddPicking(IFigure f )
        {
            if(m_view != null)
            {
                // Text bounds are set before the figure gets its hash and group mapping.
                FigureItemUtil.SetTextBoundBoxesBeforeAddContainer(f, m_view.ViewHandler);

                //hash id is renewed when color is full of.
                if(m_view.ColorHashGenerator.Full)
                {
                    // Only a view that is a CadControl rebuilds hashes when the generator is full;
                    // other views go straight on to draw a new hash.
                    var cadCont = m_view as CadControl;
                    if(cadCont!= null)
                    {
                        cadCont.FigureContainer.RebuildColorHashs();
                    }
                }
                
                SetColorHashId(f);
                m_view.MapFigureToGroup(f); //under parent figure add figure
            }
            
            // Runs even without a view, so the name lookup works for viewless layers while the
            // color map stays untouched.
            if(m_dicFigures.ContainsKey(f.UniqueName) == false)
            {
                m_dicFigures.Add(f.UniqueName,f);
            }
        }
                
        private void RmvPicking(IFigure f)
        {
            // Without a view the color entry stays in the map.
            if(m_view == null) 
                return;
            
            // The color entry is kept while the view still lists this hash among its group ids.
            if(m_view.ToGroupColorHashIds.ContainsKey(f.HashId) == false)
                m_colorHashToFigureMap.Remove(f.HashId);
            
            m_view.ReleaseMapFigureToGroup(f);
        }
        
        /// <summary>
        /// A figure whose HashId is already in the map for f itself keeps it. Otherwise, including
        /// when another figure holds that id, it draws a new hash from the view's generator.
        /// </summary>
        private void SetColorHashId(IFigure f)
        {
            int prevHashId = f.HashId;
            // Example: f.HashId is 5 and map[5] is f, so f keeps 5. If map[5] is another figure or
            // is missing, f gets a new hash.
            if(m_colorHashToFigureMap.ContainsKey(prevHashId) == false || m_colorHashToFigureMap[prevHashId] != f)
            {
                f.HashId = m_view.ColorHashGenerator.Generate();
                // Add throws if the generator returns a hash that is already in the map.
                m_colorHashToFigureMap.Add(f.HashId ,f);
            }
            else
            {
                m_colorHashToFigureMap[prevHashId] = f;
            }
            
            var compoundFigure = f as ICompoundFigure;
            if(compoundFigure == null)
                return;
            
            // Children are registered under their own hashes, so picking can resolve a child
            // figure directly.
            foreach(var figure in compoundFigure.Figures)
            {
                SetColorHashId(figure);
            }
        }
    }
    #endregion Layer
    
    
    
}
