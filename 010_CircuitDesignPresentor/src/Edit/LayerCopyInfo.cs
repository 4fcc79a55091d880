/*
 * Holds a layer with a name and three separate figure lists; nothing here fills the lists or keeps
 * them in step with each other.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 레이어 복사 정보, 원도형, 복사된 도형, 복사하여 회전된 도형을 보관한다.
    /// </summary>
    public class LayerCopyInfo
    {
        ILayer _Layer;

        public LayerCopyInfo()
        {

            // All three lists and Name start empty, so callers can add without null checks, while
            // Layer stays null until assigned.
            Orgs = new List<IFigure>();
            Cpys = new List<IFigure>();
            Rots = new List<IFigure>();
            Name = "";

        }
        public ILayer Layer
        {
            get { return _Layer; }
            set { _Layer = value; }
        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        List<IFigure> _Orgs;
        /// <summary>
        /// Each setter replaces the whole list, so an assigned null is what callers then get.
        /// </summary>
        public List<IFigure> Orgs
        {                     
            get { return _Orgs; }
            set { _Orgs = value; }
        }
       
        List<IFigure> _Rots;
        public List<IFigure> Rots
        {
            get { return _Rots; }
            set { _Rots = value; }
        }

        List<IFigure> _Cpys;
        public List<IFigure> Cpys
        {
            get { return _Cpys; }
            set { _Cpys = value; }
        }

    }
}
