/*
 * Declares a COM reference with only DisplayName. HybridShapeSpline.GetPoint returns this type, so
 * through it a control point can be named but its coordinates cannot be read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace INFITF
{
    [Guid("81799037-B0F2-0000-0280-030D3B000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Reference : AnyObject
    {
        [DispId(1610940416)]
        string DisplayName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

    }
}
