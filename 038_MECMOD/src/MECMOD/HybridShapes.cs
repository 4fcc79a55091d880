/*
 * Declares the shape collection reached from Body or HybridBody; the marshalled GetEnumerator lets
 * foreach yield objects, which callers cast to HybridShape or a derived interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("89734E01-834A-0000-0280-020C70000000")]
    [TypeIdentifier]
    [ComImport]
    public interface HybridShapes : INFITF.Collection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
