/*
 * Declares a 2D circle COM interface with read-write StartPoint and EndPoint, each a Point2D
 * passed as a COM interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("80EC7321-4B09-0000-0280-030BA6000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Circle2D : Curve2D
    {
        /// <summary>
        /// StartPoint and EndPoint use the same DispIds (1611071488 and 1611071490) as the matching
        /// properties of Line2D.
        /// </summary>
        [DispId(1611071488)]
        Point2D StartPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611071488)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter makes plain C# assignment work; [param: In] sends the Point2D only
            // inward, as an interface pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611071488)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(1611071490)]
        Point2D EndPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611071490)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611071490)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
