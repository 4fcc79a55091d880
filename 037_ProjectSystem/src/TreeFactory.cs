/*
 * Creates design tree and share tree components behind their interfaces, each built from a design
 * or project, an image collection and a cache project manager.
 */
using CircuitDesignPackage.Document;
using DevExpress.Utils;

namespace ProjectSystem
{
    public static class TreeFactory
    {
        public static IDesignTree CreateDesignTree(ICircuitDesign design, ImageCollection imgs, CacheProjectManager cpm)
        {
            return new DevxDesignTreeCom(design, imgs, cpm);
        }

        public static IShareTree CreateShareTree(IProject project, ImageCollection imgs , CacheProjectManager cpm)
        {
            return new DevxShareTreeCom(project, imgs, cpm);
        }
    }
}
