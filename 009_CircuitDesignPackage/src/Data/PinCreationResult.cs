/*
 * Holds the objects produced by one pin creation as plain read-write properties, so that a caller
 * can fill the slots it has and pass them on together. The class runs no logic of its own and
 * enforces nothing.
 */
using ZenbeNex;

namespace CircuitDesignPackage.Data
{
    public class PinCreationResult
    {
        /// <summary>
        /// Every field starts as null and stays null until its setter is called, so readers must
        /// check any slot that the producing code may leave unset.
        /// </summary>
        private CircuitDesignPackage.Connectivity.SchmConn _schm;
        private CircuitDesignPackage.Connectivity.EntityConn _cvty;
        private CircuitDesignPackage.Entity.EntityPack _enty;
        private CircuitDesignPackage.Manager.Usage _usage;
        private IFigure _selfFig;
        private IFigure _annoFig;
        private CircuitDesignPackage.Connectivity.SchmConn _annoSchm;
        private CircuitDesignPackage.Connectivity.SchmConn _upParentSchm;
        private CircuitDesignPackage.Connectivity.EntityConn _upParentCvty;
        private PinCreationInfo _pci;

        public CircuitDesignPackage.Connectivity.SchmConn Schm
        {
            get { return _schm; }
            set { _schm = value; }
        }
        public CircuitDesignPackage.Connectivity.EntityConn Cvty
        {
            get { return _cvty; }
            set { _cvty = value; }
        }
        public CircuitDesignPackage.Entity.EntityPack Enty
        {
            get { return _enty; }
            set { _enty = value; }
        }
        public CircuitDesignPackage.Manager.Usage Usage
        {
            get { return _usage; }
            set { _usage = value; }
        }
        public IFigure SelfFig
        {
            get { return _selfFig; }
            set { _selfFig = value; }
        }
        public IFigure AnnoFig
        {
            get { return _annoFig; }
            set { _annoFig = value; }
        }
        public CircuitDesignPackage.Connectivity.SchmConn AnnoSchm
        {
            get { return _annoSchm; }
            set { _annoSchm = value; }
        }
        /// <summary>
        /// The property names UptParentSchm and UptParentCvty differ from their backing fields
        /// _upParentSchm and _upParentCvty, so search for both spellings when tracing where these
        /// values are used.
        /// </summary>
        public CircuitDesignPackage.Connectivity.SchmConn UptParentSchm
        {
            get { return _upParentSchm; }
            set { _upParentSchm = value; }
        }
        public CircuitDesignPackage.Connectivity.EntityConn UptParentCvty
        {
            get { return _upParentCvty; }
            set { _upParentCvty = value; }
        }

        /// <summary>
        /// None of the setters validates its value, so assigning null is allowed and just empties
        /// that slot.
        /// </summary>
        public PinCreationInfo Pci
        {
            get { return _pci; }
            set { _pci = value; }
        }


    }

}
