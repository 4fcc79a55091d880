/*
 * Declares a hybrid body with its Name and HybridShapes; enumerating Part.HybridBodies yields such
 * objects, and their HybridShapes leads on to individual shapes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("49EC1846-E827-11D2-9265-006094B9A462")]
    [TypeIdentifier]
    [ComImport]
    public interface HybridBody : INFITF.AnyObject
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610874882)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610940417)]
        HybridShapes HybridShapes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940417)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}
