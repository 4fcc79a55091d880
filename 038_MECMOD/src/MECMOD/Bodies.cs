/*
 * Declares a part's solid-body collection for enumeration: GetEnumerator is redeclared with DispId
 * -4 and a custom marshaler, so foreach yields COM objects that callers cast to Body.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("EB50B19A-3B2D-11D1-A26C-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface Bodies : INFITF.Collection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

    }
}
