/*
 * Keeps an entity's set of used pin numbers together with a separate count of pins created and a
 * subtype code. The set lives in a private dictionary whose keys are the pin numbers; every value
 * stored is 0. Add, remove and lookup calls edit or query that set, and the copy constructor
 * rebuilds it from another container's pin numbers.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    public class PinContainerEntity : EntityPack, IPinContainer
    {
        /// <summary>
        /// Only the keys matter; the values are always 0. This field carries the BsonElement
        /// attribute but no MessagePackMember attribute.
        /// </summary>
        [BsonElement]
        private Dictionary<int, int> _pinNumbers;                

        [MessagePackMember(14)]
        public int NumOfPinCreated { get; set; }

        /// <summary>
        /// 소켓, 터미널과 같이 같은 핀 수의 엔티티를 구별하기 위한
        /// </summary>
        [MessagePackMember(15)]
        public int SubType { get; set; }

        /// <summary>
        /// -1 in Type and SubType is the starting value here, and the pin set starts empty.
        /// </summary>
        public PinContainerEntity()
        {
            this.Type = -1;
            this.SubType = -1;
            this.NumOfPinCreated = 0;
            _pinNumbers = new Dictionary<int, int>();
        }

        /// <summary>
        /// The base copy constructor runs instead of this class's default constructor, so
        /// _pinNumbers is still null when CopyPinNumbers is called.
        /// </summary>
        public PinContainerEntity(PinContainerEntity pce)
            : base(pce)
        {
            this.Type = pce.Type;
            this.SubType = pce.SubType;
            this.NumOfPinCreated = pce.NumOfPinCreated;
            CopyPinNumbers(pce);
        }

        public void IncreasePin()
        {
            this.NumOfPinCreated += 1;
        }

        /// <summary>
        /// Returns false and leaves the set unchanged if the number is already present. For
        /// example, AddPinNumber(5) called twice gives true, then false.
        /// </summary>
        public bool AddPinNumber(int number)
        {
            if (!_pinNumbers.ContainsKey(number))
            {
                _pinNumbers.Add(number, 0);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false if the number was not in the set.
        /// </summary>
        public bool RmvPinNumber(int number)
        {
            if (_pinNumbers.ContainsKey(number))
            {
                _pinNumbers.Remove(number);
                return true;
            }
            else
                return false;
        }

        public bool UsedPinNumber(int number)
        {
            return _pinNumbers.ContainsKey(number);
        }

        /// <summary>
        /// Returns the live key collection, so later adds and removes show through it. Changing the
        /// set while enumerating it throws InvalidOperationException.
        /// </summary>
        public IEnumerable<int> PinNumbers
        {
            get
            {
                return _pinNumbers.Keys;
            }
        }

        /// <summary>
        /// Counts the numbers in the set, not NumOfPinCreated.
        /// </summary>
        public int MappedPinNumberCount
        {
            get
            {
                return _pinNumbers.Count;
            }
        }

        /// <summary>
        /// Creates the dictionary when it is null. Dictionary.Add throws if pc yields the same
        /// number twice.
        /// </summary>
        private void CopyPinNumbers(IPinContainer pc)
        {
            if (_pinNumbers == null)
                _pinNumbers = new Dictionary<int, int>();
            foreach (var number in pc.PinNumbers)
                _pinNumbers.Add(number, 0);
        }
    }
}
