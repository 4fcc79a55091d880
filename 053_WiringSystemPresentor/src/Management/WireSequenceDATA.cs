/*
 * Gathers, for one item to draw, its part and group numbers, its connector, circuit, wire, cavity
 * and joint assignments, and the figures drawn for them. beforDAta maps a figure to further
 * WireSequenceDATA entries, so instances can refer to other instances through figures;
 * jointChiledList and allCavityFigure hold extra figures.
 */
using System.Collections.Generic;
using ZenbeNex;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Geometry; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Management
{

    /// <summary>
    /// The class for drawing intermediate products
    /// </summary>
    public class WireSequenceDATA
    {
        /// <summary>
        /// Cavity and joint start null, and connFig, cavityFig, jointFig and circuitFig are not
        /// set, so they are null too; code reading them must check first.
        /// </summary>
        public WireSequenceDATA()
        {
            this.partNumber = "";
            this.groupNumber = "";
            this.drawconnector = new ConnectorAssignment();
            this.drawWire = new CircuitReference();
            this.wireList = new WireList();
            this.wireAssamble = false;
            this.Cavity = null;
            this.joint = null;
            // allCavityFigure is typed as IEnumerable, so although it starts as a List, callers
            // can only enumerate it unless they cast.
            this.allCavityFigure = new List<IFigure>();
            // The dictionary uses IFigure's Equals and GetHashCode, which give reference equality
            // unless the figure type overrides them.
            this.beforDAta = new Dictionary<IFigure, List<WireSequenceDATA>>();
            this.EARTHAssembel = "";
            jointChiledList = new List<IFigure>();
        }

        public string partNumber
        {
            get;
            set;
        }

        public string groupNumber
        {
            get;
            set;
        }

        public ConnectorAssignment drawconnector
        {
            get;
            set;
        }

        public CircuitReference drawWire
        {
            get;
            set;
        }

        public WireList wireList
        {
            get;
            set;
        }

        public bool wireAssamble
        {
            get;
            set;
        }

        public CavityAssignment Cavity
        {
            get;
            set;
        }

        public StripSplitJointAssignment joint
        {
            get;
            set;
        }

        public IFigure connFig
        {
            get;
            set;
        }

        public IFigure cavityFig
        {
            get;
            set;
        }

        public IFigure jointFig
        {
            get;
            set;
        }

        public IFigure circuitFig
        {
            get;
            set;
        }

        public Dictionary<IFigure, List<WireSequenceDATA>> beforDAta
        {
            get;
            set;
        }

        public IEnumerable<IFigure> allCavityFigure
        {
            get;
            set;
        }

        public string EARTHAssembel
        {
            get;
            set;
        }

        public List<IFigure> jointChiledList
        {
            get;
            set;
        }

    }

}
