/*
 * Declares a solid body's Name and its Shapes and HybridShapes collections; enumerating
 * Part.Bodies yields objects of this kind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("F5303B8F-39AD-11D1-A26C-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface Body : INFITF.AnyObject
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610874882)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610940416)]
        Shapes Shapes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This HybridShapes DispId (1610940420) differs from the one in HybridBody (1610940417),
        /// so the two declarations cannot be swapped for each other.
        /// </summary>
        [DispId(1610940420)]
        HybridShapes HybridShapes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940420)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}
