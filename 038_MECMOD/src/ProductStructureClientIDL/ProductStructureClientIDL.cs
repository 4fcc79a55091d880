/*
 * Declares COM interop interfaces for navigating a product structure. A VPMOccurrence leads
 * through InstanceOccurrenceOf to a VPMInstance, and then through ReferenceInstanceOf to a
 * VPMReference, whose RepInstances and Publications collections hold entities. A VPMRepInstance in
 * turn leads to its VPMRepReference. Occurrences returns a collection whose items are again
 * VPMOccurrence, so the same navigation repeats at each level. The collections are sized through
 * Count and read through Item.
 */
namespace ProductStructureClientIDL;

/// <summary>
/// Guid, TypeIdentifier and ComImport mark each interface as an embedded interop type that the
/// runtime matches to other copies by Guid. Changing a Guid breaks that equivalence and the
/// QueryInterface for the interface.
/// </summary>
[System.Runtime.InteropServices.Guid("8682B946-3E5D-4B91-975B-559C111FD6E8")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMInstance : PLMModelerBaseIDL.PLMEntity
{
    /// <summary>
    /// DispIds are scoped per interface, so 1611005952 here, on VPMOccurrence and on VPMRepInstance
    /// names different properties. Each value must match the COM side's dispatch id; it does not
    /// need to be unique within this file.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1611005952)]
    VPMReference ReferenceInstanceOf { [System.Runtime.InteropServices.DispId(1611005952)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};

[System.Runtime.InteropServices.Guid("37D4B48D-39BC-4482-86B2-2F1AD4010814")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMOccurrence : PLMModelerBaseIDL.PLMOccurrence
{
    /// <summary>
    /// Name is redeclared here with the same getter DispId used by PLMEntity and VPMRepReference,
    /// so a late-bound call reaches the same dispatch member, and the BSTR result arrives as a
    /// managed string.
    /// </summary>
    string Name { [System.Runtime.InteropServices.DispId(1610874882)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    [System.Runtime.InteropServices.DispId(1611005952)]
    VPMInstance InstanceOccurrenceOf { [System.Runtime.InteropServices.DispId(1611005952)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Occurrences yields a VPMOccurrences collection of further VPMOccurrence items, which is what
    /// allows a recursive walk starting from one occurrence. Read Count before indexing with Item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1611005953)]
    VPMOccurrences Occurrences { [System.Runtime.InteropServices.DispId(1611005953)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    [System.Runtime.InteropServices.DispId(1611005955)]
    INFITF.Position Position { [System.Runtime.InteropServices.DispId(1611005955)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};

[System.Runtime.InteropServices.Guid("8C9492A9-741D-4987-8B95-A0106DAAD3DC")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMOccurrences : INFITF.Collection
{
    [System.Runtime.InteropServices.DispId(1610874884)]
    int Count { [System.Runtime.InteropServices.DispId(1610874884)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// The index goes through a ref object marshaled as a VARIANT, so the caller must place it in
    /// an object variable before the call. Because the parameter is In-only, the marshaler does not
    /// copy a value back into that variable.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940416)]
    [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    VPMOccurrence Item([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iIndex);
};

[System.Runtime.InteropServices.Guid("D25472B6-59C0-4C5C-89CA-88636C454BC0")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMPublications : PLMModelerBaseIDL.PLMEntities
{
    [System.Runtime.InteropServices.DispId(1610874884)]
    int Count { [System.Runtime.InteropServices.DispId(1610874884)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Item returns the base PLMEntity, so reaching members of a more specific interface needs a
    /// cast. On a COM object that cast issues a QueryInterface and throws InvalidCastException if
    /// the object does not support the requested interface.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940416)]
    [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    PLMModelerBaseIDL.PLMEntity Item([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iIndex);
};

[System.Runtime.InteropServices.Guid("81769B6A-D3E5-4764-A5AA-AED6F8472E28")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMReference : PLMModelerBaseIDL.PLMEntity
{
    /// <summary>
    /// RepInstances and Publications are separate collections with their own DispIds. Each getter
    /// returns a collection object that is then indexed through its Item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1611005953)]
    VPMRepInstances RepInstances { [System.Runtime.InteropServices.DispId(1611005953)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    [System.Runtime.InteropServices.DispId(1611005954)]
    VPMPublications Publications { [System.Runtime.InteropServices.DispId(1611005954)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};

[System.Runtime.InteropServices.Guid("41F38CE5-9642-4D0B-A601-8E4AEBAF36DA")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMRepInstance : PLMModelerBaseIDL.PLMEntity
{
    [System.Runtime.InteropServices.DispId(1611005952)]
    VPMRepReference ReferenceInstanceOf { [System.Runtime.InteropServices.DispId(1611005952)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};

[System.Runtime.InteropServices.Guid("350FBA19-9BA6-4A57-B596-2E96C62B8251")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMRepInstances : PLMModelerBaseIDL.PLMEntities
{
    [System.Runtime.InteropServices.DispId(1610874884)]
    int Count { [System.Runtime.InteropServices.DispId(1610874884)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Items are typed as PLMEntity even though the collection holds rep instances. Cast each item
    /// to VPMRepInstance to reach ReferenceInstanceOf, which completes the path from a reference to
    /// its rep reference.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1610940416)]
    [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    PLMModelerBaseIDL.PLMEntity Item([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object iIndex);
};

[System.Runtime.InteropServices.Guid("C6E083F5-4BDD-4095-A4F3-FD75193AA68F")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface VPMRepReference : PLMModelerBaseIDL.PLMEntity
{
    /// <summary>
    /// VPMRepReference adds nothing over PLMEntity except a redeclared Name, so it is the end of
    /// the navigation path declared here.
    /// </summary>
    string Name { [System.Runtime.InteropServices.DispId(1610874882)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};
