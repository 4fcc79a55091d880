/*
 * Defines the contracts that make up a harness design. IHarnessDesign ties together a CAD
 * presenter, a relation container, a stored document, an undo ActionManager and display settings.
 * IHarnessDocument is a MongoRepository entity holding three item containers plus a part store and
 * a code store. IHarnessItemContainer, IPartContainer and ICodeContainer declare the add, find,
 * update and delete calls those stores offer. Most mutating calls report their outcome as a bool.
 */
namespace WiringSystem.Presentor
{
    using ZenbeNex;
    using Lemonade.Core;
    // using Lemonade.Geometry.Figures; (no file declares this namespace)
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using WiringSystem.Model;
    // using WiringSystem.Model.Bom; (no file declares this namespace)
    // using WiringSystem.Model.Layers; (no file declares this namespace)
    using WiringSystem.Model.Parts;
    // using WiringSystem.Model.Item; (no file declares this namespace)
    // using WiringSystem.Model.Parts.Connector; (no file declares this namespace)
    using WiringSystem.Presentor.Management;
    using WiringSystem.Presentor.Management.UserAuthMgr;

    // using WiringSystem.Presentor.Gui.UserControls; (no file declares this namespace)
    using GuiLabs.Undo;
    using WiringSystem.Presentor.Helper;

    /// <summary>
    /// Every member is read-write, so any part of a design, even its document or presenter, can be
    /// replaced after construction.
    /// </summary>
    public interface IHarnessDesign
    {
        /// <summary>
        /// 부모 리비전 Id
        /// </summary>
        string ParentRevisionId { get; set; }

        /// <summary>
        /// 하네스 이름
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// 회로도 캐드 프리젠터
        /// </summary>
        ICadPresentor Presentor { get; set; }

        /// <summary>
        /// 회로도 관계 런타임 컨테이너 
        /// </summary>
        IRelationContainer RelationContainer { get; set; }

        /// <summary>
        /// 회로도 문서 저장소
        /// </summary>
        IHarnessDocument Document { get; set; }

        /// <summary>
        /// Undo and redo manager from GuiLabs.Undo for edits made to this design.
        /// </summary>
        ActionManager ActionManager { get; set; }

        #region 속성 지정

        /// <summary>
        /// Maps each string key to a list of strings, so one key can relate to several entries.
        /// </summary>
        IDictionary<string, IList<string>> DataToFigureRelationMap { get; set; }
        bool Dirty { get; set; }
        SheetInfo SheetInformation { get; set; }
        ModelLoadMode Mode { get; set; }
        //210324 PCM3
        WiringSystem.Presentor.Management.WireTreeLists WireTreelist { get; set; }
        /// <summary>
        /// Declared as a concrete List, so callers can add or remove pairs directly.
        /// </summary>
        List<WiringSystem.Presentor.Helper.CircuitPair> CircuitPairList { get; set; }
        string Category { get; set; }

        //211026 : Design Main 설정 조덩
        int[] OnOffSettings { get; set; }
        #endregion

    }


    /// <summary>
    /// Inheriting MongoRepository.IEntity gives each document its own Id; its three item containers
    /// share one interface, so code written against IHarnessItemContainer works on any of them.
    /// </summary>
    public interface IHarnessDocument : MongoRepository.IEntity
    {
        IHarnessItemContainer Topologies { get; set; }
        IHarnessItemContainer PartAssignments { get; set; }
        IHarnessItemContainer Connectivities { get; set; }
        IPartContainer Parts { get; set; }
        ICodeContainer Codes { get; set; }
    }

    /// <summary>
    /// The signatures group items by integer category, each group being a dictionary keyed by
    /// string, as GetItemContainer and ExistContainer show.
    /// </summary>
    public interface IHarnessItemContainer
    {
        bool AddItem(BaseItem item);
        bool RemoveItem(BaseItem item);
        /// <summary>
        /// Removal has three forms: by instance, by key with a runtime Type, or by key with a
        /// generic type.
        /// </summary>
        bool RemoveItem(string key, Type type);
        bool RemoveItem<T>(string key) where T : BaseItem;
        T FindItem<T>(string key) where T : BaseItem;
        BaseItem FindItem(string key, int itemCategory);
        IList<T> GetItems<T>() where T : BaseItem;
        IEnumerable<BaseItem> AllItems();
        IDictionary<string, BaseItem> GetItemContainer(BaseItem item);
        IDictionary<string, BaseItem> GetItemContainer(int category);
        bool ExistContainer(int category);
        IHarnessItemContainer Copy();
    }

    /// <summary>
    /// Generic store for MongoRepository entities, with lookup by id or by LINQ expression, raw
    /// MongoDB queries, and single or batch create and update.
    /// </summary>
    public interface IPartContainer
    {
        T FindPart<T>(string id) where T : class, MongoRepository.IEntity;
        T FindPart<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria) where T : class, MongoRepository.IEntity;
        /// <summary>
        /// Takes a legacy driver query together with an IMongoFields projection, so returned
        /// objects may hold only the selected fields.
        /// </summary>
        List<T> FindQuery<T>(MongoDB.Driver.IMongoQuery query, MongoDB.Driver.IMongoFields fields) where T : class, MongoRepository.IEntity;
        bool CreatePart<T>(T part) where T : class, MongoRepository.IEntity;
        bool CreateParts<T>(IEnumerable<T> parts) where T : class, MongoRepository.IEntity;
        bool DeletePart<T>(string id) where T : class, MongoRepository.IEntity;
        bool UpdatePart<T>(T part) where T : class, MongoRepository.IEntity;
        bool UpdateParts<T>(IEnumerable<T> parts) where T : class, MongoRepository.IEntity;
        bool DeleteAll<T>() where T : class, MongoRepository.IEntity;
        IList<T> Parts<T>() where T : class, MongoRepository.IEntity;
        IList<T> Parts<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria) where T : class, MongoRepository.IEntity;

        /// <summary>
        /// Maps string keys to LibReference entries, exposed as a concrete, settable Dictionary.
        /// </summary>
        Dictionary<string, LibReference> ReferenceMap { get; set; }
    }

    /// <summary>
    /// Mirrors IPartContainer for Model.Codes.Code types, but has no raw-query method and no batch
    /// update.
    /// </summary>
    public interface ICodeContainer
    {

        T FindCode<T>(string id) where T : Model.Codes.Code;
        T FindCode<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria) where T : Model.Codes.Code;
        bool CreateCode<T>(T code) where T : Model.Codes.Code;
        bool CreateCodes<T>(IEnumerable<T> codes) where T : Model.Codes.Code;
        bool DeleteCode<T>(string id) where T : Model.Codes.Code;
        bool UpdateCode<T>(T part) where T : Model.Codes.Code;
        bool DeleteAll<T>() where T : Model.Codes.Code;
        IList<T> Codes<T>() where T : Model.Codes.Code;
        IList<T> Codes<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria) where T : Model.Codes.Code;
    }
}
