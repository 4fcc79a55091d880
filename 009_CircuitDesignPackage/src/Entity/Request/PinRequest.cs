/*
 * Describes a requested pin as a serializable circuit entity. It holds its own id, a parent id, an
 * entity type stored as an integer, a used code, and text for name, number, plating and multicore.
 * The copy constructor duplicates every field including Id. Copy builds the same duplicate and
 * then gives it a new id, so only Copy produces an entity that can sit beside its source in an
 * id-keyed collection.
 */
using MsgPack.Serialization;
using MongoRepository;
using System;
using System.Text;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity.Request
{
    public class PinRequest : ICircuitEntity
    {
        /// <summary>
        /// Type holds the integer value of EntityType.Pin; ToString casts it back to the enum.
        /// </summary>
        public PinRequest()
        {
            Id = Generator.NewId();
            ParentId = string.Empty;
            Type = (int)EntityType.Pin; // EntityTypes is EntityType here, as in the 052 copy
            Description = string.Empty;
            Used = UsedCodes.NotUsed;
            Name = string.Empty;
            Number = string.Empty;
            Plate = string.Empty;
            Multicore = string.Empty;
        }
        public PinRequest(PinRequest prq)
        {
            Id = prq.Id;
            ParentId = prq.ParentId;
            Type = prq.Type;
            Description = prq.Description;
            Used = prq.Used;
            Name = prq.Name;
            Number = prq.Number;
            Plate = prq.Plate;
            Multicore = prq.Multicore;
        }
        /// <summary>
        /// The new id is what lets the copy go into an EntityManager, whose Add refuses an Id that
        /// is already present.
        /// </summary>
        public PinRequest Copy()
        {
            PinRequest cp = new PinRequest(this);
            cp.Id = Generator.NewId();
            return cp;
        }


        //----------------------------------------
        [MessagePackMember(1)]
        public String Id { get; set; }
        [MessagePackMember(2)]
        public String ParentId { get; set; }
        [MessagePackMember(3)]
        public Int32 Type { get; set; }
        [MessagePackMember(4)]
        public String Description { get; set; }
        [MessagePackMember(5)]
        public UsedCodes Used { get; set; }

        /// <summary>
        /// 宣告此PIN的名字
        /// </summary>
        [MessagePackMember(6)]
        public String Name { get; set; }
        /// <summary>
        /// 宣告此PIN的編號
        /// </summary>
        [MessagePackMember(7)]
        public String Number { get; set; }
        /// <summary>
        /// 宣告此PIN的鍍層
        /// </summary>
        [MessagePackMember(8)]
        public String Plate { get; set; }
        /// <summary>
        /// 宣告此PIN是否可以貼上另外TerminalId
        /// </summary>
        [MessagePackMember(9)]
        public String Multicore { get; set; }

        // --------------------------------
        public override String ToString()
        {
            // The cast back to EntityType prints the enum member's name, or the plain number if no
            // member matches. AppendLine ends the result with a line break.
            StringBuilder sb = new StringBuilder();
            EntityType et = (EntityType)Type;
            String str = "Id : " + Id  + " ,Type : " + et + " ,Name : " + Name + " ,Num : " + Number;
            sb.AppendLine(str);
            return sb.ToString();
        }
    }
}
