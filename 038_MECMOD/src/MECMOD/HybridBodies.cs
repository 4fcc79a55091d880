/*
 * Declares the collection returned by Part.HybridBodies; the marshalled GetEnumerator lets foreach
 * visit each item, which callers cast to HybridBody.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("E567225A-E83D-11D2-9265-006094B9A462")]
    [TypeIdentifier]
    [ComImport]
    public interface HybridBodies : INFITF.Collection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
