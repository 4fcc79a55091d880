/*
 * Declares a COM document's Name and FullName, each returned as a BSTR and converted to a .NET
 * string. PartDocument extends it with Part.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace INFITF
{
    [Guid("7FBD9D5A-CFBA-0000-0280-030BA6000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Document : AnyObject
    {
        /// <summary>
        /// Getter DispId 1610874882 is shared by the Name properties of Body, GeometricElement,
        /// HybridBody, HybridShape, Part and Parameter.
        /// </summary>
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610874882)]
            get;
        }

        [DispId(1610940416)]
        string FullName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
