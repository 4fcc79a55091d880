/*
 * Append-only singly linked list of Node objects that tracks head, tail and size. addNode links a
 * new node after the tail and then sets its fields. getValues and getSubs walk from the head, so
 * they return values and subs in insertion order as parallel lists.
 */
using System;
using System.Collections.Generic;

namespace ExpressionReducer.TruthTableSolver
{
    public class Tlist
    {
        // c'tor
        public Tlist()
        {
            size = 0;
            head = null;
            tail = null;
        }

        // methods

        public void addNode(int value, int sub, Boolean mark)
        {
            Node newNode = new Node();

            // An empty list makes the new node both head and tail; otherwise size keeps tail
            // non-null.
            if (size == 0)
                head = tail = newNode;
            else
            {
                tail.setNext(newNode);
                tail = newNode;
            }

            size++;

            newNode.setValue(value);
            newNode.setSub(sub);
            newNode.setMark(mark);
        }

        public void addNode(int value)
        {
            // Shorthand for a node with sub 0 and mark cleared.
            addNode(value, 0, false);
        }

        public int getSize()
        {
            return size;
        }

        public Node getHead()
        {
            return head;
        }

        public Node getTail()
        {
            return tail;
        }

        public List<int> getValues()
        {
            List<int> result=new List<int>();

            for (Node curr = head; curr != null; curr = curr.getNext())
            {
                result.Add(curr.getValue());
            }

            return result;
        }

        public List<int> getSubs()
        {
            List<int> result = new List<int>();

            for (Node curr = head; curr != null; curr = curr.getNext())
            {
                result.Add(curr.getSub());
            }

            return result;
        }

        // instance variables

        private int size;
        private Node head;
        private Node tail;
    }
}
