/*
 * Visibility choice with three states: keep the current state, make visible, or hide.
 */
using System;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Foundation;
// using ZenbeNex.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor.Action
{
    public enum View { KEEP, VISIBLE, UNVISIBLE }
}
