/*
 * Pin container that keeps the set of used pin numbers as dictionary keys whose values are always
 * 0, next to a NumOfPinCreated counter and a SubType code. AddPinNumber and RmvPinNumber report
 * duplicate or missing numbers by returning false instead of throwing, so callers should check the
 * result. The counter and the set are updated separately: IncreasePin never touches the set and
 * the set methods never touch the counter. The copy constructor rebuilds the set from the source's
 * PinNumbers, so the copy's set is independent of the source's.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using MsgPack;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    public class PinContainerEntity : EntityPack, IPinContainer
    {
        /// 편집의 용이성을 위해 현재 사용된 핀 번호의 정보를 collecting 하고 저장시에 초기화 시킨다.
        [BsonElement]
        Dictionary<int, int> _pinNumbers;

        public PinContainerEntity() : base()
        {
            // Both codes start at -1 here, not 0, and the pin set starts empty.
            Type = -1;
            SubType = -1;
            NumOfPinCreated = 0;
            _pinNumbers = new Dictionary<int, int>();
        }

        public PinContainerEntity(PinContainerEntity pce) : base(pce)
        {
            Type = pce.Type;
            SubType = pce.SubType;
            NumOfPinCreated = pce.NumOfPinCreated;
            // The copy constructor does not chain to the parameterless one, so _pinNumbers is
            // still null here and CopyPinNumbers creates it.
            CopyPinNumbers(pce);
        }

        [MessagePackMember(14)]
        public int NumOfPinCreated { get; set; }

        [MessagePackMember(15)]
        public int SubType { get; set; }

        public void IncreasePin()
        {
            // Counts up only, e.g. 3 becomes 4; nothing in this class decrements it.
            int n = NumOfPinCreated + 1;
            NumOfPinCreated = n;
        }

        public bool AddPinNumber(int number)
        {
            // A number already present leaves the set unchanged and returns false.
            if(!_pinNumbers.ContainsKey(number))
            {
                _pinNumbers.Add(number, 0);
                return true;
            }
            else return false;
        }

        public bool RmvPinNumber(int number)
        {
            if(_pinNumbers.ContainsKey(number))
            {
                _pinNumbers.Remove(number);
                return true;
            }
            else return false;
        }

        public bool UsedPinNumber(int number)
        {
            return _pinNumbers.ContainsKey(number);
        }

        public IEnumerable<int> PinNumbers
        {
            // Keys is a live view of the dictionary, so adding or removing pin numbers while
            // enumerating it throws InvalidOperationException.
            get { return _pinNumbers.Keys; }
        }

        public int MappedPinNumberCount
        {
            // Counts distinct numbers in the set, which can differ from NumOfPinCreated.
            get { return _pinNumbers.Count; }
        }

        private void CopyPinNumbers(IPinContainer pc)
        {
            if (_pinNumbers == null)
                _pinNumbers = new Dictionary<int, int>();

            foreach(var item in pc.PinNumbers)
            {
                // Keys from the source's dictionary are distinct and the new dictionary starts
                // empty, so Add does not meet a duplicate when called from the copy constructor.
                _pinNumbers.Add(item,0);
            }
        }
        
    }
}
