/*
 * Declares a part's geometric-elements collection with GetEnumerator redeclared under DispId -4.
 * The custom marshaler turns the COM enumerator into an IEnumerator, so foreach hands each item to
 * the caller as an object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("6ECEC8A4-6A86-11D1-A280-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface GeometricElements : INFITF.Collection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
