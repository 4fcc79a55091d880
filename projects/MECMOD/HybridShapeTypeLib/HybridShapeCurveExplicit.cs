// Written from its callers in 038_MECMOD because no file of the tree held it: one of the embedded
// CATIA automation interop types, used only in type tests and declarations. The interface ID of the
// real type library is not in the tree, so it is declared as a plain interface.
namespace HybridShapeTypeLib
{
    /// <summary>
    /// A datum (explicit) curve; BodyRouteInfo skips it among the hybrid shapes.
    /// </summary>
    public interface HybridShapeCurveExplicit : MECMOD.HybridShape
    {
    }
}
