/*
 * None is -1, so default(CustomAttributeType) is String, not None.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public enum CustomAttributeType
    {
        None = -1,
        String = 0,
        Integer = 1,
        Decimal = 2,
        Bool = 3
    }
}
