/*
 * Declares knowledge-parameter COM interfaces: Parameter with its name and text value, Dimension
 * as a renamable real parameter, Parameters as an enumerable collection that creates dimensions,
 * and Relations, which creates formulas bound to an output Parameter. Part.Parameters and
 * Part.Relations return the two collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KnowledgewareTypeLib
{
    [Guid("87A59B77-3A76-11D1-A26C-0000F87546FD"), TypeIdentifier, ComImport]
    public interface Dimension : RealParam
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ValueAsString();
        /// <summary>
        /// The new name goes by ref as a BSTR, so the argument must be a variable, not a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940420)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] ref string iName);
    }
    [Guid("633D122D-51C9-11D1-A271-0000F87546FD"), TypeIdentifier, ComImport]
    public interface Parameter : INFITF.AnyObject
    {
        /// <summary>
        /// Parameter reuses getter DispId 1610874882 for Name, the same id as the MECMOD Name
        /// properties.
        /// </summary>
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610874882)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ValueAsString();
    }
    [Guid("60CE5A40-5478-11D1-A272-0000F87546FD"), TypeIdentifier, ComImport]
    public interface Parameters : INFITF.Collection
    {
        /// <summary>
        /// new hides the same-named member of the base collection; DispId -4 is the standard COM
        /// enumerator id, and the custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator so foreach can walk the parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Both string arguments are ref BSTRs, so callers pass variables; the new Dimension comes
        /// back as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940420)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Dimension CreateDimension([In, MarshalAs(UnmanagedType.BStr)] ref string iName, [In, MarshalAs(UnmanagedType.BStr)] ref string iMagnitude, [In] double iValue);
    }
    [Guid("BFB06FF8-5478-11D1-A272-0000F87546FD"), TypeIdentifier, ComImport]
    public interface Relations : INFITF.Collection
    {
        /// <summary>
        /// The output parameter goes in as an interface pointer, while the name, comment and
        /// formula body go in as ref BSTR variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610940416)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Formula CreateFormula([In, MarshalAs(UnmanagedType.BStr)] ref string iName, [In, MarshalAs(UnmanagedType.BStr)] ref string iComment, [In, MarshalAs(UnmanagedType.Interface)] Parameter iOutputParameter, [In, MarshalAs(UnmanagedType.BStr)] ref string iFormulaBody);
    }
}
