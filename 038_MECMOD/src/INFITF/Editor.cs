/*
 * Declares an editor COM interface whose ActiveObject comes back as the generic AnyObject, so
 * callers must cast it to a more specific interface. Application.ActiveEditor returns this type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace INFITF
{
    [Guid("BB502BE1-82F8-0000-0280-031283000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Editor : AnyObject
    {
        [DispId(1610940416)]
        AnyObject ActiveObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
