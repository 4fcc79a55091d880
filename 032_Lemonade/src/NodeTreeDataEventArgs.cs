/*
 * Three EventArgs types that carry a tree event's payload: a data value, an INode, or an INode
 * paired with a NodeTreeInsertOperation.
 */
using System;   

namespace Lemonade
{
    public class NodeTreeDataEventArgs<T> : EventArgs
    {
        public T Data { get { return _Data; } }
        /// <summary>
        /// Set only by the constructor and exposed through a getter, so the payload is fixed once
        /// the args are built; the other two classes follow the same pattern.
        /// </summary>
        private T _Data = default(T);

        public NodeTreeDataEventArgs(T data)
        {
            _Data = data;
        }
    }

    public class NodeTreeNodeEventArgs<T> : EventArgs
    {
        public INode<T> Node { get { return _Node; } }
        private INode<T> _Node = null;

        public NodeTreeNodeEventArgs(INode<T> node)
        {
            _Node = node;
        }
    }

    public class NodeTreeInsertEventArgs<T> : EventArgs 
    {
        public NodeTreeInsertOperation Operation { get { return _Operation; } }
        public INode<T> Node { get { return _Node; } }

        private INode<T> _Node = null;
        private NodeTreeInsertOperation _Operation;
        public NodeTreeInsertEventArgs( NodeTreeInsertOperation operation, INode<T> node)
        {
            _Operation = operation;
            _Node = node;
        }
    }

}
