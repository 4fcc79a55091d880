/*
 * Declares a COM point shape that inherits Name from MECMOD.HybridShape and writes its coordinates
 * into a caller-supplied array.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HybridShapeTypeLib
{
    [Guid("896403F0-F778-0000-0280-020E60000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Point : MECMOD.HybridShape
    {
        /// <summary>
        /// [In, Out] marshals the array both ways so values written by the COM server reach the
        /// caller; the caller supplies an already allocated array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1611005952)]
        void GetCoordinates([In, Out] Array oCoordinates); 
    }
}
