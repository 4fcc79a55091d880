/*
 * Declares the documents collection with Count and Item, which returns one Document for an index
 * passed as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace INFITF
{
    [Guid("7FBD9BE6-3CBE-0000-0280-030BA6000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Documents : Collection
    {
        [DispId(1610874884)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610874884)]
            get;
        }

        /// <summary>
        /// iIndex is a ref object marshalled as a VARIANT (UnmanagedType.Struct), so callers must
        /// pass a boxed value held in an assignable variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610940417)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Item([In, MarshalAs(UnmanagedType.Struct)] ref object iIndex);
    }
}
