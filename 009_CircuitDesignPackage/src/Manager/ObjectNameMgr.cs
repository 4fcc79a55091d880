/*
 * Keeps the names an entity has held as a list with a cursor on the name in use, plus a separate
 * initial name. AddName appends a name and makes it current. IncIdx and DscIdx move the cursor one
 * step. UnusedNames lists every other name.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using MsgPack;
using MsgPack.Serialization;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPackage.Manager
{
    public class ObjectNameMgr : ICircuitEntity
    {
        private List<ObjectName> _objNameHistory;
        /// <summary>
        /// -1 means no history entry is in use; both constructors start there.
        /// </summary>
        private int _currentIdx;

        public ObjectNameMgr()
        {
            Id = Generator.NewId();
            _objNameHistory = new List<ObjectName>();
            _currentIdx = -1;
        }

        public ObjectNameMgr(string id)
        {
            Id = id;
            _objNameHistory = new List<ObjectName>();
            _currentIdx = -1;
        }

        [MessagePackMember(1)]
        public string Id { get; set; } 

        [MessagePackMember(2)]
        public ObjectName InitObjectName { get; set; }

        public void AddName(ObjectName objName)
        {
            _objNameHistory.Add(objName);
            // Moves the cursor onto the appended name, so it becomes the current one.
            _currentIdx = _objNameHistory.Count - 1;
        }

        public void IncIdx()
        {
            // There is no bounds check here or in DscIdx, so callers must keep the cursor between
            // -1 and Count - 1.
            _currentIdx++;
        }

        public void DscIdx()
        {
            _currentIdx--;
        }

        public IEnumerable<ObjectName> UnusedNames
        {
            get
            {
                // At -1 the initial name is treated as the one in use and left out.
                if(_currentIdx >= 0 && InitObjectName != null)
                {
                    yield return InitObjectName;
                }

                //Rollback한 목록들을 표시.
                int cnt = _objNameHistory.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // With history A, B, C and the cursor at 1, this yields the initial name, then
                    // A, then C.
                    if(i == _currentIdx)
                    {
                        continue;
                    }

                    yield return _objNameHistory[i];
                }

            }
        }

        public IEnumerable<ObjectName> RollbackNames
        {
            get
            {
                // Returns every stored name in insertion order, including the current one.
                return _objNameHistory;
            }
        }

        public bool Empty
        {
            get
            {
                return _objNameHistory.Count == 0;
            }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("Entity ID : " + this.Id);
            result.AppendLine("Initial Name : " + (this.InitObjectName != null ? this.InitObjectName.Name : string.Empty));
            result.AppendLine("Current Idx : " + _currentIdx.ToString());
            result.AppendLine("   Stacked names");
            foreach(var item in _objNameHistory)
            {
                result.AppendLine("         " + item.Name);


            }

            return result.ToString();
        }

    }
}
