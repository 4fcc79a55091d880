/*
 * Declares settable old and replacement names and entity packs, an entity type, a changed figure
 * and two tree-node arrays, plus a read-only flag telling whether the name changed.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using System;

namespace CircuitDesignPresentor.Action
{
    public interface INameRequires
    {
        // Common
        EntityType CType { get; set; }
        ObjectName OldObjName { get; set; }
        ObjectName RepObjName { get; set; }

        // old
        EntityPack OldEnt { get; set; }
        EntityPack RepEnt { get; set; }
        IFigure ChangeFigure { get; set; }
        object[] ObjTreeNodes { get; set; }
        object[] ShareObjTreeNodes { get; set; }

        bool NameChanged { get; }
    }
}
