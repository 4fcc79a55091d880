using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Document;
using ZenbeNex;

namespace ProjectSystem.Action
{
    /// <summary>
    /// Holds the shared requirement-tree state behind the three manager interfaces; it has no logic
    /// of its own, and every list starts null until set.
    /// </summary>
    public class RequestManager
        : IRequestManager, IPnlRequestManager
        , IRequestControllerManager
    {
        /// <summary>
        /// 트리 노드 리스트
        /// </summary>
        public Dictionary<string, TreeListNode> treeNodes { get; set; }
        /// <summary>
        /// 유닛 노드 리스트
        /// </summary>
        public Dictionary<string, GroupRequest> unitNodes { get; set; }
        /// <summary>
        /// 필터용 리스트
        /// </summary>
        public BindingList<GroupRequest> blRequest { get; set; }
        /// <summary>
        /// 원 데이터
        /// </summary>
        public BindingList<GroupRequest> treeData { get; set; }
        /// <summary>
        /// 현재 요구사항
        /// </summary>
        public GroupRequest currentUr { get; set; }
        /// <summary>
        /// 가 데이터
        /// </summary>
        public BindingList<GroupRequest> fakeTreeData { get; set; }
        /// <summary>
        /// 그룹 요구사항 리스트
        /// </summary>
        public List<BindingList<GroupRequest>> groupBlRequest { get; set; }
        /// <summary>
        /// These collections, like the ones above, are assigned by callers; nothing here keeps them
        /// in step with one another.
        /// </summary>
        public List<EntityManager> entities { get; set; }
        public RequestDataList dataList { get; set; }
        public List<IFigure> figureList { get; set; }
        public ZenbeNex.CadControl symCadView { get; set; }
    }
}
