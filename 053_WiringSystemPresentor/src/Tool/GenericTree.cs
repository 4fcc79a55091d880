/*
 * Generic tree whose type parameter is the node's own derived type, so children and visitor
 * arguments are typed as that derived node. GenericTreeNext<T> is such a node and carries an Id
 * and a double Value. Traverse and TraverseDataIn walk the tree depth-first in pre-order: the
 * visitor sees a node before its children, with depth 0 at the node where the walk started.
 * TraverseDataIn also passes the same dictionary instance to every visit.
 */
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Tool
{
    public class GenericTree<T> where T : GenericTree<T>
    {
        readonly T Data;

        protected List<T> children;

        public GenericTree()
        {
            this.children = new List<T>();
        }

        public virtual void AddChild(T newChild)
        {
            this.children.Add(newChild);
        }

        public void TraverseDataIn(Dictionary<string, string> cstDic, Action<int, Dictionary<string, string>, T> visitor)
        {
            traverseDataIn(0, cstDic, visitor);
        }

        protected virtual void traverseDataIn(int depth, Dictionary<string, string> cstDic, Action<int, Dictionary<string, string>, T> visitor)
        {
            // The cast succeeds only when the instance really is a T, as it is for
            // GenericTreeNext<T>.
            visitor(depth, cstDic, (T)this);

            foreach (T child in children)
            {
                child.traverseDataIn(depth + 1, cstDic, visitor);
            }
        }

        public void Traverse(Action<int, T> visitor)
        {
            traverse(0, visitor);
        }

        protected virtual void traverse(int depth, Action<int, T> visitor)
        {
            visitor(depth, (T)this);

            foreach (T child in children)
            {
                child.traverse(depth + 1, visitor);
            }
        }

        public int Search(T value)
        {
            // List.BinarySearch with the default comparer, so the children must be comparable and
            // already in sorted order; AddChild appends them in call order. A non-negative result
            // is an index, and a negative result is the bitwise complement of the insertion point.
            return children.BinarySearch(value);
        }
    }

    public class GenericTreeNext<T> : GenericTree<GenericTreeNext<T>>
    {
        public T Id { get; set; }

        public double Value { get; set; }

        public GenericTreeNext(T id)
        {
            this.Id = id;
        }

        public GenericTreeNext(T id, double value)
        {
            this.Id = id;
            this.Value = value;
        }
    }
}
