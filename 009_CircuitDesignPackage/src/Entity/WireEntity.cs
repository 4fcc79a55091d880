// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class WireEntity : EntityPack
    {
        #region Constructor
        /// <summary>
        /// Create WireEntity Class
        /// </summary>
        public WireEntity()
        {
            Type = 5003;
            
            Color = string.Empty;
            Length = 0;
            Temperature = 0;
            // UsedRevisionNumber starts at -1, as in ConnectorEntity.
            UsedRevisionNumber = -1;
        }

        /// <summary>
        /// Create WireEntity Class
        /// </summary>
        public WireEntity(WireEntity we) : base(we)
        {
            Type = we.Type;

            Color = we.Color;
            Length = we.Length;
            Temperature = we.Temperature;
            UsedRevisionNumber = we.UsedRevisionNumber;
        }
        #endregion Constructor

        /// <summary>
        /// MessagePack keys 14 to 16 hold the wire's own fields.
        /// </summary>
        [MessagePackMember(14)]
        public string Color { get; set; }
        [MessagePackMember(15)]
        public double Length { get; set; }
        [MessagePackMember(16)]
        public double Temperature { get; set; }

        #region Forced Overridden
        /// <summary>
        /// Uses the base hash alone; this stays consistent with Equals, because two wires must be
        /// base-equal before anything else is compared.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Requires base equality first. When VisibleAttributes holds an "Init" entry equal to 0,
        /// Dummy must match too. Finally obj must be a WireEntity with an equal Color. Length and
        /// Temperature are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var data = obj as EntityPack;
            if (!base.Equals(data)) return false;
            if (VisibleAttributes.ContainsKey("Init"))
            {
                if (VisibleAttributes["Init"] == 0)
                {
                    if (!Dummy.Equals(data.Dummy)) return false;
                }
            }

            var m = obj as WireEntity;
            if (m == null) return false;
            // string.Equals is an ordinal, case-sensitive comparison, so "Red" and "red" differ.
            if (!Color.Equals(m.Color)) return false;
            return true;
        }

        /// <summary>
        /// Copies every field through the copy constructor, then replaces Id with a newly generated
        /// one.
        /// </summary>
        public override EntityPack Copy()
        {
            return new WireEntity(this) { Id = Generator.NewId() };
        }
        #endregion
    } //< Class WireEntity
} //< namespace
