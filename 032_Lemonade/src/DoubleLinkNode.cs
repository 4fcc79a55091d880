/*
 * Each node is both a link in a doubly linked chain, joined through Front and Rear, and an
 * enumerator over that chain from itself toward Rear. There is no list object holding the ends:
 * FirstNode and LastNode walk the links to find them, and searching, inserting and removing start
 * from there. Enumeration state lives in the node itself, so GetEnumerator hands back the node and
 * a second loop over the same node resets the first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lemonade
{
    public class DoubleLinkNode<T> : IEnumerator<DoubleLinkNode<T>>, IEnumerable<DoubleLinkNode<T>>
    {
        /// <summary>
        /// Node the running enumeration stands on; null before the first MoveNext and after
        /// stepping past the tail.
        /// </summary>
        private DoubleLinkNode<T> m_current;
        /// <summary>
        /// Counts MoveNext calls since Reset, starting at -1 so the first node is position 0.
        /// </summary>
        public int m_positionCount = -1;

        public DoubleLinkNode()
        {
        }

        public DoubleLinkNode(T data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Front points toward the head and Rear toward the tail; the linking methods set both
        /// sides of each link so the two stay mirrored.
        /// </summary>
        public DoubleLinkNode<T> Front { get; set; }
        public DoubleLinkNode<T> Rear { get; set; }
        public T Data { get; set; }

        public void InsertFront(DoubleLinkNode<T> item)
        {
            if (item == null) return;

            DoubleLinkNode<T> orgFront = this.Front;
            // The whole chain item belongs to, from its first to its last node, is spliced in, not
            // item alone.
            DoubleLinkNode<T> srcFront = item.FirstNode;

            // Example: for A C, C.InsertFront(B) links A to B here and B to C below, giving A B C.
            if (orgFront != null)
            {
                orgFront.Rear = srcFront;
                srcFront.Front = orgFront;
            }

            DoubleLinkNode<T> srcRear = item.LastNode;
            if (srcRear != null)
            {
                srcRear.Rear = this;
                this.Front = srcRear;
            }
        }

        public void InsertRear(DoubleLinkNode<T> item)
        {
            if (item == null) return;

            DoubleLinkNode<T> orgRear = this.Rear;
            // Mirror of InsertFront: A.InsertRear(B) on A C links A to B first, then B back to C.
            DoubleLinkNode<T> srcFront = item.FirstNode;

            if (srcFront != null)
            {
                srcFront.Front = this;
                this.Rear = srcFront;
            }

            DoubleLinkNode<T> srcRear = item.LastNode;
            if (orgRear != null)
            {
                srcRear.Rear = orgRear;
                orgRear.Front = srcRear;
            }
        }

        public void AttachAtLastRear(DoubleLinkNode<T> item)
        {
            if (item == null) return;

            // Only item.Front is set, so whatever already follows item stays attached;
            // DoubleLinkHelper clears all links first so each item arrives alone.
            DoubleLinkNode<T> tail = this.LastNode;
            DoubleLinkNode<T> temp = tail.Rear;
            if (temp == null)
            {
                item.Front = tail;
                tail.Rear = item;
            }
            else
            {
                item.Front = temp;
                temp.Rear = item;
            }
        }
        public void AttachAtFirstFront(DoubleLinkNode<T> item)
        {
            if (item == null) return;

            DoubleLinkNode<T> head = this.FirstNode;
            // FirstNode is null when the Front links cycle, and then nothing is attached.
            if (head == null) return;

            DoubleLinkNode<T> temp = head.Front;
            if (temp == null)
            {
                item.Rear = head;
                head.Front = item;
            }
            else
            {
                item.Rear = temp;
                temp.Front = item;
            }
        }

        /// <summary>
        /// For any node exactly one of IsHead, IsTail, IsMiddle and Isolated is true, so a lone
        /// node counts as neither head nor tail.
        /// </summary>
        public Boolean IsHead
        {
            get
            {
                if (Front == null && Rear != null) return true;
                return false;
            }
        }

        public Boolean IsTail
        {
            get
            {
                if (Rear == null && Front != null) return true;
                return false;
            }
        }

        public Boolean IsMiddle
        {
            get
            {
                if (Front != null && Rear != null) return true;
                return false;
            }
        }

        public Boolean Isolated
        {
            get
            {
                if (Front == null && Rear == null) return true;
                return false;
            }
        }

        public Boolean ExistRear
        {
            get
            {
                return Rear != null;
            }
        }

        public Boolean ExistFront
        {
            get
            {
                return Front != null;
            }
        }

        public DoubleLinkNode<T> FindNode(T data)
        {
            if (data == null) return null;

            // The search starts at the first node, so nodes in front of this one are found as
            // well.
            DoubleLinkNode<T> current = this.FirstNode;
            while (current != null)
            {
                if (current.Data.Equals(data)) return current;
                current = current.Rear;
            }
            return null;
        }

        public DoubleLinkNode<T> FindNode(DoubleLinkNode<T> node)
        {
            if (node == null) return null;

            DoubleLinkNode<T> current = this.FirstNode;
            while (current != null)
            {
                // Matches by reference, so a different node holding equal data is not found.
                if (current == node) return current;
                current = current.Rear;
            }
            return null;
        }

        public Boolean ExistNode(DoubleLinkNode<T> node)
        {
            if (node == null) return false;

            DoubleLinkNode<T> current = this.FirstNode;
            while (current != null)
            {
                if (current == node) return true;
                current = current.Rear;
            }
            return false;
        }

        public Boolean Remove(T data)
        {
            DoubleLinkNode<T> target = this.FindNode(data);
            if (target == null) return false;

            // Unlinks the first node from the head whose Data equals data and joins its
            // neighbours, e.g. removing B from A B C leaves A C.
            DoubleLinkNode<T> front = target.Front;
            DoubleLinkNode<T> rear = target.Rear;

            if (front == null)
            {
                if (rear != null) rear.Front = null;
            }
            if (rear == null)
            {
                if (front != null) front.Rear = null;
            }
            if (front != null) front.Rear = rear;
            if (rear != null) rear.Front = front;

            // The removed node is fully detached; if it was this node, this is left isolated.
            target.Front = null;
            target.Rear = null;

            return true;
        }

        public Boolean ContainsFrontDirection(DoubleLinkNode<T> node)
        {
            if (node == null) return false;

            // Only nodes strictly in front of this one are checked, so this node itself never
            // matches.
            DoubleLinkNode<T> pointer = Front;
            if (node.Equals(pointer)) return true;

            while (pointer != null)
            {
                pointer = pointer.Front;
                if (node.Equals(pointer)) return true;
            }
            return false;
        }

        public Boolean ContainsRearDirection(DoubleLinkNode<T> node)
        {
            if (node == null) return false;

            DoubleLinkNode<T> pointer = Rear;
            if (node.Equals(pointer)) return true;

            while (pointer != null)
            {
                pointer = pointer.Rear;
                if (node.Equals(pointer)) return true;
            }
            return false;
        }

        public DoubleLinkNode<T> FirstNode
        {
            get
            {
                // Follows Front to the end, e.g. from C in A B C it returns A, and returns null
                // once the walk comes back round to this node.
                DoubleLinkNode<T> current = this;
                while (current != null)
                {
                    if (current.Front == null) return current;
                    current = current.Front;
                    if (current == this) return null;    // cycling
                }
                return null;
            }
        }

        public DoubleLinkNode<T> LastNode
        {
            get
            {
                // Mirror of FirstNode along Rear; from A in A B C it returns C.
                DoubleLinkNode<T> current = this;
                while (current != null)
                {
                    if (current.Rear == null) return current;
                    current = current.Rear;
                    if (current == this) return null;    // cycling
                }
                return null;
            }
        }
        public override string ToString()
        {
            // Only a head prints, giving its chain with values two spaces apart such as "1  2  3";
            // any other node, a lone one included, gives an empty string.
            if (IsHead == false) return "";
            StringBuilder sb = new StringBuilder();
            sb.Append(Data.ToString());
            DoubleLinkNode<T> pointer = Rear;
            while (pointer != null)
            {
                sb.Append("  ");
                sb.Append(pointer.Data.ToString());
                pointer = pointer.Rear;
            }
            return sb.ToString();
        }
        #region IEnumerator

        public DoubleLinkNode<T> Current
        {
            get { return m_current; }
        }

        /// <summary>
        /// Empty, so the end of a foreach leaves the enumeration state as it stopped.
        /// </summary>
        public void Dispose()
        {
        }

        Object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // The walk starts at this node, not at FirstNode, so nodes in front of it are skipped;
            // once past the tail m_current is null again and a further call restarts here.
            if (m_current == null)
            {
                this.Reset();
                m_current = this;
            }
            else
            {
                if (m_current != null) m_current = m_current.Rear;
            }
            m_positionCount++;
            if (m_current != null) return true;
            return false;
        }

        public void Reset()
        {
            m_positionCount = -1;
            m_current = null;
        }

        public IEnumerator<DoubleLinkNode<T>> GetEnumerator()
        {
            // Reset is needed because the node is its own enumerator, so every loop over it shares
            // one position.
            this.Reset();
            return this;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Unlike the generic overload this skips Reset, so a non-generic loop over a node left
            // mid-way continues from that position.
            return this;
        }

        #endregion
    }
}
