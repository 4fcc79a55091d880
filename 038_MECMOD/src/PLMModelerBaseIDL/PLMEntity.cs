/*
 * Declares the base PLM entity interface, which adds only a read-only Name whose BSTR result is
 * marshaled to a managed string.
 */
namespace PLMModelerBaseIDL;

[System.Runtime.InteropServices.Guid("82C8E299-7FA9-4440-A20D-94C4CEF88C36")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface PLMEntity : INFITF.AnyObject
{
    string Name { [System.Runtime.InteropServices.DispId(1610874882)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
};
