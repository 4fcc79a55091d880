using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lemonade
{
    /// <summary>
    /// One object is node, enumerable and enumerator at once. GetEnumerator returns this node, so
    /// every foreach over it shares one cursor and nested loops over the same node interfere.
    /// </summary>
    public class DoubleLinkNode<T>:IEnumerator<DoubleLinkNode<T>>,IDisposable,IEnumerable<DoubleLinkNode<T>>
    {
        DoubleLinkNode<T> m_current = null;
        /// <summary>
        /// -1 means no node has been visited yet; the first MoveNext raises it to 0 at this node.
        /// </summary>
        int m_positionCount = -1;
        /// <summary>
        /// Initializes empty node
        /// </summary>
        public DoubleLinkNode()
        {

        }
        public DoubleLinkNode(T data)
        {
            Data = data;
        }
        /// <summary>
        /// Front node
        /// </summary>
        public DoubleLinkNode<T> Front { get; set; }
        /// <summary>
        /// Rear node
        /// </summary>
        public DoubleLinkNode<T> Rear { get; set; }

        public T Data { get; set; }

        /// <summary>
        /// Splices the whole list holding item between this node and its old Front. With A-B,
        /// B.InsertFront(X) where X-Y is a list gives A-X-Y-B. item must not be null or belong to
        /// this node's list.
        /// </summary>
        public void InsertFront(DoubleLinkNode<T> item)
        {
            // Front is read before it is overwritten below, otherwise the old neighbour would be
            // lost.
            DoubleLinkNode<T> oldfront = Front;
            DoubleLinkNode<T> itemfirst = item.FirstNode;
            if (oldfront!= null )
            {
                oldfront.Rear = itemfirst;
                itemfirst.Front = oldfront;
            }

            DoubleLinkNode<T> lastitem = item.LastNode;
            if(lastitem != null)
            {
                lastitem.Rear = this;
                this.Front = lastitem;
            }
        }

        /// <summary>
        /// Inserts the whole list of the item right behind this node.
        /// </summary>
        /// <param name="item"></param>
        public void InsertRear(DoubleLinkNode<T> item)
        {
            // Read before Rear is replaced. With A-B, A.InsertRear(X) where X-Y is a list gives
            // A-X-Y-B.
            DoubleLinkNode<T> oldRear = Rear;
            
            DoubleLinkNode<T> firstItem = item.FirstNode;
            if(firstItem != null)
            {
                firstItem.Front = this;
                this.Rear = firstItem;               
            }

            // Never null, since LastNode starts its walk at item.
            DoubleLinkNode<T> lastItem = item.LastNode;
            if ( oldRear != null)
            {
                lastItem.Rear = oldRear;
                oldRear.Front = lastItem;
            }
        }
        /// <summary>
        /// Attaches the item behind the last node of the list.
        /// </summary>
        /// <param name="item"></param>
        public void AttachAtLastRear(DoubleLinkNode<T> item)
        {
            // Only item's Front is set, so any nodes already behind item come along with it.
            DoubleLinkNode<T> oldLastRear = LastNode;
            DoubleLinkNode<T> exists = oldLastRear.Rear;            
            if (exists == null)
            {
                item.Front = oldLastRear;
                oldLastRear.Rear = item;
            }
            else
            {
				item.Front   = exists;
				exists.Rear  = item;
            }
        }
        /// <summary>
        /// Attaches the item in front of the first node of the list.
        /// </summary>
        /// <param name="item"></param>
        public void AttachAtFirstFront(DoubleLinkNode<T> item)
        {
            DoubleLinkNode<T> oldFirst = FirstNode;
            DoubleLinkNode<T> exists = oldFirst.Front;
            if(exists == null)
            {
                item.Rear = oldFirst;
                oldFirst.Front = item;
            }
            else
            {
                item.Rear = exists;
                exists.Front = item;
            }
        }
        /// <summary>
        /// The node has no front node but has a rear node
        /// </summary>
        public bool IsHead
        {
            get
            {
                // True only when Front is null and Rear is not, so an isolated node is not a head.
                // For any node exactly one of IsHead, IsTail, IsMiddle and Isolated holds.
                if (!(Front != null || Rear == null))
                    return true;

                return false;
            }
        }
        public bool IsTail
        {
            get
            {
                // True only when Rear is null and Front is not.
                if (!(Rear != null || Front == null))
                    return true;
                return false;
            }
        }
        public bool IsMiddle
        {
            get {
                if (Front != null && Rear != null)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// this node is completely separately
        /// </summary>
        public bool Isolated
        {
            get
            {
                if (Front == null && Rear == null)
                    return true;
                return false;
            }
        }        
        /// <summary>
        /// a node can exist existing rear to the node
        /// </summary>
        public bool ExistRear
        {
            get{
                return (Rear != null);
            }
        }

        /// <summary>
        /// a node can exist existing front to the node
        /// </summary>
        public bool ExistFront
        {
            get
            {
                return (Front != null);
            }
        }

        /// <summary>
        /// Searches from the first node, so nodes in front of this one are included, and returns
        /// the first match from the head. Every node reached must hold non-null Data, since Equals
        /// is called on it.
        /// </summary>
        public DoubleLinkNode<T> FindNode( T data )
        {
            if(data == null)
                return null;

            DoubleLinkNode<T> temp = FirstNode;
            while( temp != null )
            {
                if( temp.Data.Equals( data ) )
                    return temp;

                temp = temp.Rear;
            }
            return null;
        }

        /// <summary>
        /// Compares by reference; returns node itself when it shares this list, otherwise null.
        /// </summary>
        public DoubleLinkNode<T> FindNode(DoubleLinkNode<T> node )
        {
            if( node == null )
                return null;

            DoubleLinkNode<T> temp = FirstNode;
            while( temp != null )
            {
                if( temp == node )
                    return temp;
                temp = temp.Rear;
            }

            return null;
        }

        /// <summary>
        /// May remove this node itself. The removed node is left isolated and its former neighbours
        /// are joined.
        /// </summary>
        public bool Remove(T data )
        {
            DoubleLinkNode<T> removedNode = FindNode( data );

            if( removedNode == null )
                return false;

            DoubleLinkNode<T> front = removedNode.Front;
            DoubleLinkNode<T> rear = removedNode.Rear;
            if( front == null )
            {
                if( rear != null )
                    rear.Front = null;
            }
            if( rear == null )
            {
                if( front != null )
                    front.Rear = null;
            }
            
            // When one side is null, the other neighbour becomes the new head or tail.
            if( front != null )
                front.Rear = rear;
            if( rear != null )
                rear.Front = front;

            removedNode.Front = null;
            removedNode.Rear = null;
            return true;
        } 
        /// <summary>
        /// checking whether node lies in the front direction or not..
        /// </summary>
        /// <param name="node">node to find</param>
        /// <returns>success or false</returns>
        public bool ContainsFrontDirection(DoubleLinkNode<T> node)
        {
            // This node itself is never counted. Equals is not overridden here, so matching is by
            // reference.
            if( node == null )
                return false;
            DoubleLinkNode<T> target = this.Front;

            if( node.Equals( target ) )
                return true;
            // The final step compares against null and yields false.
            while( target != null )
            {
                target = target.Front;
                if( node.Equals( target ) )
                    return true;
            }
            return false;
        }
        /// <summary>
        /// checking whether node lies in the rear direction or not..
        /// </summary>
        /// <param name="node">node to find.</param>
        /// <returns>success or false</returns>
		public bool ContainsRearDirection(DoubleLinkNode<T> node)
		{
			if (node == null)
				return false;

            DoubleLinkNode<T> target = Rear;

			if ( node.Equals( target  ))
				return true;

            while( target != null )
            {
                target = target.Rear;
                if( node.Equals( target ) )
                    return true;
            }
			return false;
		}
        /// <summary>
        /// This makes to get a first node
        /// for the node in the linked list
        /// </summary>
        public DoubleLinkNode<T> FirstNode
        {
            // Walks Front pointers until a node has none; the list must be acyclic or this never
            // returns.
            get {
                DoubleLinkNode<T> first = this;
                while (first != null)
                {
                    if (first.Front == null)
                        return first;
                    first = first.Front;
                }
                return null;
            }
        }
        /// <summary>
        /// This makes to get a last node
        /// for the node in the linked list
        /// </summary>
        public DoubleLinkNode<T> LastNode
        {
            get
            {
                DoubleLinkNode<T> last = this;
                while( last != null )
                {
                    if( last.Rear == null )
                        return last;
                    last = last.Rear;
                }

                return null;
            }
        }

        public override string ToString()
        {
            // Only a head prints the list; isolated, middle and tail nodes give an empty string.
            // Values 1, 2, 3 print as "1  2  3".
            if( !IsHead )
                return "";

            StringBuilder sb = new StringBuilder();
            sb.Append( Data.ToString() );

            DoubleLinkNode<T> next = Rear;
            while( next != null )
            {
                sb.Append( "  " );
                sb.Append( next.Data.ToString() );
                next = next.Rear;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null before the first MoveNext and after the last node.
        /// </summary>
        public DoubleLinkNode<T> Current
        {
            get { return m_current; }
        }


        public void Dispose()
        {
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // A null cursor starts the walk at this node, not at FirstNode, so nodes in front are
            // never enumerated. Since the cursor is null again after the last node, a new foreach
            // restarts; GetEnumerator also resets it after an early exit.
            if(m_current == null )
            {
                this.Reset();
                m_current = this;
            }
            else if( m_current != null)
            {
                m_current = m_current.Rear;
            }
            m_positionCount++;

            if( m_current != null )
                return true;
            return false;
        }

        public void Reset()
        {
            m_positionCount = -1;
            m_current = null;
        }
        public IEnumerator<DoubleLinkNode<T>> GetEnumerator( )
        {
            this.Reset();
            return this;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }
    }
} 
