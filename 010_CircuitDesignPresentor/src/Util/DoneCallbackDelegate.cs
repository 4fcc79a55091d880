/*
 * Completion callback signature that receives an integer id.
 */
using System;

namespace CircuitDesignPresentor.Util
{
    public delegate void DoneCallbackDelegate(Int32 idArg);
}
