/*
 * Declares a 2D line COM interface with read-write StartPoint and EndPoint, each a Point2D passed
 * as an interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("A014ABDE-6B19-11D1-A280-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface Line2D : Curve2D
    {
        /// <summary>
        /// The DispIds here match Circle2D's StartPoint and EndPoint, so both curve types expose
        /// their ends under the same ids.
        /// </summary>
        [DispId(1611071488)]
        Point2D StartPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611071488)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter makes plain C# assignment work; [param: In] sends the Point2D only
            // inward.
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
