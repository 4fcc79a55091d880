/*
 * Rebuilds a chain of DoubleLinkNode in place: the nodes are collected by enumerating from the
 * head, every link is cleared, and the nodes are reattached one at a time.
 */
using System;
using System.Collections.Generic;

namespace Lemonade
{
    public static class DoubleLinkHelper
    {
        public static DoubleLinkNode<T> ReOrder<T>(DoubleLinkNode<T> node, Boolean moveHeadLast)
        {
            // A lone node is returned unchanged, as is a tail when moveHeadLast is true or a head
            // when it is false.
            if (node.Isolated) return node;

            if (moveHeadLast)
            {
                if (node.IsTail) return node;
            }
            else
            {
                if (node.IsHead) return node;
            }

            DoubleLinkNode<T> taggetHeadNode = node.FirstNode;
            // FirstNode is null when the Front links cycle, and the chain is then left as it is.
            if (taggetHeadNode == null) return node;

            List<DoubleLinkNode<T>> reOrderNodes = new List<DoubleLinkNode<T>>(taggetHeadNode);
            int length = reOrderNodes.Count;
            for (int i = 0; i < length; i++)
            {
                // Clearing every link first lets each node be reattached alone, without dragging
                // old neighbours along.
                reOrderNodes[i].Front = null;
                reOrderNodes[i].Rear = null;
            }

            if (moveHeadLast)
            {
                for (int i = 1; i < length; i++)
                {
                    // Each node goes in front of the current first one, so A B C becomes C B A and
                    // the returned old head ends up last.
                    taggetHeadNode.AttachAtFirstFront(reOrderNodes[i]);
                }
            }
            else
            {
                for (int i = 1; i < length; i++)
                {
                    // Appending in list order rebuilds A B C unchanged and returns A.
                    taggetHeadNode.AttachAtLastRear(reOrderNodes[i]);
                }
            }
            return taggetHeadNode;
        }
        public static void Reverse<T>(DoubleLinkNode<T> node)
        {
            if (node == null) return;
            if (node.Isolated) return;

            List<DoubleLinkNode<T>> reOrderNodes = new List<DoubleLinkNode<T>>(node.FirstNode);
            int length = reOrderNodes.Count;

            DoubleLinkNode<T> tail = reOrderNodes[length - 1];
            for (int i = 0; i < length; i++)
            {
                reOrderNodes[i].Front = null;
                reOrderNodes[i].Rear = null;
            }

            for (int i = length - 2; i >= 0; i--)
            {
                // Appending the rest backwards after the old tail turns A B C into C B A, with C
                // now the head.
                tail.AttachAtLastRear(reOrderNodes[i]);
            }
        }
    }
}
