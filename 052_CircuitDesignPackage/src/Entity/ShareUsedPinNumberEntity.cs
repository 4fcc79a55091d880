/*
 * For one shared entity within one diagram, records per pin number both the latest usage flag and
 * the first call ever made for that number. Use and UnUse always overwrite FlagByNumbers, but they
 * write into _useOrUnuseFirstConsiderMap only when the number is not there yet, so that first
 * entry never changes afterwards. UseFirst and UnUseFirst read that first entry, and both return
 * false for a number never seen. Example: Use(3) then UnUse(3) leaves FlagByNumbers[3] false,
 * UseFirst(3) true and UnUseFirst(3) false.
 */
using CircuitDesignPackage.Document;
using Lemonade;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// 필터와 커넥터의 PinNumber 사용 여부를 표시하는 클래스
    /// 한 커넥터에서 업데이트가 발생하면 연결된 다른 커넥터에게 사용여부를 전달
    /// 전달받은 커넥터의 리비전 넘버는 전달한 커넥터의 리비전넘버와 다름. 그렇기 때문에 리비전 기반으로 핀 번호 사용여부결정
    /// </summary>
    public class ShareUsedPinNumberEntity : ICircuitEntity
    {
        /// <summary>
        /// Holds, for each number, true if Use came first and false if UnUse came first; entries
        /// are added but never changed or removed here.
        /// </summary>
        private Dictionary<int, bool> _useOrUnuseFirstConsiderMap;
        public ShareUsedPinNumberEntity(string usedDiagramId, string shareEntityId)
        {
            UsedDiagramId = usedDiagramId;
            Id = shareEntityId;
            FlagByNumbers = new Dictionary<int, bool>();
            _useOrUnuseFirstConsiderMap = new Dictionary<int, bool>();
        }

        public ShareUsedPinNumberEntity(string usedDiagramId, ICircuitEntity shareEntity) : this(usedDiagramId, shareEntity.Id)
        { }

        public ShareUsedPinNumberEntity(ShareUsedPinNumberEntity supne)
            : this(supne.UsedDiagramId, supne.Id)
        {
            Id = supne.Id;
            UsedDiagramId = supne.UsedDiagramId;
            // The chained constructor has already created empty dictionaries, which are then
            // passed to DictionaryUtil.Copy together with the source's maps.
            DictionaryUtil.Copy(supne.UseOrUnuseFirstConsiderMap, _useOrUnuseFirstConsiderMap);
            DictionaryUtil.Copy(supne.FlagByNumbers, FlagByNumbers);
        }

        public string Id { get; set; }

        public string UsedDiagramId { get; set; }

        public Dictionary<int, bool> FlagByNumbers { get; set; }

        /// <summary>
        /// Returns the field itself, not a copy, so changes made through it act on this entity's
        /// record.
        /// </summary>
        public Dictionary<int,bool> UseOrUnuseFirstConsiderMap
        {
            get
            {
                return _useOrUnuseFirstConsiderMap;
            }
        }

        public void Use(int number)
        {
            // Only the first call for a number is recorded; later calls leave this entry as it is.
            if(!_useOrUnuseFirstConsiderMap.ContainsKey(number))
                _useOrUnuseFirstConsiderMap.Add(number, true);

            if (!FlagByNumbers.ContainsKey(number)) FlagByNumbers.Add(number, true);
            else FlagByNumbers[number] = true;
        }

        public void UnUse(int number)
        {
            // The same first-call rule as in Use, recorded as false.
            if (!_useOrUnuseFirstConsiderMap.ContainsKey(number))
                _useOrUnuseFirstConsiderMap.Add(number, false);

            if (FlagByNumbers.ContainsKey(number)) FlagByNumbers[number] = false;
            else FlagByNumbers.Add(number, false);
        }

        public bool UseFirst(int number)
        {
            if (_useOrUnuseFirstConsiderMap.ContainsKey(number))
                return _useOrUnuseFirstConsiderMap[number];

            // An unknown number gives false here and in UnUseFirst, so false from one of them does
            // not mean true from the other.
            return false;
        }

        public bool UnUseFirst(int number)
        {
            if (_useOrUnuseFirstConsiderMap.ContainsKey(number))
                return !_useOrUnuseFirstConsiderMap[number];

            return false;
        }
    }
}
