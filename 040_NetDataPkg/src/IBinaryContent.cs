/*
 * Exposes a settable byte array as an implementing object's content.
 */
using System;

namespace NetDataPkg
{
    public interface IBinaryContent
    {
        Byte[] Content { get; set; }
    }
}
