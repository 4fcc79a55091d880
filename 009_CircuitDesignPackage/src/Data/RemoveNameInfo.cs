/*
 * Copies an entity's Id and Name, and picks one type number for it when constructed. GetRefineType
 * returns the SubType of a PinContainerEntity when it has one, and the entity's own Type
 * otherwise.
 */
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Data
{
    public class RemoveNameInfo
    {
        public RemoveNameInfo(EntityPack ce)
        {
            Id = ce.Id;
            Name = ce.Name;
            Type = this.GetRefineType(ce);
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public int Type { get; set; }

        /// <summary>
        /// Sub Type이 존재할 경우에는 Sub Type을, 없을 경우에는 타입을 반환합니다.
        /// </summary>
        /// <param name="ce">대상입니다.</param>
        /// <returns>정제된 타입 정보입니다.</returns>
        private int GetRefineType(EntityPack ce)
        {
            var type = ce.Type;
            var pct = ce as PinContainerEntity;
            
            if (pct != null)
            {
                var subType = pct.SubType;
                // A SubType of -1 means there is none, so the base Type is kept. Any entity that
                // is not a PinContainerEntity also keeps its Type.
                if (subType != -1)
                {
                    type = subType;
                }
            }

            return type;
        }
    }
}
