/*
 * Declares a geometric element COM interface with only Name, read as a BSTR through getter DispId
 * 1610874882.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("9BABE7DE-6A87-11D1-A280-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface GeometricElement : INFITF.AnyObject
    {
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610874882)]
            get;
        }

    }
}
