/*
 * Declares the two members of the application COM object that are read here: the Documents
 * collection and ActiveEditor. DetectVersion reads ActiveEditor to choose between "V5" and "V6".
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;


namespace INFITF
{
    [Guid("7D2C8116-DC44-0000-0280-030BA6000000")]
    [TypeIdentifier]
    [ComImport]
    public interface Application : AnyObject
    {
        [DispId(1610940416)]
        Documents Documents
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610940419)]
        Editor ActiveEditor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940419)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
