/*
 * Wire entity adding Color, Length, Temperature and EMC, written at MessagePack keys 14 to 17. The
 * constructor sets a fixed Type code, empty strings and zeros, UsedRevisionNumber -1, and
 * registers Description in VisibleAttributes with value 0. Equals requires base equality, then
 * compares Dummy when Init is in VisibleAttributes with value 0, then requires a WireEntity with
 * the same Color; Length, Temperature and EMC take no part in equality.
 */
using MsgPack;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class WireEntity : EntityPack
    {
        /// Color
        [MessagePackMember(14)]
        public string Color { get; set; }

        /// Length
        [MessagePackMember(15)]
        public double Length { get; set; }

        /// Temperature
        [MessagePackMember(16)]
        public double Temperature { get; set; }
        
        /// EMC
        [MessagePackMember(17)]
        public string EMC { get; set; }

        public WireEntity() : base()
        {
            Type = 5003;
            Color = string.Empty;
            Length = 0;
            Temperature = 0;
            EMC = "";
            UsedRevisionNumber = -1;
            VisibleAttributes.Add(AttributeNames.Description, 0);
        }

        public WireEntity(WireEntity we) : base(we)
        {
            Type = we.Type;
            Color = we.Color;
            Length = we.Length;
            Temperature = we.Temperature;
            EMC = we.EMC;
            UsedRevisionNumber = we.UsedRevisionNumber;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var e = obj as EntityPack;

            if (!base.Equals(e)) return false;

            // Dummy is compared only when Init is present and set to 0; in every other case Dummy
            // differences are ignored.
            if (VisibleAttributes.ContainsKey(AttributeNames.Init))
            {
                if (VisibleAttributes[AttributeNames.Init] == 0)
                {
                    if (!this.Dummy.Equals(e.Dummy)) return false;
                }
            }

            var w = obj as WireEntity;

            // An object that passed the base check but is not a WireEntity is still unequal.
            if (w == null) return false;

            // String.Equals compares ordinally and case-sensitively, so "Red" and "red" count as
            // different colors.
            if (!this.Color.Equals(w.Color)) return false;

            return true;
        }

        public override EntityPack Copy()
        {
            WireEntity copy = new WireEntity(this);
            // The copy gets a new Id from Generator.NewId, so it does not share the source's
            // identity.
            copy.Id = Generator.NewId();
            return copy;
        }
    }
}
