/*
 * Builds the DevExpress-based tree components and returns them behind the IDesignTree and
 * IShareTree interfaces, so callers depend only on those interfaces.
 */
using CircuitDesignPackage.Document;
using DevExpress.Utils;

namespace ProjectSystem
{
    public static class TreeFactory
    {

        public static IDesignTree CreateDesignTree(ICircuitDesign design, ImageCollection imgs,
            CacheProjectManager cpm)
        {
            return new DevxDesignTreeCom(design, imgs, cpm);
        }

        public static IShareTree CreateShareTree(IProject project, ImageCollection imgs,
            CacheProjectManager cpm)
        {
            return new DevxShareTreeCom(project, imgs, cpm);
        }
    }
}
