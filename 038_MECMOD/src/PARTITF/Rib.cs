/*
 * Exposes a rib feature's center curve as an INFITF.Reference that can be read or replaced through
 * COM. Both accessors share one dispatch id, and the setter passes the Reference into the COM
 * object as an interface pointer.
 */
namespace PARTITF;

[System.Runtime.InteropServices.Guid("FD82D46B-5C10-11D1-A275-0000F87546FD")]
[System.Runtime.InteropServices.TypeIdentifier]
[System.Runtime.InteropServices.ComImport]
public interface Rib : Sweep
{
    [System.Runtime.InteropServices.DispId(1611071489)]
    INFITF.Reference CenterCurveElement { [System.Runtime.InteropServices.DispId(1611071489)][return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(1611071489)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param : System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
};
