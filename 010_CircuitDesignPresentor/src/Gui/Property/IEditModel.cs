/*
 * Declares the state an object property editor works on. This covers the design and creation
 * manager, the edited figures, schematic and connectivity links, entities before and after
 * editing, library and revision data, and flags that describe the current selection. It also
 * declares a graphic-info comparison and a duplicate-name lookup. Every member is a read-write
 * property, so editing code can replace any of this state.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using Lemonade;
using ZenbeNex;
using System.Windows.Forms;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CompositeAction;

namespace CircuitDesignPresentor.Gui.Property
{
    /// <summary>
    /// Outcome of a mapping step: none, execute or cancel.
    /// </summary>
    public enum MapEvent { None, Execute, Cancel }

    public interface IEditModel
    {
        bool IsSameGraphicInfo();
        DupType DuplicateName(string name);

        /* model */
        ObjectCreationManager Ocm { get; set; }
        GridProperty  Prop { get; set; }
        ICircuitDesign Design { get; set; }
        int IdentyIdx  { get; set; }

        /// <summary>
        /// The original and changed graphic info are held side by side for comparison.
        /// </summary>
        GraphicalInfo OrgGrp { get; set; }
        GraphicalInfo ChgGrp { get; set; }
        List<IFigure> Figures { get; set; }
        List<SchmConn> Schms { get; set; }
        List<EntityConn> Cvties { get; set; }
        List<CircuitDesignPackage.Entity.EntityPack> Entities { get; set; }
        List<CircuitDesignPackage.Entity.EntityPack> NewEntities { get; set; }
        int Type { get; set; }
        List<EntityType> ParentTypes { get; set; }
        string SymbolId { get; set; }//wire의 경우 Name에 해당, holder의 경우 Code에 해당
        string LibraryId { get; set; }
        int NumOfCavities { get; set; }
        int RevisionNumber { get; set; }

        Dictionary<string, int> DupNameMap { get; set; }
               
        Dictionary<string, string> CheckSchmIds { get; set; }
        /// <summary>
        /// Pairs of entity packs; which side holds which entity is up to implementations.
        /// </summary>
        List<Pair<EntityPack, EntityPack>> PinPairMap { get; set; }

        /* controll */
        bool CanFindLib { get; set; }
        bool DiffRevision { get; set; }
        Dictionary<string, bool> DiffVisible { get; set; }
        bool IsTypeNone { get; set; }
        bool IsDisConnLib { get; set; }
        bool IsSelectedText { get; set; }
        bool IsSelectedObjText { get; set; }
        bool IsSelectedObject { get; set; }
        bool IsFillObject { get; set; }

        // Symbol
        Dictionary<string, PartAdditionInfo> SubPaiMap { get; set; }
        bool IsSubChange { get; set; }
        bool IsFill { get; set; }
        bool IsVisibleUpt { get; set; }
        bool IsTable { get; set; }
    }
}
