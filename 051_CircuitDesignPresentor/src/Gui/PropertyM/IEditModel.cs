using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex;
using System.Collections.Generic;
// using Lemonade.ExceptionML; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Shared state for a property edit: the design, selected figures, entities, symbol and library
    /// data, and lookup maps.
    /// </summary>
    public interface IEditModel
    {
        ObjectCreationManager Ocm { get; set; }
        ICircuitDesign Design { get; set; }
        Dictionary<string, ICircuitDesign> UsedLiveDesigns { get; set; }
        List<IFigure> Figures { get; set; }
        List<SchmConn> Schms { get; set; }
        List<EntityConn> Cvties { get; set; }
        List<EntityPack> Entities { get; set; }
        List<EntityPack> NewEntities { get; set; }
        /// <summary>
        /// Peer connectors used to set the inline type.
        /// </summary>
        Lemonade.Pair<ConnectorEntity, ConnectorEntity> InlinePairConnector { get; set; }   // InlineType설정을 위한 피어 connector
        int Type { get; set; }
        int SubType { get; set; }
        List<EntityType> ParentTypes { get; set; }

        string SymbolId { get; set; }
        string SymbolDocumentId { get; set; }
        string LibraryId { get; set; }
        int NumOfCavities { get; set; }
        int RevisionNumber { get; set; }

        /// <summary>
        /// Maps a name to its cavity category.
        /// </summary>
        Dictionary<string, int> DupNameMap { get; set; }       //name,분류 cavity
        /// <summary>
        /// The key is the figure id and the value is the swap name.
        /// </summary>
        Dictionary<string, string> SelFigureIds { get; set; }  // key=figId, value=swpName
        /// <summary>
        /// Holds PartAdditionInfo for each entry so it can be replaced during part swaps such as
        /// JumpToPart.
        /// </summary>
        Dictionary<string, PartAdditionInfo> SubPaiMap { get; set; }      // JumpToPart등 교체시 PartAddtionInfo 변경 때문에 필요      

        Dictionary<string, bool> DiffVisible { get; set; }
        bool CanFindLib { get; set; }
        bool IsVisibleUpt { get; set; }
        /// <summary>
        /// Identifier index used across the whole design when a ConnectorEntity change affects its
        /// relations and members.
        /// </summary>
        int IdentyIdx { get; set; }     // 전체 design에서, ConnectorEntity변경될 경우 관련 설정(Relation, Member)에 대한 Identifier index

        List<Lemonade.Pair<EntityPack, EntityPack>> PinPairMap { get; set; }
        
        SchmFactory SchmFac { get; set; } 
        /// <summary>
        /// Reports whether the given name already exists, and how.
        /// </summary>
        DupType DuplicateName(string name);     // 같은 이름이 있는지 확인하는 메서드        
        /// <summary>
        /// ep에 해당하는 symbolvalue값을 반환
        /// </summary>
        /// <param name="ep"></param>
        /// <returns></returns>
        string GetSymbolValue(EntityPack ep);

        /// <summary>
        /// Returns the status value for the given entity.
        /// </summary>
        string GetStatusValue(EntityPack ep);
    }
}
