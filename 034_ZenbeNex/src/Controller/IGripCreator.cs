/*
 * Supplies the list of grip points that are used to control a figure.
 */
using System.Collections.Generic;



namespace ZenbeNex.Controller
{
    public interface IGripCreator
    {
        List<IGripPoint> ControlGrips { get; }
    }
}
