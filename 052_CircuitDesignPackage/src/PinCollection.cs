/*
 * Pairs one IFigure with one UnitRequest. The constructor only assigns both through the properties
 * without any checks, so either may be null.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using ZenbeNex;

namespace CircuitDesignPackage
{
    public class PinCollection
    {
        private IFigure pinFigure;
        private UnitRequest ur;

        public IFigure PinFigure
        {
            get { return pinFigure; }
            set { pinFigure = value; }
        }

        public UnitRequest Ur
        {
            get { return ur; }
            set { ur = value; }
        }

        public PinCollection(IFigure fig, UnitRequest ur)
        {
            PinFigure = fig;
            Ur = ur;
        }
    }
}
