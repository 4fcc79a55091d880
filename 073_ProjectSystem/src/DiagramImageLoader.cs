using ZenbeNex;

using CircuitDesignPresentor.IO;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;

namespace ProjectSystem
{
    /// <summary>
    /// Sets the images of a design.
    /// </summary>
    public class DiagramImageLoader
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _design;

        public DiagramImageLoader(IApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
        }

        /// <summary>
        /// Returns the result of IOHelper.SetImages for the design given at construction; the app
        /// reference is not used here.
        /// </summary>
        public bool Load()
        {
            return IOHelper.SetImages(_design);
        }
    }
}
