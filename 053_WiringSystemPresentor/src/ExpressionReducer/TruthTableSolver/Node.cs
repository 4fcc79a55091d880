/*
 * Singly linked list node carrying an integer value, an integer sub and a mark flag. A new node
 * starts with value -1, sub 0, mark false and no successor; Tlist sets the fields after linking
 * the node.
 */
using System;

namespace ExpressionReducer.TruthTableSolver
{
    public class Node
    {
        // c'tor
        public Node()
        {
            value = -1;
            sub = 0;
            next = null;
            mark = false;
        }

        // methods

        public void setValue(int v)
        {
            value = v;
        }

        public void setSub(int s)
        {
            sub = s;
        }

        public void setNext(Node n)
        {
            next = n;
        }

        public void setMark(Boolean m)
        {
            mark = m;
        }

        public int getValue()
        {
            return value;
        }

        public int getSub()
        {
            return sub;
        }

        public Node getNext()
        {
            return next;
        }

        public Boolean getMark()
        {
            return mark;
        }

        // instance variables

        private int value;
        private int sub;
        /// <summary>
        /// Null marks the tail of the list.
        /// </summary>
        private Node next;
        private Boolean mark;

    }
}
