/*
 * Declares a position interface whose GetAbsComponents fills a caller-allocated array with
 * absolute axis components, sent back through the [In, Out] array.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace INFITF
{
    [Guid("50884DF4-9405-11D1-A5E2-00A0C95AF74C")]
    [TypeIdentifier]
    [ComImport]
    public interface Position : Move
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1611005955)]
        void GetAbsComponents([In, Out] Array oAxisComponentsArray);
    }
}
