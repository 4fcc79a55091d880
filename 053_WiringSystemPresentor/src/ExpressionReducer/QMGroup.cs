/*
 * An insertion-ordered collection of QMItems that ignores additions equal to an item already
 * present, equality being QMItem.Equals on the row pattern. reduceWith pairs each item here with
 * each item of another group, letting QMItem.reduceWith put every one-position merge into
 * reducedGroup.
 */
using System.Collections;

namespace ExpressionReducer
{
    public class QMGroup
    {
        private ArrayList aList = new ArrayList();

        public QMGroup()
        {
        }

        public QMGroup(QMGroup aGroup)
        {
            // The copy shares the QMItem objects; only the list is new.
            aList = new ArrayList(aGroup.aList);
        }

        public void add(QMItem anItem)
        {
            // Skipping equal items keeps a pattern such as "--" once when it arises from both 0-
            // with 1- and -0 with -1.
            if (!aList.Contains(anItem))
                aList.Add(anItem);
        }

        public void addAll(QMGroup aGroup)
        {
            for (int i = 0; i < aGroup.size(); i++)
            {
                add(aGroup.get(i));
            }
        }

        public QMItem get(int index)
        {
            return (QMItem)aList[index];
        }

        public int size()
        {
            return aList.Count;
        }

        public bool isEmpty()
        {
            return aList.Count == 0;
        }

        public void clear()
        {
            aList.Clear();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            QMGroup aGroup = obj as QMGroup;
            if (aGroup == null)
                return false;
            return aGroup.aList.Equals(aList);
        }

        public void reduceWith(QMGroup aGroup, QMGroup reducedGroup)
        {
            for (int i = 0; i < size(); i++)
            {
                for (int j = 0; j < aGroup.size(); j++)
                {
                    get(i).reduceWith(aGroup.get(j), reducedGroup);
                }
            }
        }
    }
}
