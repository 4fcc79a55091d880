/*
 * Declares embedded COM interop views of geometry and shape objects: a 2D point that copies its
 * coordinates into an array the caller supplies, a named shape, and a shape collection that can be
 * counted and walked with foreach. The runtime matches each interface to its COM counterpart by
 * the Guid. TypeIdentifier lets it treat the interface as equal to the same interface embedded in
 * another assembly.
 */
namespace MECMOD;

[System.Runtime.InteropServices.Guid("6ED8AC55-6B19-11D1-A280-0000F87546FD")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface Point2D : Geometry2D
{
    [System.Runtime.InteropServices.DispId(1611071489)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetCoordinates([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] System.Array oPoint);
}

[System.Runtime.InteropServices.Guid("2F7D87A9-3FF6-11D1-A26C-0000F87546FD")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface Shape : INFITF.AnyObject
{
    string Name { [System.Runtime.InteropServices.DispId(1610874882)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};

[System.Runtime.InteropServices.Guid("4865577D-3FF7-11D1-A26C-0000F87546FD")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface Shapes : INFITF.Collection
{
    [System.Runtime.InteropServices.DispId(1610874884)]
    int Count { [System.Runtime.InteropServices.DispId(1610874884)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// DispId -4 is the standard dispatch id for an enumerator. The custom marshaler wraps the
    /// returned COM enumerator as an IEnumerator, which is what lets foreach iterate a Shapes
    /// instance.
    /// </summary>
    [System.Runtime.InteropServices.DispId(-4)]
    [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    System.Collections.IEnumerator GetEnumerator();
}
