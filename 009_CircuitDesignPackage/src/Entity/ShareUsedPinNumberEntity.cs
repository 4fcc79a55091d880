/*
 * Records, for each pin number of a shared entity used in a diagram, its current use flag and
 * which action reached it first. FlagByNumbers holds the latest state. The first-consider map
 * stores the value from the first Use or UnUse call for a number and is never overwritten
 * afterwards. UseFirst and UnUseFirst read that first value, and both return false for a number
 * that has never been touched.
 */
using CircuitDesignPackage.Document;
using Lemonade;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    public class ShareUsedPinNumberEntity : ICircuitEntity
    {
        /// <summary>
        /// Written only on the first Use or UnUse call for each number.
        /// </summary>
        private Dictionary<int, bool> _useOrUnuseFirstConsiderMap;

        public string Id { get; set; }

        public string UsedDiagramId { get; set; }

        public Dictionary<int, bool> FlagByNumbers { get; set; }

        public Dictionary<int, bool> UseOrUnuseFirstConsiderMap
        {
            get
            {
                return _useOrUnuseFirstConsiderMap;
            }
        }

        public ShareUsedPinNumberEntity(string usedDiagramId, string shareEntityId)
        {
            this.UsedDiagramId = usedDiagramId;
            this.Id = shareEntityId;
            this.FlagByNumbers = new Dictionary<int, bool>();
            this._useOrUnuseFirstConsiderMap = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Throws NullReferenceException if shareEntity is null, because its Id is read before the
        /// chained constructor runs.
        /// </summary>
        public ShareUsedPinNumberEntity(string usedDiagramId, ICircuitEntity shareEntity) : this(usedDiagramId, shareEntity.Id)
        {

        }

        /// <summary>
        /// The chained constructor has already created new, empty maps, so the copy fills its own
        /// dictionary instances, not the source's.
        /// </summary>
        public ShareUsedPinNumberEntity(ShareUsedPinNumberEntity supne) : this(supne.UsedDiagramId, supne.Id)
        {
            this.Id = supne.Id;
            this.UsedDiagramId = supne.UsedDiagramId;
            DictionaryUtil.Copy((IDictionary<int, bool>)supne.UseOrUnuseFirstConsiderMap, (IDictionary<int, bool>)_useOrUnuseFirstConsiderMap);
            DictionaryUtil.Copy((IDictionary<int, bool>)supne.FlagByNumbers, (IDictionary<int, bool>)this.FlagByNumbers);
        }

        /// <summary>
        /// FlagByNumbers is set to true every time, but the first-consider entry is added only if
        /// the number has no entry yet.
        /// </summary>
        public void Use(int number)
        {
            if (!_useOrUnuseFirstConsiderMap.ContainsKey(number))
                _useOrUnuseFirstConsiderMap.Add(number, true);

            if (!this.FlagByNumbers.ContainsKey(number))
                FlagByNumbers.Add(number, true);
            else
                this.FlagByNumbers[number] = true;
        }

        public void UnUse(int number)
        {
            if (!_useOrUnuseFirstConsiderMap.ContainsKey(number))
                _useOrUnuseFirstConsiderMap.Add(number, false);

            if (this.FlagByNumbers.ContainsKey(number))
                this.FlagByNumbers[number] = false;
            else
                this.FlagByNumbers.Add(number, false);
        }

        /// <summary>
        /// Example: after UnUse(3) then Use(3), FlagByNumbers[3] is true, UseFirst(3) is false and
        /// UnUseFirst(3) is true.
        /// </summary>
        public bool UseFirst(int number)
        {
            if (_useOrUnuseFirstConsiderMap.ContainsKey(number))
                return _useOrUnuseFirstConsiderMap[number];
            else
                return false;
        }

        public bool UnUseFirst(int number)
        {
            if (_useOrUnuseFirstConsiderMap.ContainsKey(number))
                return !_useOrUnuseFirstConsiderMap[number];
            else
                return false;
        }
    }
}
