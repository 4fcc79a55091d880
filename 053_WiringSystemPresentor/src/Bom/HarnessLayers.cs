/*
 * Holds four settable ILayer references, one each for nodes, segments, annotations and other
 * content.
 */
using ZenbeNex;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Bom
{
    public class HarnessLayers
    {
        public ILayer NodeLayer { set; get; }
        public ILayer SegmentLayer { set; get; }
        public ILayer OtherLayer { set; get; }
        public ILayer AnnotationLayer { set; get; }
    }
}
