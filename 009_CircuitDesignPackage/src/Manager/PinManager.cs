/*
 * Tracks pin bookkeeping for one owner: a created-pin counter, a sub type, and the set of used pin
 * numbers, kept as dictionary keys whose added values are 0. Adding a number already present, or
 * removing one that is absent, returns false rather than throwing. Id, counter, sub type and
 * number map are MessagePack members 1 to 4.
 */
using System.Collections.Generic;

using MsgPack.Serialization;
using MongoDB.Bson.Serialization.Attributes;

using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Manager
{
    public class PinManager : IPinContainer
    {
        public PinManager(string id)
        {
            this.Id = id;
            this.SubType = -1;
            this.NumOfPinCreated = 0;

            _pinNumbers = new Dictionary<int, int>();
        }

        /// <summary>
        /// Copies pm's values but builds a new map through CopyPinNumbers, so later changes to one
        /// manager's numbers leave the other's unchanged; pm must have a non-null map.
        /// </summary>
        public PinManager(PinManager pm)
        {
            this.Id = pm.Id;
            this.SubType = pm.SubType;
            this.NumOfPinCreated = pm.NumOfPinCreated;

            this.CopyPinNumbers(pm);
        }

        public PinManager() : this("") { }

        #region IPinContainer member

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public int NumOfPinCreated { get; set; }

        [MessagePackMember(3)]
        public int SubType { get; set; }

        [BsonElement]
        private Dictionary<int, int> _pinNumbers;

        [MessagePackMember(4)]
        public Dictionary<int, int> PinNumberMap
        {
            set { _pinNumbers = value; }
            get { return _pinNumbers; }
        }

        /// <summary>
        /// Only advances the counter and leaves the number map alone, so NumOfPinCreated and
        /// MappedPinNumberCount can differ.
        /// </summary>
        public void IncreasePin()
        {
            this.NumOfPinCreated += 1;
        }

        /// <summary>
        /// On an empty map, AddPinNumber(3) returns true, and a second AddPinNumber(3) returns
        /// false and leaves the map unchanged.
        /// </summary>
        public bool AddPinNumber(int number)
        {
            if (!this._pinNumbers.ContainsKey(number))
            {
                this._pinNumbers.Add(number, 0);

                return true;
            }
            else
                return false;
        }

        public bool RmvPinNumber(int number)
        {
            if (this._pinNumbers.ContainsKey(number))
            {
                this._pinNumbers.Remove(number);

                return true;
            }
            else
                return false;
        }

        public bool UsedPinNumber(int number)
        {
            return this._pinNumbers.ContainsKey(number);
        }

        public IEnumerable<int> PinNumbers
        {
            get { return this._pinNumbers.Keys; }
        }

        public int MappedPinNumberCount
        {
            get { return this._pinNumbers.Count; }
        }

        public bool EmptyMappedPin
        {
            get { return (this._pinNumbers.Count == 0); }
        }
        #endregion

        private void CopyPinNumbers(IPinContainer pc)
        {
            if (this._pinNumbers == null)
                this._pinNumbers = new Dictionary<int, int>();

            foreach (int pinNumber in pc.PinNumbers)
            {
                this._pinNumbers.Add(pinNumber, 0);
            }
        }
    }
}
