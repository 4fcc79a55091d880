/*
 * Generic node that combines a doubly linked chain, through Front and Rear, with a tree, through
 * Parent and JointChilds. It carries a wire name, parent wire names, link type, direction, data
 * and counts. Chain queries follow Front or Rear until they reach a null link, and tree queries
 * follow Parent upward or JointChilds downward. The node is also its own enumerator: it yields
 * itself and then each Rear node, and keeps the position in its own fields, so only one pass can
 * run at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace WiringSystem.Presentor.Bom
{
    public class WireLinkNode<T> : IEnumerator<WireLinkNode<T>>, IEnumerable<WireLinkNode<T>>
    {
        /// <summary>
        /// Strings start as empty text and the Pairs and JointChilds lists are created. Data,
        /// MultiJoints and the Front, Rear and Parent links keep their default values.
        /// </summary>
        public WireLinkNode()
        {
            WireName = "";
            FromParentWireName = "";
            ToParentWireName = "";
            Pairs = new List<T>();
            JointChilds = new List<WireLinkNode<T>>();
            LinkType = WireLinkType.General;
            LinkDirection = Location.None;
            MultiTerminalBind = false;
            LinkPointNumber = 0;
            MultiBindWireNumber = 0;
        }

        /// <summary>
        /// 线名称
        /// </summary>
        public string WireName { get; set; }

        /// <summary>
        /// 初始来自 电线分支--头部位置上一层线体名
        /// </summary>
        public string FromParentWireName { get; set; }

        /// <summary>
        /// 连接指向 电线分支--尾部位置下一层线体名
        /// </summary>
        public string ToParentWireName { get; set; }

        /// <summary>
        /// 前面连接
        /// </summary>
        public WireLinkNode<T> Front { get; set; }

        /// <summary>
        /// 后面连接
        /// </summary>
        public WireLinkNode<T> Rear { get; set; }

        /// <summary>
        /// 上一根连接线体
        /// </summary>
        public WireLinkNode<T> Parent { get; set; }

        /// <summary>
        /// 向头部延伸的其他节点
        /// </summary>
        public List<WireLinkNode<T>> JointChilds { get; set; }


        /// <summary>
        /// 生成对象具有一条以上的连接线的情况
        /// 起到关联Relation的作用
        /// </summary>
        public List<WireLinkNode<T>> MultiJoints { get; set; }

        /// <summary>
        /// 连接类型
        /// </summary>
        public WireLinkType LinkType { get; set; }


        /// <summary>
        /// 连接方向
        /// </summary>
        public Location LinkDirection { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; set; }

        public bool MultiTerminalBind { get; set; }

        /// <summary>
        /// 与其他线连接点跳转数
        /// </summary>
        public int LinkPointNumber { get; set; }


        /// <summary>
        /// 多重线与此电线连接的其他芯线数目
        /// </summary>
        public int MultiBindWireNumber { get; set; }

        /// <summary>
        /// 全部子连接
        /// </summary>
        public List<WireLinkNode<T>> AllJointChilds
        {
            get
            {
                // Depth-first, each child before that child's own children, and the node itself is
                // not included. If A has children B and C, and B has child D, the result for A is
                // B, D, C.
                List<WireLinkNode<T>> nodes = new List<WireLinkNode<T>>();
                AddChilds(this, nodes);
                return nodes;
            }
        }


        private void AddChilds(WireLinkNode<T> currNode, List<WireLinkNode<T>> linkNodes)
        {
            foreach (WireLinkNode<T> node in currNode.JointChilds)
            {
                linkNodes.Add(node);
                    AddChilds(node, linkNodes);
            }
        }



        /// <summary>
        /// 返回连接树的根节点
        /// </summary>
        public WireLinkNode<T> Root
        {
            get
            {
                // A node without a parent is its own root. Otherwise the walk climbs until it
                // finds the ancestor whose Parent is null.
                if (this.Parent == null) return this;
                for (WireLinkNode<T> parent = this.Parent; parent != null; parent = parent.Parent)
                {
                    if (parent.Parent == null) return parent;
                }
                return null;
            }
        }

        /// <summary>
        /// 此节点是否为树的根
        /// </summary>
        public bool IsRoot
        {
            get
            {
                if (Parent == null) return true;
                return false;
            }
        }

        /// <summary>
        /// 此节点是否存在子连接线
        /// </summary>
        public bool HasChildren
        {
            get
            {
                if (JointChilds.Count > 0) return true;
                return false;
            }
        }

        /// <summary>
        /// 此节点是否存在一级子连接线，且一级子连接线其下不存在其他子连接线
        /// </summary>
        public bool HasOnlyOneLevelChildren
        {
            get
            {
                // False when there are no children at all, and also false as soon as one child has
                // children of its own.
                if (HasChildren == false) return false;
                foreach (WireLinkNode<T> node in JointChilds)
                {
                    if (node.HasChildren) return false;
                }
                return true;

            }
        }

        /// <summary>
        /// 节点链接
        /// </summary>
        public void InsertFront(WireLinkNode<T> item)
        {
            // When the item already has a rear chain, that chain is replaced by this node, and
            // the old front is linked to the item.
            WireLinkNode<T> oldFront = this.Front; 
            item.Front = oldFront;
            item.Rear = this;
            // Afterwards the chain reads old front, then item, then this node.
            if (oldFront != null) oldFront.Rear = item;
            this.Front = item;
        }

        /// <summary>
        /// 节点后面连续接续
        /// </summary>
        public void InsertRear(WireLinkNode<T> item)
        {
            // If there is an old rear, it becomes item's Rear; item then becomes this node's Rear
            // and points back to this node.
            WireLinkNode<T> rear = Rear;
            if (rear != null)
            {
                item.Rear = rear;
            }
            item.Front = this;
            Rear = item;
        }

 

        public bool IsHead
        {
            get
            {
                // A node that is linked on both sides is a bridge, and a node that is not linked
                // on either side is isolated. A node that is alone is isolated and none of the
                // other three.
                if (Front == null && Rear != null) return true;
                return false;
            }
        }

        public bool IsTail
        {
            get
            {
                if (Rear == null && Front != null) return true;
                return false;
            }
        }

        public bool IsBridge
        {
            get
            {
                if (Front != null && Rear != null) return true;
                return false;
            }
        }

        public bool Isolated
        {
            get
            {
                if (Front == null && Rear == null) return true;
                return false;
            }
        }

        /// <summary>
        /// 包含全部连线情况
        /// </summary>
        public bool Exist(WireLinkNode<T> node)
        {
            // Checks this node first, then every node toward the front, then every node toward the
            // rear. A null node gives false.
            if (this.Equals(node)) return true;
            if (node == null) return false;

            WireLinkNode<T> frontItem = this.Front;
            if (node.Equals(frontItem)) return true;
            while (frontItem != null)
            {
                frontItem = frontItem.Front;
                if (node.Equals(frontItem)) return true;
            }

            WireLinkNode<T> rearItem = this.Rear;
            if (node.Equals(rearItem)) return true;
            while (rearItem != null)
            {
                rearItem = rearItem.Rear;
                if (node.Equals(rearItem)) return true;
            }
            return false;
        }

        public WireLinkNode<T> Find(string wireName)
        {
            // The search starts at the chain's first node and moves rearward, so it finds a name
            // on either side of this node. Null or empty text gives null.
            if (string.IsNullOrEmpty(wireName)) return null;
            for (WireLinkNode<T> be = this.FirstNode; be != null; be = be.Rear)
            {
                if (be.WireName.Equals(wireName)) return be;
            }
            return null;
        }

        public bool Remove(string wireName)
        {
            WireLinkNode<T> item = Find(wireName);
            if (item == null) return false;
            // The neighbours are joined to each other, and the removed node loses both links.
            // Removing B from A-B-C leaves A-C, with B isolated.
            WireLinkNode<T> frontItem = item.Front;
            WireLinkNode<T> rearItem = item.Rear;
            if (frontItem == null)
            {
                if (rearItem != null)
                    rearItem.Front = null;
            }
            if (rearItem == null)
            {
                if (frontItem != null)
                    frontItem.Rear = null; 
            }

            if (frontItem != null) frontItem.Rear = rearItem;
            if (rearItem != null) rearItem.Front = frontItem;

            item.Front = null;
            item.Rear = null;
            
            return true;
        }

        public bool ContainsFrontDirection(WireLinkNode<T> node)
        {
            // Unlike Exist, this does not count the node itself, and it looks only toward the
            // front.
            if (node == null) return false;
            WireLinkNode<T> frontItem = this.Front;
            if (node.Equals(frontItem)) return true;
            while (frontItem != null)
            {
                frontItem = frontItem.Front;
                if (node.Equals(frontItem)) return true;
            }
            return false;
        }

        public bool ContainsRearDirection(WireLinkNode<T> node)
        {
            // Looks only toward the rear, and the node itself does not count.
            if (node == null) return false;
            WireLinkNode<T> rearItem = this.Rear;
            if (node.Equals(rearItem)) return true;
            while (rearItem != null)
            {
                rearItem = rearItem.Rear;
                if (node.Equals(rearItem)) return true;
            }
            return false;
        }



        public WireLinkNode<T> FirstNode
        {
            get
            {
                // A node with no Front is its own first node, and the same holds for LastNode with
                // Rear.
                for (WireLinkNode<T> bln = this; bln != null; bln = bln.Front)
                {
                    if (bln.Front == null) return bln;
                }
                return null;
            }
        }

        public WireLinkNode<T> LastNode
        {
            get
            {
                for (WireLinkNode<T> bln = this; bln != null; bln = bln.Rear)
                {
                    if (bln.Rear == null) return bln;
                }
                return null;
            }
        }

        public List<T> Pairs { get; set; }

        public override string ToString()
        {
            // Only a chain head prints anything: it returns its name and the names of the rear
            // nodes, separated by two spaces, such as "A  B  C". Every other node, including an
            // isolated one, returns empty text.
            if (!IsHead) return "";
            StringBuilder sb = new StringBuilder();
            sb.Append(this.WireName);
            for (WireLinkNode<T> bln = Rear; bln != null; bln = bln.Rear)
            {
                sb.Append("  ");
                sb.Append(bln.WireName);
            }
            return sb.ToString();
        }

        public WireLinkNode<T> Current
        {
            get
            {
                return m_current;
            }
        }
        /// <summary>
        /// Does nothing, so ending a foreach leaves the position where it stopped.
        /// </summary>
        public void Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            // The first call, in the fresh state, yields this node; each later call moves to Rear.
            // Once the end is passed, m_current is null and the position is no longer -1, so every
            // further call returns false until Reset runs.
            if ((this.m_current == null)
                && (this.m_positionCount == -1))
            {
                this.m_current = this;
            }
            else
            {
                if (this.m_current != null)
                    this.m_current = this.m_current.Rear;
            }
            m_positionCount++;
            if (m_current != null) return true;
            return false;
        }

        public void Reset()
        {
            // Brings back the fresh state, so the next MoveNext starts again at this node.
            m_positionCount = -1;
            m_current = null;
        }



        public IEnumerator<WireLinkNode<T>> GetEnumerator()
        {
            // Returns the node itself, not a new enumerator. Enumerations of the same node share
            // one position, and another pass needs Reset first.
            return this;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this;
        }

        private WireLinkNode<T> m_current;
        /// <summary>
        /// -1 marks the fresh state before the first MoveNext.
        /// </summary>
        private int m_positionCount = -1;
    }
}
