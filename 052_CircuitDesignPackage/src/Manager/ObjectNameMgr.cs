/*
 * Tracks the names one entity has had. InitObjectName holds the starting name, and a private list
 * holds later names with a cursor marking the one in use. AddName appends and moves the cursor to
 * the newest entry. IncIdx and DscIdx move the cursor by one step with no range check. UnusedNames
 * reports every name except the current one. It includes the initial name only once the cursor is
 * at 0 or above, which means a history name is in use.
 */
using System.Collections.Generic;
using System.Text;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Manager
{
    public class ObjectNameMgr : ICircuitEntity
    {
        /// <summary>
        /// The history and cursor carry no MessagePackMember attributes, unlike Id and
        /// InitObjectName. The cursor is -1 while the initial name is current.
        /// </summary>
        List<ObjectName> _objNameHistory = null;
        int _currentIdx = -1;

        public ObjectNameMgr()
        {
            _objNameHistory = new List<ObjectName>();
            _currentIdx = -1;
            Id = Generator.NewId();
        }

        public ObjectNameMgr(string id)
        {
            _objNameHistory = new List<ObjectName>();
            _currentIdx = -1;
            Id = id;
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public ObjectName InitObjectName { get; set; }

        public void AddName(ObjectName objName)
        {
            _objNameHistory.Add(objName);
            _currentIdx = _objNameHistory.Count - 1;
        }

        public void IncIdx()
        {
            _currentIdx++;
        }

        public void DscIdx()
        {
            _currentIdx--;
        }

        /// <summary>
        /// Example: history [A, B, C] with the cursor at 1 yields InitObjectName, A, C. With the
        /// cursor at -1 it yields A, B, C and leaves out the initial name. A cursor outside
        /// 0..Count-1 skips no history entry.
        /// </summary>
        public IEnumerable<ObjectName> UnusedNames
        {
            get
            {
                if (_currentIdx >= 0 && InitObjectName != null)
                {
                    yield return InitObjectName;
                }

                int count = _objNameHistory.Count;
                for (int i = 0; i < count; i++)
                {
                    if (i == _currentIdx)
                        continue;

                    yield return _objNameHistory[i];
                }
            }
        }

        /// <summary>
        /// Returns the live history list itself, so callers see later changes to it.
        /// </summary>
        public IEnumerable<ObjectName> RollbackNames
        {
            get
            {
                return _objNameHistory;
            }
        }

        public bool Empty
        {
            get
            {
                if (_objNameHistory.Count == 0) return true;

                return false;
            }
        }

        /// <summary>
        /// Needs InitObjectName to be set; otherwise reading its Name throws
        /// NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Entity ID : " + Id);
            sb.AppendLine("Initial Name : " + InitObjectName.Name);
            sb.AppendLine("Current Idx : " + _currentIdx);
            sb.AppendLine("   Stacked names");
            foreach (ObjectName item in _objNameHistory)
            {
                sb.AppendLine("         " + item.Name);
            }

            return sb.ToString();
        }

    }
}
