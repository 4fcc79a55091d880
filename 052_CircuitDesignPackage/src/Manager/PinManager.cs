/*
 * Keeps the set of pin numbers in use for one pin container, next to a counter of pins created.
 * The numbers are the keys of one dictionary; the value is written as 0 on every add or copy. The
 * private field is stored by BSON, and PinNumberMap exposes the same instance to MessagePack. The
 * counter and the map are separate: removing a number does not lower NumOfPinCreated.
 */
using MongoRepository;
using MongoDB.Bson.Serialization.Attributes;
using System.Collections.Generic;
using MsgPack.Serialization;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Manager
{

    public class PinManager : CircuitDesignPackage.Entity.IPinContainer, CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity
    {

        #region  mongodb field attribute.
        /// <summary>
        /// Shared with PinNumberMap, so replacing it through that setter changes what every
        /// pin-number method sees.
        /// </summary>
        [BsonElement]
        private Dictionary<int, int> _pinNumbers;
        #endregion

        public PinManager(string id) {
            this.Id = id;
            // -1 is the starting sub type for a new manager.
            this.SubType = -1;
            this.NumOfPinCreated = 0;
            this._pinNumbers = new Dictionary<int, int>();
        }

        /// <summary>
        /// Copies the keys, not the values, through CopyPinNumbers; each copied entry gets 0 as its
        /// value.
        /// </summary>
        public PinManager(PinManager pm) {
            this.Id = pm.Id;
            this.SubType = pm.SubType;
            this.NumOfPinCreated = pm.NumOfPinCreated;
            // The field is still null here, so CopyPinNumbers makes the dictionary before filling
            // it.
            this.CopyPinNumbers(pm);
        }

        public PinManager() :
            this("") {
        }

        #region  common property set.
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public int NumOfPinCreated { get; set; }
        [MessagePackMember(3)]
        public int SubType { get; set; }
        [MessagePackMember(4)]
        public Dictionary<int, int> PinNumberMap
        {
            get { return this._pinNumbers; }
            set { _pinNumbers = value; }
        }
        #endregion
        #region  common function set.
        /// <summary>
        /// Only ever counts up; no method here lowers it.
        /// </summary>
        public void IncreasePin() {
            this.NumOfPinCreated++;
        }

        /// <summary>
        /// Returns false and changes nothing when the number is already taken, so adding 5 twice
        /// gives true, then false.
        /// </summary>
        public bool AddPinNumber(int number) {
            if(!this._pinNumbers.ContainsKey(number)) {
                this._pinNumbers.Add(number, 0);
                return true;
            } else
                return false;
        }

        /// <summary>
        /// Returns false when the number was not present.
        /// </summary>
        public bool RmvPinNumber(int number) {
            if(this._pinNumbers.ContainsKey(number)) {
                this._pinNumbers.Remove(number);
                return true;
            } else
                return false;
        }

        public bool UsedPinNumber(int number) {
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
            get { return _pinNumbers.Count == 0; }
        }

        private void CopyPinNumbers(IPinContainer pc) {
            if(_pinNumbers == null)
                _pinNumbers = new Dictionary<int, int>();
            // The source keys come from a dictionary, so they are unique and Add cannot meet a
            // duplicate.
            foreach(int n in pc.PinNumbers)
                _pinNumbers.Add(n, 0);
        }
        #endregion

    }
}
