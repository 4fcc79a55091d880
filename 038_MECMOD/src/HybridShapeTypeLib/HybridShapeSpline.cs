/*
 * Declares the part of a spline COM interface used here: the number of control points, and a
 * Reference for the point at a given position. It derives from MECMOD.HybridShape, so it also
 * exposes Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace HybridShapeTypeLib
{
    [Guid("8AB043B9-60EE-0000-0280-020E60000000")]
    [TypeIdentifier]
    [ComImport]
    public interface HybridShapeSpline : MECMOD.HybridShape
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1611005953)]
        int GetNbControlPoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1611005959)]
        INFITF.Reference GetPoint([In] int iPos);
    }
}
