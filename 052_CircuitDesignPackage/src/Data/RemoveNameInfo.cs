/*
 * Captures the id, the name and a refined type number of an entity whose name is to be removed.
 */
using CircuitDesignPackage.Entity;
using System;

namespace CircuitDesignPackage.Data
{
    public class RemoveNameInfo
    {
        public RemoveNameInfo(EntityPack ce)
        {
            Id = ce.Id;
            Name = ce.Name;
            Type = GetRefineType(ce);
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }

        /// <summary>
        /// A PinContainerEntity's SubType replaces the base type unless it is -1. For example, Type
        /// 3 with SubType 7 gives 7, and with SubType -1 gives 3.
        /// </summary>
        private int GetRefineType(EntityPack ce)
        {
            int ret = ce.Type;

            if (ce is PinContainerEntity)
            {
                PinContainerEntity pce = ce as PinContainerEntity;

                int sub = pce.SubType;

                if (sub != -1)
                {
                    ret = sub;
                }
            }

            return ret;
        }
    }
}
