/*
 * A net entity, typed 5001, whose copies get new ids.
 */
using GuiLabs.Undo;
using System;

namespace CircuitDesignPackage.Entity
{
    #region Objects

    /// <summary>
    /// Net Object
    /// </summary>
    public class NetEntity : EntityPack
    {
        public NetEntity() => Type = 5001;

        public NetEntity(NetEntity ne) : base(ne) => Type = ne.Type;

        /// <summary>
        /// Copies through the copy constructor, then gives the copy a freshly generated Id.
        /// </summary>
        public override EntityPack Copy() => new NetEntity(this) { Id = Generator.NewId() };
    }

    #endregion
}
