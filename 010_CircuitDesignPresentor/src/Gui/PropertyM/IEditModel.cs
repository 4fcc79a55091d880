using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CompositeAction;
using Lemonade;
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Shared state for the property panel over one or more selected figures and their entities.
    /// </summary>
    public interface IEditModel
    {
        ObjectCreationManager Ocm { get; set; }
        /// <summary>
        /// 프로퍼티 대상 디자인 문서
        /// </summary>
        ICircuitDesign Design { get; set; }
        /// <summary>
        /// 사용 중인 LiveDesign 목록
        /// 이벤트에 기준으로 0이나 1의 객체가 저장되고
        /// 프로퍼티 대상 객체 정보 집합에서 Share상태를 Use로 설정 전환할 때만
        /// 1 이상에 객체가 저장된다.
        /// Share:Use == 1:1 일 때 전환하는 Use 디자인 문서가 열려 있으면
        /// 그것을 저장 객체로 삼고 그렇지 않으면 LibraryGetter를 통해서 그것을
        /// 얻어서 이 객체에 약속된 규칙에 따라 키값이 부여되어 저장한다.
        /// 적용 순서에 따라서 Share:Use == 1:1 할당 순서는 Use - LiveDesign,
        /// Share:Use == 0:1 할당 순서는
        /// UnSharedEntityMap - ShareEntityMap - UsedSchemCountPerDesignMap(LiveDesign)
        /// 되어 있다.
        /// </summary>
        Dictionary<string, ICircuitDesign> UsedLiveDesigns { get; set; }

        /// <summary>
        /// 프로퍼티 대상 도형 객체
        /// </summary>
        List<IFigure> Figures { get; set; }
        /// <summary>
        /// 프로퍼티 대상 도형의 SchmConn
        /// </summary>
        List<SchmConn> Schms { get; set; }
        /// <summary>
        /// 프로퍼티 대상 도형의 Cvty
        /// </summary>
        List<EntityConn> Cvties { get; set; }
        /// <summary>
        /// Existing entities of the selected figures, and entities newly created while editing.
        /// </summary>
        List<EntityPack> Entities { get; set; }
        List<EntityPack> NewEntities { get; set; }
        /// <summary>
        /// 인라인 연결의 Connector Pair -Left, Right
        /// </summary>
        Pair<ConnectorEntity, ConnectorEntity> InlinePairConnector { get; set; }

        /// <summary>
        /// Type and SubType are integer codes for the selection.
        /// </summary>
        int Type { get; set; }
        int SubType { get; set; }
        List<EntityType> ParentTypes { get; set; }

        string SymbolId { get; set; }
        string SymbolDocumentId { get; set; }
        string LibraryId { get; set; }

        int NumOfCavities { get; set; }
        int RevisionNumber { get; set; }

        // 원래 이름은 Dictionary<EntityType, Dictionary<string, long>>
        // 2022/05/10 - 사용빈도가 높지 않은 설계 도면에서 Open 되는 시간이 너무 길어져 이를 개선하기 위한 변경
        Dictionary<string, int> DupNameMap { get; set; }

        Dictionary<string, string> SelFigureIds { get; set; }
        Dictionary<string, PartAdditionInfo> SubPaiMap { get; set; }
        // LiveDesign은 Use상태로 저장되는 것과 유사성이 많지만
        // 다른 점도 있다.
        // 그것은 Use그림이 여러 문서에 있으나 LiveDesign은 씬이 `하나`다
        // Diff상태는 프로퍼티 UI에서 설정한 자재 타입에 따른 표시여부를 갖는다
        Dictionary<string, bool> DiffVisible { get; set; }
        /// <summary>
        /// Whether the library entry for the selection could be found.
        /// </summary>
        bool CanFindLib { get; set; }

        // 심볼값 속성 표시여부
        bool IsVisibleUpt { get; set; }
        // Use심볼이면 디자인 도면 id, LiveDesgin 심볼이면 Cmigit을 식별하자
        // 이 속성과 SelFigureId는 객체 1개 이상일 때 활용할 수 없다.
        // no : -1
        // LiveDesign : 0
        // 0 < x < x+2 : DesignDocId
        int IdentyIdx { get; set; }

        // 프로퍼티에서 단말 크기만을 수정하면 관련된 것은
        // Connectivity, 심볼, 공유 정보, 네트워크 admin 서버이지만
        // 간단히 생각해서 객체의 attr에 저장한 pin pair을 갱신하면 된다
        List<Pair<EntityPack, EntityPack>> PinPairMap { get; set; }

        /// <summary>
        /// 프로퍼티 생성시 변경가능 여부 판단을 위한 팩토리
        /// </summary>
        SchmFactory SchmFac { get; set; }

        /// <summary>
        /// Checks a name against existing names and returns what kind of duplicate it is.
        /// </summary>
        DupType DuplicateName(string name);
        // 심볼값의 값을 반환한다
        string GetSymbolValue(EntityPack ep);
        // 제작값의 값을 반환한다
        string GetStatusValue(EntityPack ep);
    }

    /// <summary>
    /// Property panel: Do loads figures, IsChanged reports pending edits, Save applies them and
    /// Clear resets the panel.
    /// </summary>
#if DUPLICATE_COPY // IPropertyPnl builds from 051_CircuitDesignPresentor/src/Gui/PropertyM/IPropertyPnl.cs
    internal interface IPropertyPnl
    {
        bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures);
        bool IsChanged();
        void Save();
        void Clear();
    }
#endif
}
