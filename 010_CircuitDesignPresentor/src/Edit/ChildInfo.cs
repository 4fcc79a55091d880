/*
 * Carries a parent position and three figure lists, Orgs, Rots and Cpys, as one bundle; the
 * constructor starts every list empty so callers can add at once, though the setters can replace a
 * list with any value, null included.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    public class ChildInfo 
    {
        private double _parentX;
        private double _parentY;
        private List<IFigure> _orgs;
        private List<IFigure> _rots;
        private List<IFigure> _cpys;

        public ChildInfo()
        {
            Orgs = new List<IFigure>();
            Cpys = new List<IFigure>();
            Rots = new List<IFigure>();
        }
        public double ParentX { get => _parentX; set => _parentX = value; }
        public double ParentY { get => _parentY; set => _parentY = value; }
        public List<IFigure> Orgs { get => _orgs; set => _orgs = value; }
        public List<IFigure> Rots { get => _rots; set => _rots = value; }
        public List<IFigure> Cpys { get => _cpys; set => _cpys = value; }
    }
}
