/*
 * Exposes the grip points as a mutable List behind a getter-only property.
 */
using System.Collections.Generic;

namespace ZenbeNex.Controller
{
    public interface IGripCreator
    {
        List<IGripPoint> ControlGrips
        {
            get;
        }
    }
}
