/*
 * Declares a part document as an INFITF.Document with one more property, Part. When the underlying
 * document is a part, a Document from Documents.Item can be cast to PartDocument to reach its
 * contents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("818C8B33-806B-0000-0280-030D3B000000")]
    [TypeIdentifier]
    [ComImport]
    public interface PartDocument : INFITF.Document
    {
        [DispId(1611005952)]
        Part Part
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1611005952)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
