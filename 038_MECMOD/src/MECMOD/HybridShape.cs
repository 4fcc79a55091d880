/*
 * Declares the base hybrid-shape interface with Name; HybridShapeSpline and Point derive from it
 * and so inherit Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("8964042E-D4FD-0000-0280-020E60000000")]
    [TypeIdentifier]
    [ComImport]
    public interface HybridShape : INFITF.AnyObject
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610874882)]
            get;
        }

    }
}
